/*
 * Reads and writes a MotionTaskTable. The table's own flags, its first and last positions and its
 * MotionSteps collection are handled here, while any other element goes to the shared base PLC
 * object reader. WriteXml always writes the base part and adds the table fields only outside
 * metadata mode, so a metadata save carries no steps at all.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using System.Xml;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Pto
{
    [ExcludeFromCodeCoverage]
    internal class MotionTaskTableAdapter : SerializerAdapterBase<MotionTaskTable>
    {
        #region constructor

        public MotionTaskTableAdapter(ITypeSerializerProvider provider, IManagementLevelService projectModelProvider, Version version, bool isMetadata)
            : base(provider, projectModelProvider, version, isMetadata)
        {

        }

        #endregion constructor

        #region protected Methods

        public override void ReadXml(XmlReader reader)
        {
            var value = new MotionTaskTable();

            if (!reader.IsEmptyElement)
            {
                string rootNodeName = reader.Name;
                while (!reader.EOF && (reader.Name != rootNodeName || reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "IsConfigured":
                                value.IsConfigured = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "MotionSteps":
                                // Clearing first makes the collection hold only the steps in the
                                // file. Any entries the constructor placed there are dropped, and
                                // a second MotionSteps element would replace the first rather than
                                // append to it.
                                value.MotionSteps.Clear();
                                // typeof(MotionStep) is passed as the element type the collection
                                // reader builds for each child.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, value.MotionSteps, typeof(MotionStep));
                                break;
                            case "ProbeEventWindowOnly":
                                value.ProbeEventWindowOnly = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "FirstPosition":
                                value.FirstPosition = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "LastPosition":
                                value.LastPosition = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            default:
                                // Every other name, including what BasePlcObjectXmlWriter wrote,
                                // is passed to the shared base reader, which must advance the
                                // reader.
                                MotherClassAdapterServices.BasePlcObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, value);
                                break;
                        }
                    }
                    else
                    {
                        // read the next xml node
                        reader.Read();
                    }
                }

            }
            else
            {
                // The cursor is on tha last tag of my class (ex: <Value></Value>) we need to go ahead to allow the mother class to finish to read
                reader.Read(); // This read is very important (WHY ???? )
            }

            Value = value;
        }

        public override void WriteXml(XmlWriter writer)
        {
            MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);
            // In metadata mode only the base part is written. Reading such output keeps
            // IsConfigured, ProbeEventWindowOnly, the positions and MotionSteps at their
            // constructor values.
            if (Value != null && !IsMetadata)
            {
                ReadWriteXmlHelper.WriteBoolean(writer, "IsConfigured", Value.IsConfigured);
                // Written with IsMetadata, which is always false inside this branch.
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "MotionSteps", Value.MotionSteps);
                ReadWriteXmlHelper.WriteBoolean(writer, "ProbeEventWindowOnly", Value.ProbeEventWindowOnly);
                // FirstPosition and LastPosition are kept as strings, matching ReadString on the
                // read side.
                ReadWriteXmlHelper.WriteString(writer, "FirstPosition", Value.FirstPosition);
                ReadWriteXmlHelper.WriteString(writer, "LastPosition", Value.LastPosition);
            }
        }

        #endregion protected methods
    }
}
