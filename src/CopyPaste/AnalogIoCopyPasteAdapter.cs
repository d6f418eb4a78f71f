using System;
using System.Xml;

using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.CopyPaste;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.CopyPaste
{
    /// <summary>
    /// XmlAdapter for Hardware Copy / Paste entity.
    /// </summary>
    internal class AnalogIoCopyPasteAdapter : SerializerAdapterBase<AnalogIoCopyPaste>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the AnalogIoCopyPasteAdapter type.
        /// </summary>
        /// <param name="provider"> Type serializer provider </param>
        /// <param name="managementLevelService"> Management Level service </param>
        /// <param name="version"> Current project version </param>
        /// <param name="isMetadata"> Indicates if metadata must be generated </param>
        public AnalogIoCopyPasteAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) 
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
            // a target, even when AnalogIo is absent.
            AnalogIoCopyPaste value = new AnalogIoCopyPaste();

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
                            case "AnalogIo":
                                // The current value is handed to the reader, and the result is
                                // cast back, so an object of another type comes back as null.
                                value.AnalogIo = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, value.AnalogIo, typeof(AnalogIO)) as AnalogIO;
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
                // Shared hardware fields are written before AnalogIo; the reader does not depend
                // on this order.
                MotherClassAdapterServices.HardwareCopyPasteXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, this.Value);

                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "AnalogIo", this.Value.AnalogIo);
            }
        }

        #endregion
    }
}
