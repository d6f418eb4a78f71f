/*
 * Reads and writes a PLC configuration as XML: the CPU, the extension-module collection, two
 * cartridge slots and the serial line settings. Each part is delegated to ReadWriteXmlHelper,
 * along with the adapter's serializer provider, version and metadata flag. ReadXml scans the child
 * elements of the current element by name until its matching end tag and fills a PlcEntity, which
 * is either a fresh one or, in quick-load mode, the one already held in Value. WriteXml emits the
 * same element names in a fixed order and adds the IO scanner block only for newer catalog
 * versions.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class PlcEntityAdapter : SerializerAdapterBase<PlcEntity>
    {
        #region Constructor

        public PlcEntityAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region Methods

        public override void ReadXml(XmlReader reader)
        {
            // In quick-load mode the existing Value is updated in place and its current children
            // are passed to ReadObjectCustom, so Value must already be set; otherwise a new
            // PlcEntity receives the parsed data.
            PlcEntity value = IsQuickLoad ? Value : new PlcEntity();

            if (!reader.IsEmptyElement)
            {
                // The start element's name marks where this object ends; the loop below stops on
                // the end tag carrying this name and leaves the reader positioned on it for the
                // caller.
                string currentName = reader.Name;

                while (!reader.EOF && (reader.Name != currentName || reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Cpu":
                                // Each case hands the reader to a helper that consumes the child
                                // element, passing the current property value along; the cast with
                                // as yields null if the helper returns an object of another type.
                                value.Cpu = IsQuickLoad ? ReadWriteXmlHelper.ReadObjectCustom(reader, SerializerProvider, CurrentVersion, IsMetadata, value.Cpu, typeof(CpuDeviceObject)) as CpuDeviceObject :
                                                          ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, value.Cpu, typeof(CpuDeviceObject)) as CpuDeviceObject;
                                break;

                            case "Extensions":
                                // The collection is filled in place rather than assigned, so
                                // value.Extensions must be non-null when this element is met.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, value.Extensions, typeof(ModuleExtensionObject));
                                break;

                            case "Cartridge1":
                                value.Cartridge1 = IsQuickLoad ? ReadWriteXmlHelper.ReadObjectCustom(reader, SerializerProvider, CurrentVersion, IsMetadata, value.Cartridge1, typeof(CartridgeObject)) as CartridgeObject :
                                                                 ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, value.Cartridge1, typeof(CartridgeObject)) as CartridgeObject;
                                break;

                            case "Cartridge2":
                                value.Cartridge2 = IsQuickLoad ? ReadWriteXmlHelper.ReadObjectCustom(reader, SerializerProvider, CurrentVersion, IsMetadata, value.Cartridge2, typeof(CartridgeObject)) as CartridgeObject :
                                                                 ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, value.Cartridge2, typeof(CartridgeObject)) as CartridgeObject;
                                break;

                            case "SerialLineConfiguration":
                                value.SerialLineConfiguration = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, value.SerialLineConfiguration, typeof(SerialLineEntity)) as SerialLineEntity;
                                break;

                            case "SerialLineModbusConfiguration":
                                // The Modbus, ASCII, display and IO scanner blocks are stored on
                                // SerialLineConfiguration, so that object must already exist, from
                                // the constructor or from an earlier SerialLineConfiguration
                                // element; otherwise these cases throw a NullReferenceException.
                                value.SerialLineConfiguration.ModbusEntity = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, value.SerialLineConfiguration.ModbusEntity, typeof(SerialLineModbusEntity)) as SerialLineModbusEntity;
                                break;

                            case "SerialLineAsciiConfiguration":
                                value.SerialLineConfiguration.AsciiEntity = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, value.SerialLineConfiguration.AsciiEntity, typeof(SerialLineAsciiEntity)) as SerialLineAsciiEntity;
                                break;

                            case "SerialLineDisplayConfiguration":
                                value.SerialLineConfiguration.DisplayEntity = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, value.SerialLineConfiguration.DisplayEntity, typeof(SerialLineDisplayEntity)) as SerialLineDisplayEntity;
                                break;

                            case "SerialLineIoScannerConfiguration":
                                value.SerialLineConfiguration.IoScannerEntity = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, value.SerialLineConfiguration.IoScannerEntity, typeof(SerialLineIoScannerEntity)) as SerialLineIoScannerEntity;
                                break;

                            default:
                                // An unrecognised element is not skipped as a whole: Read advances
                                // one node, so the loop goes on to visit that element's children
                                // and applies the same name matching to them.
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
                // An empty element has no children and no end tag; stepping past it leaves the
                // entity with its constructor defaults, or with its existing state in quick-load
                // mode.
                reader.Read();
            }

            Value = value;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // A null Value writes nothing, leaving the enclosing element empty, which ReadXml
            // turns back into a default entity when not quick-loading.
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Cpu", Value.Cpu);
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Extensions", Value.Extensions);
                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Cartridge1", Value.Cartridge1);
                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Cartridge2", Value.Cartridge2);
                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "SerialLineConfiguration", Value.SerialLineConfiguration);

                // The IO scanner block is written as a sibling element only when the current
                // version is at least the catalog version mapped from v2_5_0. The Modbus, ASCII
                // and display sub-blocks accepted by ReadXml are not written by this method.
                if (CurrentVersion >= ManagementLevelService.GetCatalogVersionFromMntLevel(ManagementLevel.v2_5_0))
                {
                    ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, 
                                                   "SerialLineIoScannerConfiguration", Value.SerialLineConfiguration.IoScannerEntity);
                }
            }
        }

        #endregion
    }
}
