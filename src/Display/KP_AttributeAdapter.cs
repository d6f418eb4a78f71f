/*
 * Serializes a KP_Attribute, which pairs a nested IDataObject with a KP_AttributeTypeEnum value.
 * The nested object is read and written through ReadWriteXmlHelper with the adapter's
 * SerializerProvider, CurrentVersion and IsMetadata, so the provider determines how its type is
 * handled. The enum goes through the plain enum helpers.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    /// <summary>
    /// Xml serialization/deserialization adapter for KP_Attribute
    /// </summary>
    internal class KP_AttributeAdapter : SerializerAdapterBase<KP_Attribute>
    {
        public KP_AttributeAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }

        public override void ReadXml(XmlReader reader)
        {
            KP_Attribute tmpObj = new KP_Attribute();
            if (!reader.IsEmptyElement)
            {
                String name = reader.Name;
                while (reader.Name != name || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "DataObject":
                            // The existing DataObject and the IDataObject type are passed to the
                            // helper, and the as cast yields null if the returned object is not an
                            // IDataObject.
                            tmpObj.DataObject = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, tmpObj.DataObject, typeof(IDataObject)) as IDataObject;
                            break;
                            case "Type":
                            // KP_AttributeTypeEnum.DataObject is handed to ReadEnum as the
                            // fallback.
                            tmpObj.Type = ReadWriteXmlHelper.ReadEnum<KP_AttributeTypeEnum>(reader, KP_AttributeTypeEnum.DataObject);
                            break;
                            default:
                            reader.Read();
                            continue;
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
            // The base Value is set even when the wrapper was empty, so a read never leaves Value
            // unassigned.
            Value = tmpObj;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // The nested object is written first and the Type enum second; reading does not
                // depend on this order because it dispatches by element name.
                ReadWriteXmlHelper.WriteIDataObject(writer, SerializerProvider, CurrentVersion, IsMetadata, @"DataObject", Value.DataObject);
                ReadWriteXmlHelper.WriteEnum(writer, @"Type", Value.Type);
            }
        }
    }
}
