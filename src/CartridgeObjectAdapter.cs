/*
 * Reads and writes a CartridgeObject by handing every child element to the shared
 * controller-object routines in MotherClassAdapterServices, so this adapter holds no element names
 * of its own. On read, IsQuickLoad decides whether the fields go into the instance already held in
 * Value or into a new one, and the result is stored in Value once the wrapper element is done. On
 * write, Value is passed straight to the shared writer.
 */
using System;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;
using System.Xml;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class CartridgeObjectAdapter : SerializerAdapterBase<CartridgeObject>
    {
        public CartridgeObjectAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
         : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            // With quick load, the Value already held is filled in place instead of being replaced
            // by a new object.
            var val = IsQuickLoad ? Value : new CartridgeObject();
            if (!reader.IsEmptyElement)
            {
                string wrapperElement = reader.Name;
                while (!reader.EOF && !(reader.Name == wrapperElement && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            default:
                                MotherClassAdapterServices.ControllerBaseObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, val, IsQuickLoad);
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
            Value = val;
        }

        public override void WriteXml(XmlWriter writer)
        {
            MotherClassAdapterServices.ControllerBaseObjectXmlWriter(writer, SerializerProvider, CurrentVersion, IsMetadata, Value);
        }
    }
}
