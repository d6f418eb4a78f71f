/*
 * Converts a NameMetadata to XML child elements and back, using the short tags "i" for the index
 * and "n" for the name. ReadXml walks the children of the element the reader is positioned on,
 * fills a fresh object and stores it in Value. WriteXml writes the two children from Value. The
 * helper methods convert each element, and the base class holds Value.
 */
#region Using Directives

using System.Xml;

using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Metadatas;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

#endregion

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Metadatas
{
    /// <summary>
    /// Adapter for <see cref="NameMetadata"/> type
    /// </summary>
    internal class NameMetadataAdapter :
        SerializerAdapterBase<NameMetadata>
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="provider">Serializer provider</param>
        /// <param name="managementLevelService">Management level service</param>
        /// <param name="version">Current version</param>
        /// <param name="isMetadata">Indicates whether object is metadata or Automation-like element</param>
        public NameMetadataAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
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
            // A new object is built on every call, so any field whose element is missing keeps its
            // constructor value rather than a value from an earlier Value.
            NameMetadata obj = new NameMetadata();

            // A self-closing element such as <x/> has no children, so the reader just steps past
            // it and Value becomes the untouched new object.
            if (!reader.IsEmptyElement)
            {
                string startTag = reader.Name;

                // The loop ends at end of file or on the closing tag with the starting element's
                // name, and leaves that tag unread. Text, whitespace and unknown elements are
                // passed one Read at a time.
                while (!reader.EOF && (reader.Name != startTag || reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "i":
                                obj.Index = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "n":
                                obj.Name = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            default:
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

            Value = obj;
        }

        /// <summary>
        /// Writes XML for this type
        /// </summary>
        /// <param name="writer">XML writer</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteInteger(writer, "i", Value.Index);
                ReadWriteXmlHelper.WriteString(writer, "n", Value.Name);
            }
        }
        #endregion
    }
}
