/*
 * Maps a RungMetadata to and from XML, and what it writes depends on the project's catalog
 * version. ReadXml accepts MainComment, Comments, Name, IsLadderSelected and RungIndex in any
 * order, and hands the Comments list to the collection helper with ObjectMetadata as the item
 * type. WriteXml compares CurrentVersion with the catalog version that the management-level
 * service returns for ManagementLevel.QuickView. Below that version it writes the older fixed set
 * of elements. At or above it, empty values are left out and RungIndex takes the place of
 * IsLadderSelected.
 */
#region Using Directives

using System.Linq;
using System.Xml;

using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Metadatas;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

#endregion

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Metadatas
{
    /// <summary>
    /// Adapter for <see cref="RungMetadata"/> type
    /// </summary>
    internal class RungMetadataAdapter :
        SerializerAdapterBase<RungMetadata>
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="provider">Serializer provider</param>
        /// <param name="managementLevelService">Management level service</param>
        /// <param name="version">Current version</param>
        /// <param name="isMetadata">Indicates whether object is metadata or Automation-like element</param>
        public RungMetadataAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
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
            RungMetadata obj = new RungMetadata();

            if (!reader.IsEmptyElement)
            {
                string startTag = reader.Name;

                while (!reader.EOF && (reader.Name != startTag || reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Comments":
                                // The helper gets the collection that the new object already owns,
                                // rather than returning a list to assign.
                                ReadWriteXmlHelper.ReadObjectCollection<ObjectMetadata>(reader, SerializerProvider, CurrentVersion, IsMetadata, obj.Comments, typeof(ObjectMetadata));
                                break;
                            case "IsLadderSelected":
                                obj.IsLadderSelected = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "MainComment":
                                obj.MainComment = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Name":
                                obj.Name = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "RungIndex":
                                obj.RungIndex = ReadWriteXmlHelper.ReadInteger(reader, 0);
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

            // Value is replaced only after the whole element has been read.
            Value = obj;
        }

        /// <summary>
        /// Writes XML for this type
        /// </summary>
        /// <param name="writer">XML writer</param>
        public override void WriteXml(XmlWriter writer)
        {
            // Below the QuickView version, MainComment is always written, even when it is empty.
            // From that version on, it is written only when it has text.
            if (!string.IsNullOrEmpty(Value.MainComment) || CurrentVersion < ManagementLevelService.GetCatalogVersionFromMntLevel(ManagementLevel.QuickView))
            {
                ReadWriteXmlHelper.WriteString(writer, "MainComment", Value.MainComment);
            }

            // Comments follows the same rule: an empty collection is written only for older
            // versions.
            if (Value.Comments.Any() || CurrentVersion < ManagementLevelService.GetCatalogVersionFromMntLevel(ManagementLevel.QuickView))
            {
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Comments", Value.Comments);
            }

            if (!string.IsNullOrEmpty(Value.Name) || CurrentVersion < ManagementLevelService.GetCatalogVersionFromMntLevel(ManagementLevel.QuickView))
            {
                ReadWriteXmlHelper.WriteString(writer, "Name", Value.Name);
            }

            // IsLadderSelected belongs only to the older format. Newer versions never write it,
            // but ReadXml still accepts it.
            if (CurrentVersion < ManagementLevelService.GetCatalogVersionFromMntLevel(ManagementLevel.QuickView))
            {
                ReadWriteXmlHelper.WriteBoolean(writer, "IsLadderSelected", Value.IsLadderSelected);
            }

            // RungIndex belongs only to the newer format and is skipped when IsDefault returns
            // true. Example: at or above the QuickView version, a rung that has no main comment,
            // no comments and no name and is not default produces only RungIndex. The same rung
            // below that version produces MainComment, Comments, Name and IsLadderSelected, and no
            // RungIndex.
            if (CurrentVersion >= ManagementLevelService.GetCatalogVersionFromMntLevel(ManagementLevel.QuickView) && !Value.IsDefault())
            {
                ReadWriteXmlHelper.WriteInteger(writer, "RungIndex", Value.RungIndex);
            }
        }
        #endregion
    }
}
