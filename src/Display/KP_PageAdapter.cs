/*
 * Converts a KP_Page to and from XML: its help text, name, background name, integer password,
 * read-only flag, template type, and two collections of zones and actions. The Zones collection
 * holds KP_Zone items, whose Objects hold KP_Object items, which in turn hold attributes and
 * KP_Action items. At each level the collection is handed to ReadWriteXmlHelper with its element
 * type named. ReadXml fills a new page from elements in any order and sets Value, and WriteXml
 * writes every field under the same names.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    internal class KP_PageAdapter : SerializerAdapterBase<KP_Page>
    {
        public KP_PageAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            KP_Page kp_Page = new KP_Page();

            if (!reader.IsEmptyElement)
            {

                var startElementName = reader.Name;
                // Ends on the page's own closing tag, leaving the reader positioned on it.
                while (reader.Name != startElementName || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "HelpText":
                                // The three text fields are read with ReadString, which is given
                                // no default value, unlike the numeric, boolean and enum fields.
                                kp_Page.HelpText = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Name":
                                kp_Page.Name = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "BackgroundName":
                                kp_Page.BackgroundName = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Password":
                                // Password is read as an integer with 0 passed as the default, not
                                // as text.
                                kp_Page.Password = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "IsReadOnly":
                                // IsReadOnly is read with false passed as the default.
                                kp_Page.IsReadOnly = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "Zones":
                                // Zones and Actions are read into the collections the new page
                                // already holds; no value is assigned back, so the page
                                // constructor must create them.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, kp_Page.Zones, typeof(KP_Zone));
                                break;
                            case "Actions":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, kp_Page.Actions, typeof(KP_Action));
                                break;
                            case "TemplateId":
                                // TemplateId is read with TemplateType.EMPTY as the default value.
                                kp_Page.TemplateId = ReadWriteXmlHelper.ReadEnum(reader, TemplateType.EMPTY);
                                break;
                            default:
                                // Unknown nodes are stepped over one at a time, so their nested
                                // elements are still matched by name.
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
                // An empty page element is passed over with one Read, and the page keeps its
                // constructor values.
                reader.Read();
            }

            Value = kp_Page;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // Nothing is written when Value is null.
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteString(writer, "HelpText", Value.HelpText);
                ReadWriteXmlHelper.WriteString(writer, "Name", Value.Name);
                ReadWriteXmlHelper.WriteString(writer, "BackgroundName", Value.BackgroundName);
                // The password is written as a plain integer element, in the form ReadInteger
                // reads back.
                ReadWriteXmlHelper.WriteInteger(writer, "Password", Value.Password);
                ReadWriteXmlHelper.WriteBoolean(writer, "IsReadOnly", Value.IsReadOnly);
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Zones", Value.Zones);
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Actions", Value.Actions);
                // TemplateId is written last; ReadXml matches it by name, so its position does not
                // matter.
                ReadWriteXmlHelper.WriteEnum(writer, "TemplateId", Value.TemplateId);
            }
        }
    }
}
