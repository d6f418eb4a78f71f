/*
 * Serialises a ControllerBaseObject through the same shared reader and writer as the cartridge
 * adapter, except that the read loop calls the shared reader directly with no switch. ReadXml
 * walks the children of the current element, leaves the reader on its end tag, and then stores the
 * object in Value.
 */
using System;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;
using System.Xml;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class ControllerBaseObjectAdapter : SerializerAdapterBase<ControllerBaseObject>
    {
        public ControllerBaseObjectAdapter(ITypeSerializerProvider provider,
            IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            // Quick load reuses the object in Value, so the shared reader updates it rather than a
            // fresh instance.
            var val = IsQuickLoad ? Value : new ControllerBaseObject();
            if (!reader.IsEmptyElement)
            {
                string wrapperElement = reader.Name;
                while (!reader.EOF && !(reader.Name == wrapperElement && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        MotherClassAdapterServices.ControllerBaseObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, val, IsQuickLoad);
                    }
                    else
                    {
                        reader.Read();
                    }
                }
            }
            else
            {
                // A self-closing element has no children, and reading past it still yields the
                // default object.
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
