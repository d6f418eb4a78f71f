/*
 * Reads and writes report PageSetup settings (paper kind, orientation, unit and four margins) as
 * flat child elements. There is no base-class part, so unknown elements are stepped through rather
 * than delegated. The two enums travel as their names, produced with ToString and parsed back with
 * a case-insensitive Enum.TryParse, and the margins travel as doubles with 0.0 as their fallback.
 */
using System;
using System.Drawing.Printing;
using System.Xml;
using DevExpress.XtraReports.UI;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Report;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class PageSetupAdapter : SerializerAdapterBase<PageSetup>
    {
        public PageSetupAdapter(ITypeSerializerProvider provider, IManagementLevelService projectModelProvider, Version version, bool isMetadata)
            : base(provider, projectModelProvider, version, isMetadata)
        {
        }

        #region protected methods

        public override void ReadXml(XmlReader reader)
        {
            var value = new PageSetup();
            // An empty element yields a PageSetup with its constructor values, and the Read in the
            // else branch moves past it so the caller continues at the next node.
            if (!reader.IsEmptyElement)
            {
                string rootNodeName = reader.Name;
                while (!reader.EOF && (reader.Name != rootNodeName || reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "IsLandscape":
                                value.IsLandscape = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;

                            case "PaperKind":
                                // ToString in WriteXml produces the name, which is matched here
                                // ignoring case, so "Letter" or "letter" both give
                                // PaperKind.Letter.
                                PaperKind paperKind = PaperKind.A4;
                                string    paperKindString = ReadWriteXmlHelper.ReadString(reader);
                                Enum.TryParse(paperKindString, true, out paperKind);
                                value.PaperKind = paperKind;
                                break;

                            case "ReportUnit":
                                ReportUnit reportUnit;
                                // Text that is not a ReportUnit name leaves reportUnit at the
                                // enum's default value.
                                Enum.TryParse(ReadWriteXmlHelper.ReadString(reader), true, out reportUnit);
                                value.ReportUnit = reportUnit;
                                break;

                            case "Top":
                                // 0.0 is the fallback handed to ReadDouble for each of the four
                                // margins.
                                value.Top = ReadWriteXmlHelper.ReadDouble(reader, 0.0);
                                break;

                            case "Bottom":
                                value.Bottom = ReadWriteXmlHelper.ReadDouble(reader, 0.0);
                                break;

                            case "Left":
                                value.Left = ReadWriteXmlHelper.ReadDouble(reader, 0.0);
                                break;

                            case "Right":
                                value.Right = ReadWriteXmlHelper.ReadDouble(reader, 0.0);
                                break;
                            // Unknown elements are not skipped as a whole. Read moves into their
                            // content, so their children pass through this same switch, and a
                            // nested element named like a field would be read.
                            default:
                                // read the next xml node
                                reader.Read();
                                break;
                        }
                    }
                    else
                    {
                        // read the next xml node
                        reader.Read();
                    }
                }
            }
            else
            {
                // The cursor is on tha last tag of my class (ex: <Value></Value>) we need to go ahead to allow the mother class to finish to read
                reader.Read(); // This read is very important (WHY ???? )
            }
            Value = value;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // A null Value produces no elements.
            if (Value != null)
            {
                // Enums are written by name, matching the name-based TryParse in ReadXml.
                var paperKindString = Value.PaperKind.ToString();
                var reportUnitString = Value.ReportUnit.ToString();
                // The element order here differs from the read switch, which accepts elements in
                // any order.
                ReadWriteXmlHelper.WriteString(writer, "PaperKind", paperKindString);
                ReadWriteXmlHelper.WriteBoolean(writer, "IsLandscape", Value.IsLandscape);
                ReadWriteXmlHelper.WriteString(writer, "ReportUnit", reportUnitString);
                ReadWriteXmlHelper.WriteDouble(writer, "Top", Value.Top);
                ReadWriteXmlHelper.WriteDouble(writer, "Bottom", Value.Bottom);
                ReadWriteXmlHelper.WriteDouble(writer, "Left", Value.Left);
                ReadWriteXmlHelper.WriteDouble(writer, "Right", Value.Right);
            }
        }

        #endregion protected methods
    }
}
