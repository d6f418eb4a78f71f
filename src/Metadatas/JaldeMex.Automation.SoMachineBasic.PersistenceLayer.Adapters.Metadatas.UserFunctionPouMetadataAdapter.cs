/*
 * Converts a UserFunctionPouMetadata object to and from XML. ReadXml walks the children of the
 * current element until that element's closing tag, sends each known child name to a typed helper
 * read and skips the others. WriteXml emits the same children in a fixed order, and adds Depth
 * only when the project version reaches the M241 level. Value is where a read leaves its result
 * and where a write takes its data.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Metadatas
{
    #region Usings.

    using System.Xml;
    using Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.Metadatas;
    using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;
    using Helpers;

    #endregion

    internal class UserFunctionPouMetadataAdapter : SerializerAdapterBase<UserFunctionPouMetadata>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserFunctionPouMetadataAdapter"/> class.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="managementLevelService">The management level service.</param>
        /// <param name="version">The version.</param>
        /// <param name="isMetadata">if set to <c>true</c> [is metadata].</param>
        public UserFunctionPouMetadataAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Derived classes need to override this method in order to implement serialization.
        /// </summary>
        /// <param name="reader">The <see cref="T:System.Xml.XmlReader"/> to which the object is serialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            // The result is built in a fresh object and assigned to Value only at the end, so
            // every read replaces Value, even for a self-closing element that yields an object
            // with no fields read.
            UserFunctionPouMetadata value = new UserFunctionPouMetadata();
            // A self-closing element has no children to walk, so a single Read moves past it.
            if (!reader.IsEmptyElement)
            {
                // The captured name is what the loop compares end tags against, and the loop exits
                // while positioned on that closing tag without consuming it.
                var objectName = reader.Name;
                while (!reader.EOF && !(reader.Name == objectName && reader.NodeType == XmlNodeType.EndElement))
                {
                    // Text, whitespace and the end tags of children are stepped over one node at a
                    // time.
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        var elementName = reader.Name;

                        switch (elementName)
                        {
                            // SectionNumber, Name and Comment are assigned through the PouMetadata
                            // view of value, and WriteXml reads them the same way.
                            case "SectionNumber":
                                ((PouMetadata)value).SectionNumber = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "PouIndex":
                                value.PouIndex = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "Name":
                                ((PouMetadata)value).Name = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            case "Description":
                                value.Description = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            case "Password":
                                value.Password = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            case "Comment":
                                ((PouMetadata)value).Comment = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            // The helper fills the existing UserFunctionObjects collection, using
                            // UserFunctionObject as the element type, instead of assigning a new
                            // collection.
                            case "UserFunctionObjects":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, value.UserFunctionObjects, typeof(UserFunctionObject));
                                break;

                            case "Depth":
                                value.Depth = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            // A single Read only steps into an unknown element, so its children
                            // are then visited by this same loop, and any child with a known name
                            // is read as if it sat at the top level.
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

            Value = value;
        }

        /// <summary>
        /// When implemented in a derived class, converts an object into its XML representation using a specified <see cref="T:System.Xml.XmlWriter"/>.
        /// </summary>
        /// <param name="writer">The <see cref="T:System.Xml.XmlWriter"/> stream to which the object is serialized.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // The write order matches the order of the cases in the read switch, but the reader
            // accepts the elements in any order.
            ReadWriteXmlHelper.WriteInteger(writer, "SectionNumber", ((PouMetadata)Value).SectionNumber);
            ReadWriteXmlHelper.WriteInteger(writer, "PouIndex", Value.PouIndex);
            ReadWriteXmlHelper.WriteString(writer, "Name", ((PouMetadata)Value).Name);
            ReadWriteXmlHelper.WriteString(writer, "Description", Value.Description);
            ReadWriteXmlHelper.WriteString(writer, "Password", Value.Password);
            ReadWriteXmlHelper.WriteString(writer, "Comment", ((PouMetadata)Value).Comment);
            ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "UserFunctionObjects", Value.UserFunctionObjects);

            // Depth is written only when CurrentVersion is at least the M241 project version. For
            // older versions it is left out, and a later read leaves Depth as it was on
            // construction.
            if (CurrentVersion >= ManagementLevelService.GetProjectVersion(ManagementLevel.SoMachineBasicM241))
            {
                ReadWriteXmlHelper.WriteInteger(writer, "Depth", Value.Depth);
            }
        }
    }
}
