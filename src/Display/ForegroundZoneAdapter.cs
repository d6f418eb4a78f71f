/*
 * Converts a ForegroundZone entity, five integers for position, size and origin, to and from XML.
 * ReadXml starts from a new entity, assigns each integer from the child element of the same name
 * and stores the entity in Value. WriteXml writes all five integers from Value. Element names are
 * matched in both directions, so a string renamed on one side only makes that field keep the
 * entity's initial value on load.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
    using Helpers;

    internal class ForegroundZoneAdapter : SerializerAdapterBase<ForegroundZone>
    {
        public ForegroundZoneAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            // A new instance is built on each call, so any earlier Value is replaced rather than
            // updated.
            var foregroundZone = new ForegroundZone();

            if (!reader.IsEmptyElement)
            {
                var currentName = reader.Name;
                // The first pass sees the wrapper's start tag itself. Unless its name matches a
                // case, the default branch steps into it.
                while ((reader.Name != currentName) || (reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "VerticalPosition":
                                // Each value is read through the helper, with 0 handed in as its
                                // default argument.
                                foregroundZone.VerticalPosition = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "HorizontalPosition":
                                foregroundZone.HorizontalPosition = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "Height":
                                foregroundZone.Height = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "Width":
                                foregroundZone.Width = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "Origin":
                                foregroundZone.Origin = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            default:
                                reader.Read();
                                break;
                        }
                    }
                    else
                    {
                        // Text, whitespace and end tags of inner elements are stepped over one
                        // node at a time.
                        reader.Read();
                    }
                }
            }
            else
            {
                reader.Read();
            }

            this.Value = foregroundZone;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // With no Value, nothing is emitted.
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteInteger(writer, "VerticalPosition", this.Value.VerticalPosition);
                ReadWriteXmlHelper.WriteInteger(writer, "HorizontalPosition", this.Value.HorizontalPosition);
                ReadWriteXmlHelper.WriteInteger(writer, "Height", this.Value.Height);
                ReadWriteXmlHelper.WriteInteger(writer, "Width", this.Value.Width);
                ReadWriteXmlHelper.WriteInteger(writer, "Origin", this.Value.Origin);
            }
        }
    }
}
