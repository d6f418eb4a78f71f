/*
 * Reads and writes a DeviceObject as XML. Each child element goes to the shared device reader in
 * MotherClassAdapterServices, and the whole Value goes to the shared device writer.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class DeviceObjectAdapter : SerializerAdapterBase<DeviceObject>
    {
        public DeviceObjectAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            // Unlike the CPU adapter, this creates a new DeviceObject even when IsQuickLoad is
            // set. The flag is only passed on to the shared reader.
            var device = new DeviceObject();

            if (!reader.IsEmptyElement)
            {
                string initialName = reader.Name;

                // Ends on the end tag named like the starting element, or at EOF, with the reader
                // left on that end tag. The shared reader must advance past each element it gets,
                // or the loop repeats on it.
                while (!(reader.Name == initialName && reader.NodeType == XmlNodeType.EndElement) && !reader.EOF)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        MotherClassAdapterServices.DeviceObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, device, IsQuickLoad);
                    }
                    else
                    {
                        reader.Read();
                    }
                }
            }
            else
            {
                // A self-closing element has no children, so one Read moves past it and an empty
                // DeviceObject is stored.
                reader.Read();
            }
            Value = device;
        }

        public override void WriteXml(XmlWriter writer)
        {
            MotherClassAdapterServices.DeviceObjectXmlWriter(writer, SerializerProvider, CurrentVersion, IsMetadata, Value);
        }
    }
}
