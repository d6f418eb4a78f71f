#region Using Directives

using System.Xml;

using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Metadatas;

#endregion

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Metadatas
{
    /// <summary>
    /// Adapter for <see cref="PouMetadata"/> type
    /// </summary>
    internal class PouMetadataAdapter :
        SerializerAdapterBase<PouMetadata>
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="provider">Serializer provider</param>
        /// <param name="managementLevelService">Management level service</param>
        /// <param name="version">Current version</param>
        /// <param name="isMetadata">Indicates whether object is metadata or Automation-like element</param>
        public PouMetadataAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #region Methods

        /// <summary>
        /// Reads XML for this type
        /// </summary>
        /// <param name="reader">XML reader</param>
        public override void ReadXml(XmlReader reader)
        {
            // The object is filled in place by the shared reader, so every recognised child
            // updates this same instance.
            PouMetadata obj = new PouMetadata();

            if (!reader.IsEmptyElement)
            {
                string startTag = reader.Name;

                while (!reader.EOF && (reader.Name != startTag || reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Element dispatch is left to the shared reader; it has to advance the
                        // reader, otherwise this loop stays on the same element.
                        MotherClassAdapterServices.PouMetadataXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, obj);
                    }
                    else
                    {
                        reader.Read();
                    }
                }
            }
            else
            {
                // An empty element has no end tag to wait for, so one read moves past it.
                reader.Read();
            }

            Value = obj;
        }

        /// <summary>
        /// Writes XML for this type
        /// </summary>
        /// <param name="writer">XML writer</param>
        public override void WriteXml(XmlWriter writer)
        {
            // Null handling and which fields to emit for the target version are left to the shared
            // writer.
            MotherClassAdapterServices.PouMetadataXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);
        }
        #endregion
    }
}
