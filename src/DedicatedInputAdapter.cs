/*
 * Maps a DedicatedInput to XML and back through ReadWriteXmlHelper. ReadXml collects Index,
 * Editable, Activated and IsAvailable from the child elements, and WriteXml writes them back
 * depending on their values and on the target project version. The reader passes 0 and false as
 * defaults, so flags that the writer leaves out read back as false.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

    internal class DedicatedInputAdapter : SerializerAdapterBase<DedicatedInput>
    {
        public DedicatedInputAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var obj = new DedicatedInput();
            if (!reader.IsEmptyElement)
            {
                // The walk ends at the end tag that has the same name as the element it started
                // on.
                string targetElement = reader.Name;
                while (!reader.EOF)
                {
                    if (reader.Name == targetElement && reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Index":
                                obj.Index = ReadWriteXmlHelper.ReadUnsignedInteger32(reader, 0);
                                break;
                            case "Editable":
                                obj.Editable = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "Activated":
                                obj.Activated = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "IsAvailable":
                                obj.IsAvailable = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            default:
                                reader.Read();
                                break;
                        }
                        continue;
                    }
                    reader.Read();
                }
            }
            else
            {
                // A self-closing element is passed with one Read, and Index 0 with all flags false
                // is kept.
                reader.Read();
            }
            this.Value = obj;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (this.Value == null)
            {
                return;
            }
            ReadWriteXmlHelper.WriteUnsignedInteger32(writer, "Index", this.Value.Index);
            // Editable is written only when it is true and only for versions before V4_1; from
            // V4_1 on it is dropped, so a later read gets false.
            if (this.Value.Editable && this.CurrentVersion < this.ManagementLevelService.GetProjectVersion(ManagementLevel.V4_1))
            {
                ReadWriteXmlHelper.WriteBoolean(writer, "Editable", this.Value.Editable);
            }
            // A false Activated is left out, which reads back as the same false default.
            if (this.Value.Activated)
            {
                ReadWriteXmlHelper.WriteBoolean(writer, "Activated", this.Value.Activated);
            }
            // Below V4_1, IsAvailable is written even when false; from V4_1 on it is left out and
            // reads back as false.
            if (this.CurrentVersion < this.ManagementLevelService.GetProjectVersion(ManagementLevel.V4_1))
            {
                ReadWriteXmlHelper.WriteBoolean(writer, "IsAvailable", this.Value.IsAvailable);
            }
        }
    }
}
