/*
 * Reads and writes a RegisterIoScanner as XML. ReadXml builds a fresh entity, fills Channel and
 * FallbackValue from their own elements, and hands every other child element to the shared
 * base-object reader before publishing the entity through Value. WriteXml writes the shared base
 * part first and then the two scanner fields. In metadata mode those two fields are left out, and
 * they are also skipped whenever they hold their defaults.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

    internal class RegisterIoScannerAdapter : SerializerAdapterBase<RegisterIoScanner>
    {
        #region Constructor

        public RegisterIoScannerAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region Public methods

        public override void ReadXml(XmlReader reader)
        {
            var registerIoScanner = new RegisterIoScanner();
            // An empty element such as <X/> has no children, so the entity stays as constructed
            // and the reader only steps past it.
            if (!reader.IsEmptyElement)
            {
                // Read until the end element
                var rootElementName = reader.Name;
                // The loop stops on the root's closing tag without consuming it. Each branch must
                // move the reader forward, or the loop would revisit the same node forever.
                while (!reader.EOF && !(reader.Name == rootElementName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Channel":
                                registerIoScanner.Channel = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "FallbackValue":
                                registerIoScanner.FallbackValue = ReadWriteXmlHelper.ReadInteger16(reader, 0);
                                break;
                            default:
                                // Any element not named above is treated as part of the base PLC
                                // object, so this helper must consume it and advance the reader.
                                MotherClassAdapterServices.BasePlcObjectXmlReader(
                                    reader,
                                    SerializerProvider,
                                    CurrentVersion,
                                    IsMetadata,
                                    registerIoScanner);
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

            // Value is set even for an empty element, so a read always publishes a new entity.
            Value = registerIoScanner;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Write mother class if object isn't null
                MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value, false);

                if (!IsMetadata)
                {
                    // A zero FallbackValue and an empty Channel are not written. When reading, a
                    // missing element leaves the constructed entity's value in place.
                    if (Value.FallbackValue != 0)
                    {
                        ReadWriteXmlHelper.WriteInteger(writer, "FallbackValue", Value.FallbackValue);
                    }
                    if (Value.Channel != "")
                    {
                        ReadWriteXmlHelper.WriteString(writer, "Channel", Value.Channel);
                    }
                }
            }
        }

        #endregion
    }
}
