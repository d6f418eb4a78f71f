/*
 * Reads and writes a McMotionTaskPto function block. StartStep, EndStep and Table are parameter
 * objects handled here through the FB parameter helpers, and everything else goes to the shared
 * PTO function-block reader and writer. On write, the base block comes first, followed by the
 * three parameters in a fixed order; on read, the switch accepts them in any order.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using System.Xml;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Pto
{
    [ExcludeFromCodeCoverage]
    internal class McMotionTaskPtoAdapter : SerializerAdapterBase<McMotionTaskPto>
    {
        #region constructor

        public McMotionTaskPtoAdapter(ITypeSerializerProvider provider, IManagementLevelService projectModelProvider, Version version, bool isMetadata)
            : base(provider, projectModelProvider, version, isMetadata)
        {
        }

        #endregion constructor

        #region protected Methods

        public override void ReadXml(XmlReader reader)
        {
            var value = new McMotionTaskPto();

            if (!reader.IsEmptyElement)
            {
                string rootNodeName = reader.Name;
                while (!reader.EOF && (reader.Name != rootNodeName || reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "StartStep":
                                // The existing StartStep object from the new McMotionTaskPto is
                                // passed to the helper. The result is cast with as, so a result of
                                // another type leaves StartStep null rather than throwing.
                                value.StartStep = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, value.StartStep) as FbParameterElementBase<Int32>;
                                break;
                            case "EndStep":
                                value.EndStep = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, value.EndStep) as FbParameterElementBase<Int32>;
                                break;
                            case "Table":
                                // Table is typed FbParameterElementBase<PtoMotionTaskTable>, and
                                // the same as-cast rule applies.
                                value.Table = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, value.Table) as FbParameterElementBase<PtoMotionTaskTable>;
                                break;
                            default:
                                // Inherited PTO block elements land here. The helper must move the
                                // reader, since this loop advances only non-element nodes.
                                MotherClassAdapterServices.PtoFunctionBlockBaseXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, value);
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

            // Value is assigned only after parsing completes, so an exception mid-read leaves the
            // previous Value.
            Value = value;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // Nothing is written, not even the base block, when Value is null.
            if(Value != null)
            {
                MotherClassAdapterServices.PtoFunctionBlockBaseXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);

                // Each parameter is written under the same element name ReadXml dispatches on, so
                // renaming one side breaks round-tripping.
                ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "StartStep", Value.StartStep);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "EndStep", Value.EndStep);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Table", Value.Table);
            }
        }
        #endregion
    }
}
