/*
 * Reads and writes a UserInformations value as XML, one string child element per field. ReadXml
 * starts on the wrapping element and walks its children until the matching end tag. It maps each
 * known element name to a field through ReadWriteXmlHelper.ReadString, then stores the built
 * object in Value, the property inherited from SerializerAdapterBase. WriteXml emits the ten
 * fields in a fixed order and writes nothing when Value is null.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class UserInformationsAdapter : SerializerAdapterBase<UserInformations>
    {
        public UserInformationsAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
			: base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            // A fresh object is built on every call, so fields absent from the XML keep the
            // UserInformations defaults rather than values from an earlier read.
            var value = new UserInformations();
			// try to read xml file
		    if (!reader.IsEmptyElement)
		    {
		        var element = reader.Name;
		        // The loop ends at the end tag named like the wrapping element or at end of input.
		        // Every branch moves the reader forward, through Read or the helper call, and the
		        // loop depends on that to make progress.
		        while (!reader.EOF && (reader.Name != element || reader.NodeType != XmlNodeType.EndElement))
		        {
		            if (reader.NodeType == XmlNodeType.Element)
		            {
		                switch (reader.Name)
		                {
		                    case "LastName":
                                value.LastName = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "FirstName":
                                value.FirstName = ReadWriteXmlHelper.ReadString(reader);
			                    break;
                            case "PhoneNumber":
                                value.PhoneNumber = ReadWriteXmlHelper.ReadString(reader);
			                    break;
                            case "CellNumber":
                                value.CellNumber = ReadWriteXmlHelper.ReadString(reader);
			                    break;
                            case "Email":
                                value.Email = ReadWriteXmlHelper.ReadString(reader);
			                    break;
                            case "Street":
                                value.Street = ReadWriteXmlHelper.ReadString(reader);
			                    break;
                            case "City":
                                value.City = ReadWriteXmlHelper.ReadString(reader);
			                    break;
                            case "ZipCode":
                                value.ZipCode = ReadWriteXmlHelper.ReadString(reader);
			                    break;
                            case "State":
                                value.State = ReadWriteXmlHelper.ReadString(reader);
			                    break;
                            case "Country":
                                value.Country = ReadWriteXmlHelper.ReadString(reader);
			                    break;
                            // Unknown elements are stepped over one node at a time, so their
                            // children are visited too, and a nested element with a known name
                            // such as LastName would be read as that field.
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
		        // For an empty element such as <UserInformations/>, a single Read steps past it
		        // and Value becomes an object with only default fields.
		        reader.Read();
		    }

		    Value = value;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteString(writer, "LastName", Value.LastName);
                ReadWriteXmlHelper.WriteString(writer, "FirstName", Value.FirstName);
                ReadWriteXmlHelper.WriteString(writer, "PhoneNumber", Value.PhoneNumber);
                ReadWriteXmlHelper.WriteString(writer, "CellNumber", Value.CellNumber);
                ReadWriteXmlHelper.WriteString(writer, "Email", Value.Email);
                ReadWriteXmlHelper.WriteString(writer, "Street", Value.Street);
                ReadWriteXmlHelper.WriteString(writer, "City", Value.City);
                ReadWriteXmlHelper.WriteString(writer, "ZipCode", Value.ZipCode);
                ReadWriteXmlHelper.WriteString(writer, "State", Value.State);
                ReadWriteXmlHelper.WriteString(writer, "Country", Value.Country);
            }
        }
    }
}
