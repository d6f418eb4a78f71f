/*
 * Converts a KP_Object to and from XML. The object holds an integer Id, three IDataObject flags
 * for selectable, visible and editable, and two collections of KP_Attribute and KP_Action items.
 * The Id is read directly, the flags through ReadWriteXmlHelper.ReadObject, and the collections
 * through ReadObjectCollection, each with the item type passed as the last argument. WriteXml
 * writes the same element names in the order the switch lists them, and ReadXml leaves the
 * finished object in Value.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    internal class KP_ObjectAdapter : SerializerAdapterBase<KP_Object>
    {
        public KP_ObjectAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            KP_Object kp_Object = new KP_Object();

            if (!reader.IsEmptyElement)
            {
                var startElementName = reader.Name;
                // Stops on the end tag matching the starting element's name, without reading past
                // it.
                while (reader.Name != startElementName || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Id":
                                // The Id is read as an integer with 0 as the default value passed
                                // to the helper.
                                kp_Object.Id = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "IsSelectable":
                                // The three flags are IDataObject values rather than plain
                                // booleans. Each is read as a nested object and cast back, which
                                // leaves it null when the result is not an IDataObject.
                                kp_Object.IsSelectable = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, kp_Object.IsSelectable, typeof(IDataObject)) as IDataObject;
                                break;
                            case "IsVisible":
                                kp_Object.IsVisible = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, kp_Object.IsVisible, typeof(IDataObject)) as IDataObject;
                                break;
                            case "IsEditable":
                                kp_Object.IsEditable = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, kp_Object.IsEditable, typeof(IDataObject)) as IDataObject;
                                break;
                            case "Attributes":
                                // The collection the new KP_Object already holds is passed in and
                                // nothing is assigned back, so the items end up in that instance.
                                // This relies on the KP_Object constructor having created the
                                // Attributes and Actions collections.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, kp_Object.Attributes, typeof(KP_Attribute));
                                break;
                            case "Actions":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, kp_Object.Actions, typeof(KP_Action));
                                break;
                            default:
                                // Unknown nodes advance the reader by one node, so their children
                                // are still matched by name.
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
                // A self-closing element is passed over, leaving an object with an Id of its
                // constructor default and whatever collections the constructor made.
                reader.Read();
            }
            Value = kp_Object;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Id is written first as a plain integer element; ReadXml accepts it in any
                // position.
                ReadWriteXmlHelper.WriteInteger(writer, "Id", Value.Id);
                // The flags go through WriteIDataObject, matching the interface type ReadXml uses
                // for them.
                ReadWriteXmlHelper.WriteIDataObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "IsSelectable", Value.IsSelectable);
                ReadWriteXmlHelper.WriteIDataObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "IsVisible", Value.IsVisible);
                ReadWriteXmlHelper.WriteIDataObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "IsEditable", Value.IsEditable);
                // The collection element names match the read cases, so Attributes and Actions
                // round-trip through the same switch.
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Attributes", Value.Attributes);
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Actions", Value.Actions);
            }
        }
    }
}
