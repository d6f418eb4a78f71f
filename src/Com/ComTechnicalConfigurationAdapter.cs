/*
 * Converts a ComTechnicalConfiguration to and from XML as a flat list of integer child elements,
 * one per communication limit. ReadXml builds a fresh object, matches child elements by name and
 * assigns it to Value only after the loop ends. WriteXml writes the same element names from Value,
 * and the SMS limit is written only for newer project versions.
 */
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using System;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Com
{
    internal class ComTechnicalConfigurationAdapter : SerializerAdapterBase<ComTechnicalConfiguration>
    {
        public ComTechnicalConfigurationAdapter(ITypeSerializerProvider provider,
          IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }


        public override void ReadXml(XmlReader reader)
        {
            // warning this value can be already instanciate
            var configurator = new ComTechnicalConfiguration();

            // An empty element such as <Tag /> has no children and no end tag, so one Read steps
            // past it and Value becomes a configuration that keeps its constructor values.
            if (!reader.IsEmptyElement)
            {
                var rootNode = reader.Name;

                // Stops on the closing tag of the starting element and leaves the reader there
                // without consuming it. On the first pass the reader is still on the start tag
                // itself, which falls to the default branch.
                while (!reader.EOF && !(reader.Name == rootNode && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        reader.Read();
                        continue;
                    }

                    // Matched cases use continue with no Read, so ReadInteger has to move the
                    // reader past its element, or the same element would be matched again.
                    switch (reader.Name)
                    {
                        case "ReadVarBasicMax":
                            configurator.ReadVarBasicMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                            continue;

                        case "WriteVarBasicMax":
                            configurator.WriteVarBasicMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                            continue;

                        case "WriteReadVarBasicMax":
                            configurator.WriteReadVarBasicMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                            continue;

                        case "SendRecvMsgBasicMax":
                            configurator.SendRecvMsgBasicMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                            continue;

                        case "SendRecvSmsMax":
                            configurator.SendRecvSmsMax = ReadWriteXmlHelper.ReadInteger(reader, 0);
                            continue;

                        default:
                            // Advances only one node, so the children of an unknown element are
                            // still visited and any child with a known name is read.
                            reader.Read();
                            break;
                    }
                }
            }
            else
            {
                //EmptyElement
                reader.Read();
            }
            Value = configurator;
        }


        public override void WriteXml(XmlWriter writer)
        {
            if (Value == null)
                return;

            ReadWriteXmlHelper.WriteInteger(writer, "ReadVarBasicMax", Value.ReadVarBasicMax);
            ReadWriteXmlHelper.WriteInteger(writer, "WriteVarBasicMax", Value.WriteVarBasicMax);
            ReadWriteXmlHelper.WriteInteger(writer, "WriteReadVarBasicMax", Value.WriteReadVarBasicMax);
            ReadWriteXmlHelper.WriteInteger(writer, "SendRecvMsgBasicMax", Value.SendRecvMsgBasicMax);
            // Written only when the current version is at least the project version for
            // SoMachineBasic_3_1. ReadXml accepts this element at any version, and when it is
            // missing the field keeps its constructor value.
            if (CurrentVersion >= ManagementLevelService.GetProjectVersion(ManagementLevel.SoMachineBasic_3_1))
                ReadWriteXmlHelper.WriteInteger(writer, "SendRecvSmsMax", Value.SendRecvSmsMax);
        }
    }
}
