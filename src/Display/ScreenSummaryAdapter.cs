/*
 * Converts a ScreenSummary entity, a name plus a nested Screen, to and from XML. ReadXml reads
 * ScreenName as a string and delegates the Screen child to the object helper, passing the
 * provider, current version and metadata flag. WriteXml mirrors both through the matching write
 * helpers. The order of the two children in the input does not matter.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    using System;
    using System.Xml;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
    using Helpers;

    internal class ScreenSummaryAdapter : SerializerAdapterBase<ScreenSummary>
    {
        public ScreenSummaryAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var screenSummary = new ScreenSummary();

            if (!reader.IsEmptyElement)
            {
                var currentName = reader.Name;
                // The loop ends on the wrapper's closing tag, which stays the current node.
                while ((reader.Name != currentName) || (reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "ScreenName":
                                screenSummary.ScreenName = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            case "Screen":
                                // The helper receives the entity's current Screen, which here
                                // comes from a fresh entity, and typeof(Screen) to pick the type.
                                // The 'as' cast yields null if the result is not a Screen.
                                screenSummary.Screen = ReadWriteXmlHelper.ReadObject(
                                    reader,
                                    this.SerializerProvider,
                                    this.CurrentVersion,
                                    this.IsMetadata,
                                    screenSummary.Screen,
                                    typeof(Screen)) as Screen;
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

            this.Value = screenSummary;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (this.Value != null)
            {
                ReadWriteXmlHelper.WriteString(writer, "ScreenName", this.Value.ScreenName);
                // Screen is written through the provider along with the version and metadata flag,
                // so the nested content is produced by the serializer the provider supplies.
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Screen", this.Value.Screen);
            }
        }
    }
}
