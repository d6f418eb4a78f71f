/*
 * Maps bus-coupler module-extension metadata to and from XML: an entry kind, four address parts
 * and two strings. Elements are matched by name, so their order in the file does not matter when
 * reading. The writer always emits all seven elements in a fixed order. Apart from the wrapper
 * start tag that the first pass meets, unknown elements are skipped one node at a time.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Metadatas;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class BuscouplerModuleExtensionMetadataAdapter : SerializerAdapterBase<BuscouplerModuleExtensionMetadata>
    {
        #region Constructor

        public BuscouplerModuleExtensionMetadataAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }

        #endregion

        #region IXmlSerializable Member

        public override void ReadXml(XmlReader reader)
        {
            // A new instance is created on every call, so fields whose element is missing keep
            // their constructor values.
            BuscouplerModuleExtensionMetadata buscouplerModuleExtensionMetadata = new BuscouplerModuleExtensionMetadata();
            if (reader.IsEmptyElement == false)
            {
                string name = reader.Name;
                while ((reader.EOF == false) && ((reader.Name != name) || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Entry":
                                // The enum reader receives EntryType.Comment as its fallback
                                // argument, and the enum type is inferred from it.
                                buscouplerModuleExtensionMetadata.Entry = ReadWriteXmlHelper.ReadEnum(reader, BuscouplerModuleExtensionMetadata.EntryType.Comment);
                                break;
                            case "AddressBC":
                                // The four address parts are read as short values, each with -1 as
                                // the fallback argument handed to the helper.
                                buscouplerModuleExtensionMetadata.AddressBC = ReadWriteXmlHelper.ReadShort(reader, -1);
                                break;
                            case "AddressDevice":
                                buscouplerModuleExtensionMetadata.AddressDevice = ReadWriteXmlHelper.ReadShort(reader, -1);
                                break;
                            case "AddressModuleExtension":
                                buscouplerModuleExtensionMetadata.AddressModuleExtension = ReadWriteXmlHelper.ReadShort(reader, -1);
                                break;
                            case "AddressField":
                                buscouplerModuleExtensionMetadata.AddressField = ReadWriteXmlHelper.ReadShort(reader, -1);
                                break;
                            case "Symbol":
                                buscouplerModuleExtensionMetadata.Symbol = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Comment":
                                buscouplerModuleExtensionMetadata.Comment = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            // Unknown element names advance by one node, and any text content
                            // inside them is then skipped by the else branch.
                            default:
                                reader.Read();
                                break;
                        }

                    }
                    else
                        reader.Read();
                }
            }
            else
                reader.Read();

            // Value is replaced even for an empty wrapper element. In that case it is a
            // default-constructed object.
            Value = buscouplerModuleExtensionMetadata;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Every element is written unconditionally, in the same names the reader matches.
                // There is no version or metadata check here, unlike the analog I/O adapter.
                ReadWriteXmlHelper.WriteEnum(writer, "Entry", Value.Entry);
                ReadWriteXmlHelper.WriteShort(writer, "AddressBC", Value.AddressBC);
                ReadWriteXmlHelper.WriteShort(writer, "AddressDevice", Value.AddressDevice);
                ReadWriteXmlHelper.WriteShort(writer, "AddressModuleExtension", Value.AddressModuleExtension);
                ReadWriteXmlHelper.WriteShort(writer, "AddressField", Value.AddressField);
                // Symbol and Comment are written through the string helper whatever their content.
                ReadWriteXmlHelper.WriteString(writer, "Symbol", Value.Symbol);
                ReadWriteXmlHelper.WriteString(writer, "Comment", Value.Comment);
            }
        }

        #endregion
    }
}
