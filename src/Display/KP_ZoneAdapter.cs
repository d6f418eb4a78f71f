/*
 * Converts a KP_Zone to and from XML: its Id, the count of visible elements, a scroll type, and
 * the collection of KP_Object items it contains. The Objects collection is read into the instance
 * the new zone already holds and written back through WriteObjectCollection, both using this
 * adapter's provider, version and metadata flag. This links each zone to the KP_Object level below
 * it. The finished zone is stored in Value for the caller.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    internal class KP_ZoneAdapter : SerializerAdapterBase<KP_Zone>
    {
        public KP_ZoneAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            KP_Zone kp_Zone = new KP_Zone();

            if (!reader.IsEmptyElement)
            {
                var startElementName = reader.Name;
                // Reads until the zone's own end tag and stops on it, without reading past.
                while (reader.Name != startElementName || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Id":
                                kp_Zone.Id = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "NbVisibleElements":
                                // Id and NbVisibleElements are both integers read with 0 passed as
                                // the default.
                                kp_Zone.NbVisibleElements = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "Type":
                                // The scroll type is read with ScrollType.XY passed as the default
                                // value.
                                kp_Zone.Type = ReadWriteXmlHelper.ReadEnum(reader, ScrollType.XY);
                                break;
                            case "Objects":
                                // Objects are added to the collection the new KP_Zone already
                                // holds; nothing is assigned back, so the zone constructor must
                                // create it.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, kp_Zone.Objects, typeof(KP_Object));
                                break;
                            default:
                                reader.Read();
                                break;
                        }
                    }
                    else
                    {
                        reader.Read();
                    }
                }
            }
            else
            {
                // A self-closing zone element is skipped with one Read and keeps its constructor
                // values.
                reader.Read();
            }

            Value = kp_Zone;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // A null Value writes nothing.
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteInteger(writer, "Id", Value.Id);
                ReadWriteXmlHelper.WriteInteger(writer, "NbVisibleElements", Value.NbVisibleElements);
                ReadWriteXmlHelper.WriteEnum(writer, "Type", Value.Type);
                // Objects is written under the same name ReadXml looks for, so the nested objects
                // round-trip.
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Objects", Value.Objects);
            }
        }
    }
}
