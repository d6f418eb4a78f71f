/*
 * Reads and writes a RegisterIoScannerStatus, which has no fields of its own in this format. Every
 * child element goes to the shared base-object reader, and WriteXml writes only the base part.
 * ReadXml always publishes a new entity through Value, even for an empty element.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using Helpers;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
    using System.Xml;

    internal class RegisterIoScannerStatusAdapter : SerializerAdapterBase<RegisterIoScannerStatus>
    {
        #region Constructor

        public RegisterIoScannerStatusAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region Public methods

        public override void ReadXml(XmlReader reader)
        {
            var registerIoScannerStatus = new RegisterIoScannerStatus();
            if (!reader.IsEmptyElement)
            {
                // Read until the end element
                var rootElementName = reader.Name;
                // The loop stops with the reader on the root's closing tag, which is left
                // unconsumed. The base reader must advance the reader for each element, or this
                // loop never ends.
                while (!reader.EOF && !(reader.Name == rootElementName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            // The switch has no named cases, so every child element, whatever its
                            // name, is handed to the base reader.
                            default:
                                MotherClassAdapterServices.BasePlcObjectXmlReader(
                                    reader,
                                    SerializerProvider,
                                    CurrentVersion,
                                    IsMetadata,
                                    registerIoScannerStatus);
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

            Value = registerIoScannerStatus;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // A null Value writes nothing at all. The metadata flag is passed through, so the base
            // writer decides what to drop.
            if (Value != null)
            {
                // Write mother class if object isn't null
                MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value, false);
            }
        }

        #endregion
    }
}
