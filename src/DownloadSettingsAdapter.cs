/*
 * Converts a DownloadSettings object to and from XML as nine boolean child elements. ReadXml
 * builds a fresh object, walks the children of the current element until its matching end tag, and
 * sets the property whose name matches each child it recognizes. WriteXml emits the same nine
 * names in a fixed order. The adapter's Value is the hand-off point: reading sets it, and writing
 * reads from it.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties;
using Helpers = JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    /// <summary>
    /// Download setting adapter
    /// </summary>
    internal class DownloadSettingsAdapter : SerializerAdapterBase<DownloadSettings>
    {        
        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadSettingsAdapter"/> class.
        /// </summary>
        /// <param name="provider">serializer provider</param>
        /// <param name="managementLevelService">service to set management levels.</param>
        /// <param name="version">Project version</param>
        /// <param name="isMetadata">Specifies whether it is serialized for metadata or not</param>
        public DownloadSettingsAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider,managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Deserializes the object from XML.
        /// </summary>
        /// <param name="reader">The <see cref="XmlReader"/> stream from which the object is deserialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            // A new object is made on every call, so any property whose element is missing keeps
            // whatever the DownloadSettings constructor gives it, not a value from an earlier
            // read.
            var readValue = new DownloadSettings();

            // A self-closing element has no end tag for the loop to stop at, so the else branch
            // reads once to move past it and the result keeps all its constructor defaults.
            if (!reader.IsEmptyElement)
            {
                // The element's own name is kept so that the loop ends on its closing tag, while
                // closing tags of child elements, which carry other names, do not end it.
                string rootElementName = reader.Name;

                // The loop ends when the reader reaches the end of the stream or the matching end
                // tag; it leaves the reader on that end tag rather than past it.
                while (!reader.EOF && !(reader.Name == rootElementName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // A C# string switch compares exactly, so an element named, for example,
                        // resetMemories in lower case falls to the default branch.
                        switch (reader.Name)
                        {
                            case "ResetMemories":
                                // The loop relies on ReadBoolean moving the reader forward; a
                                // helper that left it on the same element would hit this case
                                // again without end.
                                readValue.ResetMemories = Helpers.ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "DownloadSymbolsComments":
                                readValue.DownloadSymbolsComments = Helpers.ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "DownloadWatchLists":
                                readValue.DownloadWatchLists = Helpers.ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "DownloadPouNamesComments":
                                readValue.DownloadPouNamesComments = Helpers.ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "DownloadRungNamesComments":
                                readValue.DownloadRungNamesComments = Helpers.ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "DownloadIlComments":
                                readValue.DownloadIlComments = Helpers.ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "DownloadFrontPageProperties":
                                readValue.DownloadFrontPageProperties = Helpers.ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "DownloadCompanyProperties":
                                readValue.DownloadCompanyProperties = Helpers.ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "DownloadProjectInfo":
                                readValue.DownloadProjectInfo = Helpers.ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            default:
                                // Read steps into an unknown element instead of skipping its
                                // subtree, so the same switch then visits that element's children
                                // one by one.
                                reader.Read();
                                break;
                        }
                    }
                    else
                    {
                        // Text, whitespace, comments and the end tags of children are passed over
                        // one node at a time.
                        reader.Read();
                    }
                }
            }
            else
            {
                reader.Read();
            }

            // Value is set only after the whole loop finishes, so an exception thrown by a helper
            // leaves the previous Value in place.
            Value = readValue;
        }

        /// <summary>
        /// Serializes the object to XML.
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter"/> stream to which the object is serialized.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // With no Value, no child elements are written; reading that output back gives a
            // DownloadSettings with its constructor defaults.
            if (Value != null)
            {
                // The write order is fixed, but ReadXml matches children by name, so the order of
                // the elements does not matter when they are read back.
                Helpers.ReadWriteXmlHelper.WriteBoolean(writer, "ResetMemories", Value.ResetMemories);
                Helpers.ReadWriteXmlHelper.WriteBoolean(writer, "DownloadSymbolsComments", Value.DownloadSymbolsComments);
                Helpers.ReadWriteXmlHelper.WriteBoolean(writer, "DownloadWatchLists", Value.DownloadWatchLists);
                Helpers.ReadWriteXmlHelper.WriteBoolean(writer, "DownloadPouNamesComments", Value.DownloadPouNamesComments);
                Helpers.ReadWriteXmlHelper.WriteBoolean(writer, "DownloadRungNamesComments", Value.DownloadRungNamesComments);
                Helpers.ReadWriteXmlHelper.WriteBoolean(writer, "DownloadIlComments", Value.DownloadIlComments);
                Helpers.ReadWriteXmlHelper.WriteBoolean(writer, "DownloadFrontPageProperties", Value.DownloadFrontPageProperties);
                Helpers.ReadWriteXmlHelper.WriteBoolean(writer, "DownloadCompanyProperties", Value.DownloadCompanyProperties);
                Helpers.ReadWriteXmlHelper.WriteBoolean(writer, "DownloadProjectInfo", Value.DownloadProjectInfo);
            }
        }
    }
}
