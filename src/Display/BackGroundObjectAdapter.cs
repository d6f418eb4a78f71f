/*
 * Converts a BackgroundObject to and from XML. ReadXml walks the children of the current element
 * and fills a new object's two integer offsets and its shape type. WriteXml writes those three
 * values back as child elements. Both methods share the Value property from SerializerAdapterBase:
 * ReadXml sets it when it finishes and WriteXml reads it. Elements are matched by name, so their
 * order in the input does not matter.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    /// <summary>
    /// Class BackGroundObjectAdapter.
    /// </summary>
    internal class BackGroundObjectAdapter : SerializerAdapterBase<BackgroundObject>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BackGroundObjectAdapter"/> class.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="managementLevelService">The management level service.</param>
        /// <param name="version">The version.</param>
        /// <param name="isMetadata">if set to <c>true</c> [is metadata].</param>
        public BackGroundObjectAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Reads the XML.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            BackgroundObject backgroundObject = new BackgroundObject();
            // A self-closing element has no children, so the else branch handles it on its own.
            if (!reader.IsEmptyElement)
            {
                // The starting element's name marks where reading stops. On the first pass the
                // reader is still on that element, which falls to the default branch and is
                // stepped over.
                var startElementName = reader.Name;
                // Loops until the reader sits on the closing tag of the element it started on. The
                // loop exits before reading past that tag, so the reader is left on it when the
                // method returns.
                while (reader.Name != startElementName || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "VerticalOffset":
                                backgroundObject.VerticalOffset = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "HorizontalOffset":
                                backgroundObject.HorizontalOffset = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "ObjectType":
                                backgroundObject.ObjectType = ReadWriteXmlHelper.ReadEnum(reader, BackgroundObjectType.SQUARE);
                                break;
                            default:
                                // An unrecognised node advances the reader by one node only, so
                                // the children of an unknown element are still visited and any
                                // with a known name are read.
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
                // One Read moves past the self-closing tag, and the object keeps its constructor
                // defaults.
                reader.Read();
            }

            // Value is set even when no child matched, so a read never leaves it null.
            Value = backgroundObject;
        }

        /// <summary>
        /// Writes the XML.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // With a null Value nothing is written; this method writes only child elements, never
            // a wrapping element.
            if (Value != null)
            {
                // Horizontal is written before vertical, the reverse of the read switch, but the
                // reader matches by name, so either order reads back the same.
                ReadWriteXmlHelper.WriteInteger(writer, "HorizontalOffset", Value.HorizontalOffset);
                ReadWriteXmlHelper.WriteInteger(writer, "VerticalOffset", Value.VerticalOffset);
                ReadWriteXmlHelper.WriteEnum(writer, "ObjectType", Value.ObjectType);
            }
        }
    }
}
