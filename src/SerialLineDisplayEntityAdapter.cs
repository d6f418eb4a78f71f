/*
 * Reads a SerialLineDisplayEntity from XML. TransmissionMode and Addressing go through the
 * struct-object helper, SlaveId is read as an integer, and other elements are stepped over.
 * WriteXml emits nothing, so the adapter only turns XML into entities.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

    internal class SerialLineDisplayEntityAdapter : SerializerAdapterBase<SerialLineDisplayEntity>
    {
        #region Constructor

        public SerialLineDisplayEntityAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region Public methods

        public override void ReadXml(XmlReader reader)
        {
            var serialLineDisplayEntity = new SerialLineDisplayEntity();

            // A self-closing element leaves the entity as constructed and only moves the reader
            // past it.
            if (!reader.IsEmptyElement)
            {
                // Read until the end element
                string rootElementName = reader.Name;
                // The loop stops on the root's closing tag, which is left unconsumed. Each branch
                // must advance the reader, or the loop repeats the same node.
                while (!reader.EOF && !(reader.Name == rootElementName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "TransmissionMode":
                                // The property's current value goes in as the fallback argument,
                                // and the helper's result is cast back to TransmissionMode.
                                // Addressing below follows the same pattern.
                                serialLineDisplayEntity.TransmissionMode = (TransmissionMode)ReadWriteXmlHelper.ReadStructObject<TransmissionMode>(reader, serialLineDisplayEntity.TransmissionMode, null);
                                break;

                            case "Addressing":
                                serialLineDisplayEntity.Addressing = (Addressing)ReadWriteXmlHelper.ReadStructObject<Addressing>(reader, serialLineDisplayEntity.Addressing, null);
                                break;

                            case "SlaveId":
                                serialLineDisplayEntity.SlaveId = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            default:
                                // A single Read moves one node only, so children of an unknown
                                // element are then matched by this same switch.
                                reader.Read();
                                break;
                        }
                    }
                    else
                    {
                        reader.Read(); // Skip empty nodes
                    }
                }
            }
            else
            {
                // This is an empty element: Read next child
                reader.Read();
            }

            // Value is set on every path, so a read always publishes a new entity.
            Value = serialLineDisplayEntity;
        }

        public override void WriteXml(XmlWriter writer)
        {
        }

        #endregion
    }
}
