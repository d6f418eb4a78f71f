/*
 * Serializes the project's company information as nine plain string elements, one per property.
 * Reading matches children by name in any order and skips anything else. Writing emits all nine
 * elements in a fixed order, independent of version or metadata mode. The element names used for
 * reading and writing must match exactly, or a value written by WriteXml would be skipped when it
 * is read back.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class CompanyInformationsAdapter : SerializerAdapterBase<CompanyInformations>
    {
        #region Constructor

        public CompanyInformationsAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }

        #endregion

        #region IXmlSerializable Member

        public override void ReadXml(XmlReader reader)
        {
            // Each call builds a fresh object. A property whose element is absent keeps the
            // CompanyInformations default rather than a value from an earlier read.
            CompanyInformations companyInformation = new CompanyInformations();
            if (reader.IsEmptyElement == false)
            {
                string name = reader.Name;
                // The loop ends on the wrapper's end tag without moving past it. An empty wrapper
                // instead takes the else path below, where one Read moves past it.
                while ((reader.EOF == false) && ((reader.Name != name) || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Logo is handled like the other eight fields: as a plain string, with no
                        // special decoding.
                        switch (reader.Name)
                        {
                            case "Name":
                                companyInformation.Name = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "PhoneNumber":
                                companyInformation.PhoneNumber = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Street":
                                companyInformation.Street = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "City":
                                companyInformation.City = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "ZipCode":
                                companyInformation.ZipCode = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "State":
                                companyInformation.State = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Country":
                                companyInformation.Country = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "WebSite":
                                companyInformation.WebSite = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Logo":
                                companyInformation.Logo = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            // The wrapper's own start tag reaches this branch on the first pass,
                            // and Read steps into its children. Unknown child elements are skipped
                            // the same way, one node at a time.
                            default:
                                reader.Read();
                                break;
                        }

                    }
                    else
                        reader.Read();
                }
            }
            else
                reader.Read();

            // Value is set even when no known element was found, so callers always get a non-null
            // object after ReadXml.
            Value = companyInformation;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // A null Value writes no elements at all, leaving the wrapper empty.
            if (Value != null)
            {
                // All nine strings are written unconditionally, including empty ones. The reader
                // must be able to handle each of them.
                ReadWriteXmlHelper.WriteString(writer, "Name", Value.Name);
                ReadWriteXmlHelper.WriteString(writer, "PhoneNumber", Value.PhoneNumber);
                ReadWriteXmlHelper.WriteString(writer, "Street", Value.Street);
                ReadWriteXmlHelper.WriteString(writer, "City", Value.City);
                ReadWriteXmlHelper.WriteString(writer, "ZipCode", Value.ZipCode);
                ReadWriteXmlHelper.WriteString(writer, "State", Value.State);
                ReadWriteXmlHelper.WriteString(writer, "Country", Value.Country);
                ReadWriteXmlHelper.WriteString(writer, "WebSite", Value.WebSite);
                ReadWriteXmlHelper.WriteString(writer, "Logo", Value.Logo);
            }
        }

        #endregion
    }
}
