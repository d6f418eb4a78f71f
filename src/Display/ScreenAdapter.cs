/*
 * Serialises a Screen, which is one Configuration object plus four collections: Zones, Widgets,
 * BackgroundObjects and ScrollBars. Nested values are not parsed here. For each one,
 * SerializerProvider, CurrentVersion and IsMetadata are handed to ReadWriteXmlHelper together with
 * the target type. Reading accepts the children in any order, while writing emits them in one
 * fixed order.
 */
using System;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using System.Xml;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    internal class ScreenAdapter : SerializerAdapterBase<Screen>
    {
        public ScreenAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var val = new Screen();
            if (!reader.IsEmptyElement)
            {
                string wrapperElement = reader.Name;
                while (!(reader.Name == wrapperElement && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Configuration":
                                // The current Configuration is passed in and the result is cast
                                // with as, so a value of another type ends up as null.
                                val.Configuration = ReadWriteXmlHelper.ReadObject(
                                    reader, SerializerProvider, CurrentVersion, IsMetadata,
                                    val.Configuration, typeof(Configuration)) as Configuration;
                                break;
                            case "Zones":
                                // Items are added to the list object passed in, val.Zones, rather
                                // than a new list being assigned; the same holds for the other
                                // three collections.
                                ReadWriteXmlHelper.ReadObjectCollection<Zone>(reader, SerializerProvider, CurrentVersion, IsMetadata, val.Zones, typeof(Zone));
                                break;
                            case "Widgets":
                                ReadWriteXmlHelper.ReadObjectCollection<Widget>(reader, SerializerProvider, CurrentVersion, IsMetadata, val.Widgets, typeof(Widget));
                                break;
                            case "BackgroundObjects":
                                ReadWriteXmlHelper.ReadObjectCollection<BackgroundObject>(reader, SerializerProvider, CurrentVersion, IsMetadata, val.BackgroundObjects, typeof(BackgroundObject));
                                break;
                            case "ScrollBars":
                                ReadWriteXmlHelper.ReadObjectCollection<ScrollBar>(reader, SerializerProvider, CurrentVersion, IsMetadata, val.ScrollBars, typeof(ScrollBar));
                                break;
                            default:
                                // Unrecognised children are skipped one node at a time.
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

            // Value is replaced with a new Screen even when the element was empty.
            Value = val;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // These element names must match the case labels in ReadXml exactly, or saved data
                // will be skipped on the next read.
                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Configuration", Value.Configuration);
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Zones", Value.Zones);
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Widgets", Value.Widgets);
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "BackgroundObjects", Value.BackgroundObjects);
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "ScrollBars", Value.ScrollBars);
            }
        }
    }
}
