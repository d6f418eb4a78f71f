using System;
using System.Xml;

using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.CopyPaste;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.CopyPaste
{
    /// <summary>
    /// XmlAdapter for SerialLine Copy / Paste entity.
    /// </summary>
    internal class SerialLineCopyPasteAdapter : SerializerAdapterBase<SerialLineCopyPaste>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the SerialLineCopyPasteAdapter type.
        /// </summary>
        /// <param name="provider"> Type serializer provider </param>
        /// <param name="managementLevelService"> Management Level service </param>
        /// <param name="version"> Current project version </param>
        /// <param name="isMetadata"> Indicates if metadata must be generated </param>
        public SerialLineCopyPasteAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) 
            : base(provider, managementLevelService, version, isMetadata)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// This method is invoked by the XmlSerializer serializers which provided by SerializerProvider. 
        /// </summary>
        /// <param name="reader">XmlReader.</param>
        public override void ReadXml(XmlReader reader)
        {
            // Created up front so either entity may be missing and shared fields still have a
            // target.
            SerialLineCopyPaste value = new SerialLineCopyPaste();

            // A self-closing element yields an empty bundle with both entities unset.
            if (!reader.IsEmptyElement)
            {
                string parentNodeName = reader.Name;

                // Loop until the closing tag of the parent node appears.
                while (!reader.EOF && !(reader.Name == parentNodeName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "SerialLineIoScannerEntity":
                                // Both entities are read by element name, so their order in the
                                // file does not matter.
                                value.SerialLineIoScannerEntity = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, value.SerialLineIoScannerEntity, typeof(SerialLineIoScannerEntity)) as SerialLineIoScannerEntity;
                                break;

                            case "SerialLineEntity":
                                value.SerialLineEntity = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, value.SerialLineEntity, typeof(SerialLineEntity)) as SerialLineEntity;
                                break;

                            default:
                                // Any other element name goes to the shared hardware copy-paste
                                // reader.
                                MotherClassAdapterServices.HardwareCopyPasteXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, value);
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

            this.Value = value;
        }

        /// <summary>
        /// This method is invoked by the XmlSerializer serializers which provided by SerializerProvider. 
        /// </summary>
        /// <param name="writer">XmlWriter.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (this.Value != null)
            {
                MotherClassAdapterServices.HardwareCopyPasteXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, this.Value);

                // The scanner entity is written before the serial line entity, after the shared
                // hardware fields.
                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "SerialLineIoScannerEntity", this.Value.SerialLineIoScannerEntity);
                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "SerialLineEntity", this.Value.SerialLineEntity);
            }
        }

        #endregion
    }
}
