/*
 * Serializes an ObjectMetadata as three child elements: "i" for the index, "c" for Coment and "s"
 * for Symbol. ReadXml scans the children of the current element in any order, fills a new object
 * and assigns it to Value. WriteXml writes the children in the fixed order i, c, s.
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
    /// Adapter for <see cref="ObjectMetadata"/> type
    /// </summary>
    internal class ObjectMetadataAdapter :
        SerializerAdapterBase<ObjectMetadata>
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="provider">Serializer provider</param>
        /// <param name="managementLevelService">Management level service</param>
        /// <param name="version">Current version</param>
        /// <param name="isMetadata">Indicates whether object is metadata or Automation-like element</param>
        public ObjectMetadataAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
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
            ObjectMetadata obj = new ObjectMetadata();

            if (!reader.IsEmptyElement)
            {
                string startTag = reader.Name;

                // The loop only ends if every branch advances the reader. The helpers for known
                // tags must consume their element, and any other node is passed by a single Read.
                while (!reader.EOF && (reader.Name != startTag || reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "i":
                                obj.Index = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "c":
                                obj.Coment = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "s":
                                obj.Symbol = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            // An unknown element is stepped into, not skipped as a whole, so the
                            // same switch then tests each of its children.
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
                // For an empty element the reader moves past it, and Value gets the new object
                // with its constructor defaults.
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
            // With a null Value nothing is written. Otherwise only the child elements are written,
            // because no enclosing element is opened here.
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteInteger(writer, "i", Value.Index);
                ReadWriteXmlHelper.WriteString(writer, "c", Value.Coment);
                ReadWriteXmlHelper.WriteString(writer, "s", Value.Symbol);
            }
        }
        #endregion
    }
}
