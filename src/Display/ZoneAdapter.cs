/*
 * Serialises a Zone: an integer ZoneId, four nested objects (Attributes as an AttributeList,
 * ObjectZone, DisplayMode and ListValue) and a collection of ObjectInfo items. The nested objects
 * and the collection are delegated to ReadWriteXmlHelper along with the serializer provider,
 * version and metadata flag. ReadXml fills a new Zone and sets Value when the wrapper closes.
 * WriteXml writes the six children in order when Value is not null.
 */
using System;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using System.Xml;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    internal class ZoneAdapter : SerializerAdapterBase<Zone>
    {
        public ZoneAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var val = new Zone();
            if (!reader.IsEmptyElement)
            {
                string wrapperElement = reader.Name;
                while (!(reader.Name == wrapperElement && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "ZoneId":
                                val.ZoneId = ReadWriteXmlHelper.ReadInteger(reader);
                                break;
                            case "Attributes":
                                // Attributes is read as an AttributeList; a result of another type
                                // becomes null through the as cast.
                                val.Attributes = ReadWriteXmlHelper.ReadObject(
                                    reader, SerializerProvider, CurrentVersion, IsMetadata,
                                    val.Attributes, typeof(AttributeList)) as AttributeList;
                                break;
                            case "ObjectZone":
                                val.ObjectZone = ReadWriteXmlHelper.ReadObject(
                                    reader, SerializerProvider, CurrentVersion, IsMetadata,
                                    val.ObjectZone, typeof(ObjectZone)) as ObjectZone;
                                break;
                            case "DisplayMode":
                                val.DisplayMode = ReadWriteXmlHelper.ReadObject(
                                    reader, SerializerProvider, CurrentVersion, IsMetadata,
                                    val.DisplayMode, typeof(DisplayMode)) as DisplayMode;
                                break;
                            case "ListValue":
                                val.ListValue = ReadWriteXmlHelper.ReadObject(
                                    reader, SerializerProvider, CurrentVersion, IsMetadata,
                                    val.ListValue, typeof(ListValue)) as ListValue;
                                break;
                            // The XML element is ObjectsInfos while the property is ObjectsInfo.
                            // ReadXml and WriteXml both use this spelling, so rename them
                            // together.
                            case "ObjectsInfos":
                                // Items are added to the existing val.ObjectsInfo collection
                                // rather than a new collection being assigned.
                                ReadWriteXmlHelper.ReadObjectCollection<ObjectInfo>(reader, SerializerProvider, CurrentVersion, IsMetadata, val.ObjectsInfo, typeof(ObjectInfo));
                                break;
                            default:
                                // Skipping one node means the children of an unknown element are
                                // examined next, one by one.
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

            // A self-closing Zone element still produces a new Zone with default members.
            Value = val;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // This write order is fixed; ReadXml does not depend on it because it matches
                // children by name.
                ReadWriteXmlHelper.WriteInteger(writer, "ZoneId", Value.ZoneId);
                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Attributes", Value.Attributes);
                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "ObjectZone", Value.ObjectZone);
                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "DisplayMode", Value.DisplayMode);
                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "ListValue", Value.ListValue);
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "ObjectsInfos", Value.ObjectsInfo);

            }
        }
    }
}
