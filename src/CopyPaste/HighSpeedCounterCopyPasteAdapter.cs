using System;
using System.Xml;

using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.CopyPaste;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.CopyPaste
{
    /// <summary>
    /// XmlAdapter for Hardware Copy / Paste entity.
    /// </summary>
    internal class HighSpeedCounterCopyPasteAdapter : SerializerAdapterBase<HighSpeedCounterCopyPaste>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the HighSpeedCounterCopyPasteAdapter type.
        /// </summary>
        /// <param name="provider"> Type serializer provider </param>
        /// <param name="managementLevelService"> Management Level service </param>
        /// <param name="version"> Current project version </param>
        /// <param name="isMetadata"> Indicates if metadata must be generated </param>
        public HighSpeedCounterCopyPasteAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) 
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
            // Created up front so shared copy-paste fields read by the default branch always have
            // a target, even when HighSpeedCounter is absent.
            HighSpeedCounterCopyPaste value = new HighSpeedCounterCopyPaste();

            // A self-closing element yields an empty bundle, never null.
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
                            case "HighSpeedCounter":
                                // The result is cast back to HighSpeedCounter, so an object of
                                // another type comes back as null instead of throwing.
                                value.HighSpeedCounter = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, value.HighSpeedCounter, typeof(HighSpeedCounter)) as HighSpeedCounter;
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
                // Shared hardware fields are written before HighSpeedCounter; the reader accepts
                // either order.
                MotherClassAdapterServices.HardwareCopyPasteXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, this.Value);

                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "HighSpeedCounter", this.Value.HighSpeedCounter);
            }
        }

        #endregion
    }
}
