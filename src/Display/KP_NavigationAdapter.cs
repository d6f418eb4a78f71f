/*
 * Serializes a KP_Navigation as a string Name, a NavigationHistoryType enum named History and a
 * Parameters collection of IDataObject items. ReadXml scans the wrapper's children by name into a
 * new object, filling Parameters in place, and then sets the base Value. WriteXml emits the three
 * children in the same order the switch lists them.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    /// <summary>
    /// Xml serialization/deserialization adapter for KP_Navigation
    /// </summary>
    internal class KP_NavigationAdapter : SerializerAdapterBase<KP_Navigation>
    {
        public KP_NavigationAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }

        public override void ReadXml(XmlReader reader)
        {
            KP_Navigation tmpObj = new KP_Navigation();
            if (!reader.IsEmptyElement)
            {
                String name = reader.Name;
                while (reader.Name != name || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Name":
                            tmpObj.Name = ReadWriteXmlHelper.ReadString(reader);
                            break;
                            case "History":
                            // NavigationHistoryType.New is the fallback passed to ReadEnum for the
                            // History element.
                            tmpObj.History = ReadWriteXmlHelper.ReadEnum<NavigationHistoryType>(reader, NavigationHistoryType.New);
                            break;
                            case "Parameters":
                            // The helper is given the object's own Parameters collection rather
                            // than returning one, so the collection must already exist on a new
                            // KP_Navigation. A repeated Parameters element hands the same
                            // collection over again.
                            ReadWriteXmlHelper.ReadIDataObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, tmpObj.Parameters);
                            break;
                            default:
                            reader.Read();
                            continue;
                        }
                    }
                    else
                    {
                        // Text, whitespace and other non-element nodes are stepped over one at a
                        // time.
                        reader.Read();
                    }
                }
            }
            else
            {
                reader.Read();
            }
            // The object is published even when no child was recognised; Value then holds a
            // KP_Navigation with constructor values.
            Value = tmpObj;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteString(writer, @"Name", Value.Name);
                ReadWriteXmlHelper.WriteEnum(writer, @"History", Value.History);
                // Parameters goes through the provider-based collection writer with the same
                // provider, version and metadata flag that reading uses.
                ReadWriteXmlHelper.WriteIDataObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, @"Parameters", Value.Parameters);
            }
        }
    }
}
