/*
 * Turns a CryptedProject to and from XML. ReadXml walks the children of the current element, fills
 * the Crypted string and the PublicProperties object, and stores the result in Value; WriteXml
 * writes them back from Value. PublicProperties goes through ReadWriteXmlHelper with the same
 * serializer provider, version and metadata flag, so its own adapter follows the same version
 * rules. The reader accepts the children in any order, while the writer puts an optional project
 * version first, then Crypted, then PublicProperties.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Entities;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

    /// <summary>
    /// Adapter class used to serialize or deserialize a <see cref="CryptedProject">crypted project</see>.
    /// </summary>
    internal class CryptedProjectAdapter : SerializerAdapterBase<CryptedProject>
    {
        /// <summary>
        /// Initialize a new instance of the <see cref="CryptedProjectAdapter"/> class.
        /// </summary>
        /// <param name="provider">The serializer provider.</param>
        /// <param name="managementLevelService">The <see cref="IManagementLevelService" />.</param>
        /// <param name="version">The current version.</param>
        /// <param name="isMetadata">Indicates if deals with tag or metadata.</param>
        public CryptedProjectAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Reads the XML.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            // A fresh object is built on each call, so even an empty element yields a non-null
            // Value with default fields.
            var value = new CryptedProject();
            if (!reader.IsEmptyElement)
            {
                // The first end tag carrying this name ends the walk.
                string baseElementName = reader.Name;
                while (!reader.EOF)
                {
                    if (reader.Name == baseElementName && reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Crypted":
                                value.Crypted = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "PublicProperties":
                                // The current PublicProperties is passed in as the starting
                                // object, and the as-cast turns a result of any other type into
                                // null.
                                value.PublicProperties = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value.PublicProperties, typeof(PublicProperties)) as PublicProperties;
                                break;
                            default:
                                // An unknown element only moves the reader one node, and the loop
                                // carries on from there.
                                reader.Read();
                                break;
                        }
                        // Each handled case moves the reader itself, so continue skips the single
                        // Read at the bottom of the loop.
                        continue;
                    }
                    reader.Read();
                }
            }
            else
            {
                reader.Read();
            }
            this.Value = value;
        }

        /// <summary>
        /// Writes the XML.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (this.Value == null)
            {
                return;
            }
            // Outside metadata the version is always written; in metadata it is written only when
            // the current version is above the V1_7 project version, so a metadata write at
            // exactly V1_7 has no version element.
            if (!this.IsMetadata || this.IsMetadata && this.CurrentVersion > this.ManagementLevelService.GetProjectVersion(ManagementLevel.V1_7))
            {
                ReadWriteXmlHelper.WriteProjectVersion(writer, this.CurrentVersion);
            }
            ReadWriteXmlHelper.WriteString(writer, "Crypted", this.Value.Crypted);
            ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "PublicProperties", this.Value.PublicProperties);
        }
    }
}
