/*
 * Converts a BackgroundLine between XML and its object form, reading and writing four integers for
 * position and size. ReadXml builds a fresh BackgroundLine, fills whichever of the four named
 * child elements appear, and stores it in Value. WriteXml writes the same four element names from
 * Value, so everything it writes is matched by the read switch.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    internal class BackgroundLineAdapter : SerializerAdapterBase<BackgroundLine>
    {
        public BackgroundLineAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
                : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            BackgroundLine backgroundLine = new BackgroundLine();
            if (!reader.IsEmptyElement)
            {
                var startElementName = reader.Name;
                // Stops on the end tag of the element it started on and leaves the reader there,
                // not past it.
                while (reader.Name != startElementName || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "HorizontalPosition":
                                // Each of the four integers is read with 0 passed to the helper as
                                // the default value.
                                backgroundLine.HorizontalPosition = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "VerticalPosition":
                                backgroundLine.VerticalPosition = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "Width":
                                backgroundLine.Width = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "Height":
                                backgroundLine.Height = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            default:
                                // Unknown nodes are stepped over one at a time, so nested elements
                                // inside them are still checked against the known names.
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
                // A self-closing element is skipped with a single Read, and the line keeps its
                // constructor defaults.
                reader.Read();
            }

            // A new BackgroundLine replaces Value on every read, even when no child element
            // matched.
            Value = backgroundLine;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // Nothing is written when Value is null.
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteInteger(writer, "HorizontalPosition", Value.HorizontalPosition);
                ReadWriteXmlHelper.WriteInteger(writer, "VerticalPosition", Value.VerticalPosition);
                ReadWriteXmlHelper.WriteInteger(writer, "Width", Value.Width);
                ReadWriteXmlHelper.WriteInteger(writer, "Height", Value.Height);
            }
        }
    }
}
