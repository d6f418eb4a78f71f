/*
 * Maps an EthernetIpEntity to five child elements: the EthernetIpEnabled flag and four integers
 * for the input and output assembly instances and sizes. ReadXml loops over the children of the
 * current element until its end tag or the end of the input, assigns known names and steps past
 * anything else, then stores the new object in Value. WriteXml writes the same five names in a
 * fixed order, or nothing when Value is null.
 */
using System;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using System.Xml;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class EthernetIpEntityAdapter : SerializerAdapterBase<EthernetIpEntity>
    {
        public EthernetIpEntityAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var val = new EthernetIpEntity();
            if (!reader.IsEmptyElement)
            {
                string wrapperElement = reader.Name;
                // The EOF check stops the loop if the input ends before the wrapper's end tag, and
                // Value is then set to whatever was read so far.
                while (!reader.EOF && !(reader.Name == wrapperElement && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "EthernetIpEnabled":
                                // The flag is read as a boolean; the other four children are
                                // integers.
                                val.EthernetIpEnabled = ReadWriteXmlHelper.ReadBoolean(reader);
                                break;
                            case "OutputAssemblyInstance":
                                val.OutputAssemblyInstance = ReadWriteXmlHelper.ReadInteger(reader);
                                break;
                            case "OutputAssemblySize":
                                val.OutputAssemblySize = ReadWriteXmlHelper.ReadInteger(reader);
                                break;
                            case "InputAssemblySize":
                                val.InputAssemblySize = ReadWriteXmlHelper.ReadInteger(reader);
                                break;
                            case "InputAssemblyInstance":
                                val.InputAssemblyInstance = ReadWriteXmlHelper.ReadInteger(reader);
                                break;
                            default:
                                // Any other node is skipped by one Read, so the loop keeps moving
                                // toward the end tag.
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
                reader.Read();
            }
            Value = val;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // The names written here must match the case labels above exactly, because the
                // matching is case-sensitive.
                ReadWriteXmlHelper.WriteBoolean(writer, "EthernetIpEnabled", Value.EthernetIpEnabled);
                ReadWriteXmlHelper.WriteInteger(writer, "OutputAssemblyInstance", Value.OutputAssemblyInstance);
                ReadWriteXmlHelper.WriteInteger(writer, "OutputAssemblySize", Value.OutputAssemblySize);
                ReadWriteXmlHelper.WriteInteger(writer, "InputAssemblySize", Value.InputAssemblySize);
                ReadWriteXmlHelper.WriteInteger(writer, "InputAssemblyInstance", Value.InputAssemblyInstance);
            }
        }
    }
}
