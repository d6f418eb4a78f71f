/*
 * Converts a CpuDeviceObject to and from XML. It handles the integer layout fields and four
 * NetworkObject collections itself and passes every other element to the shared controller reader
 * and writer in MotherClassAdapterServices. Reading has two modes: a quick load fills the object
 * already held in Value, clearing each collection before refilling it through the custom
 * collection reader, while a normal load builds a new object. Writing likewise chooses between a
 * custom and a plain collection writer, depending on IsQuickSave. The element names written match
 * the names ReadXml switches on, so these fields read back into the same places.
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
    internal class CpuDeviceObjectAdapter : SerializerAdapterBase<CpuDeviceObject>
    {
        public CpuDeviceObjectAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            // In a quick load the existing Value is updated in place. Fields whose elements are
            // absent keep their current values instead of falling back to a new object's defaults.
            var cpu = (IsQuickLoad) ? Value : new CpuDeviceObject();
            if (!reader.IsEmptyElement)
            {
                string initialName = reader.Name;

                // Stops on the end tag named like the starting element, or at EOF, and leaves the
                // reader on that end tag. Each branch, including the delegated default, must
                // advance the reader for the loop to end.
                while (!(reader.Name == initialName && reader.NodeType == XmlNodeType.EndElement) && !reader.EOF)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "MaxCartridge":
                                // The eight integer fields are set only when their element
                                // appears. They can arrive in any order, because the switch
                                // matches on name.
                                cpu.MaxCartridge = ReadWriteXmlHelper.ReadInteger(reader);
                                break;
                            case "C1TranslationX":
                                cpu.C1TranslationX = ReadWriteXmlHelper.ReadInteger(reader);
                                break;
                            case "C1TranslationY":
                                cpu.C1TranslationY = ReadWriteXmlHelper.ReadInteger(reader);
                                break;
                            case "C2TranslationX":
                                cpu.C2TranslationX = ReadWriteXmlHelper.ReadInteger(reader);
                                break;
                            case "C2TranslationY":
                                cpu.C2TranslationY = ReadWriteXmlHelper.ReadInteger(reader);
                                break;
                            case "C1SizeX":
                                cpu.C1SizeX = ReadWriteXmlHelper.ReadInteger(reader);
                                break;
                            case "C1SizeY":
                                cpu.C1SizeY = ReadWriteXmlHelper.ReadInteger(reader);
                                break;
                            case "C2SizeX":
                                cpu.C2SizeX = ReadWriteXmlHelper.ReadInteger(reader);
                                break;
                            case "C2SizeY":
                                cpu.C2SizeY = ReadWriteXmlHelper.ReadInteger(reader);
                                break;
                            case "InputAssemblys":
                                if (IsQuickLoad)
                                {
                                    // Clearing first matters in a quick load. The object is
                                    // reused, so without it the entries read here would be added
                                    // after the old ones and duplicate them. The same holds for
                                    // the other three collections.
                                    cpu.InputAssemblys.Clear();
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(reader, SerializerProvider, CurrentVersion, IsMetadata, cpu.InputAssemblys, typeof(NetworkObject));
                                }
                                else
                                {
                                    // A normal load starts from a new CpuDeviceObject, so the
                                    // collection is filled without clearing.
                                    ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, cpu.InputAssemblys, typeof(NetworkObject));
                                }
                                break;
                            case "OutputAssemblys":
                                if (IsQuickLoad)
                                {
                                    cpu.OutputAssemblys.Clear();
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(reader, SerializerProvider, CurrentVersion, IsMetadata, cpu.OutputAssemblys, typeof(NetworkObject));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, cpu.OutputAssemblys, typeof(NetworkObject));
                                }
                                break;
                            case "InputRegisters":
                                if (IsQuickLoad)
                                {
                                    cpu.InputRegisters.Clear();
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(reader, SerializerProvider, CurrentVersion, IsMetadata, cpu.InputRegisters, typeof(NetworkObject));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, cpu.InputRegisters, typeof(NetworkObject));
                                }
                                break;
                            case "HoldingRegisters":
                                if (IsQuickLoad)
                                {
                                    cpu.HoldingRegisters.Clear();
                                    ReadWriteXmlHelper.ReadObjectCollectionCustom(reader, SerializerProvider, CurrentVersion, IsMetadata, cpu.HoldingRegisters, typeof(NetworkObject));
                                }
                                else
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, cpu.HoldingRegisters, typeof(NetworkObject));
                                }
                                break;
                            default:
                                // Any element not named above goes to the shared controller
                                // reader. That reader also gets IsQuickLoad, so it knows the
                                // object may be a reused one.
                                MotherClassAdapterServices.ControllerBaseObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, cpu, IsQuickLoad);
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
                // A self-closing element carries no data, so one Read steps past it and cpu is
                // stored unchanged.
                reader.Read();
            }
            Value = cpu;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // With a null Value nothing at all is written, not even the controller-level elements.
            if (Value != null)
            {
                // Controller-level elements are written first, then the CPU-specific ones. The
                // switch in ReadXml matches by name, so the relative order of the CPU-specific
                // elements does not matter to it.
                MotherClassAdapterServices.ControllerBaseObjectXmlWriter(writer, SerializerProvider, CurrentVersion, IsMetadata, Value);

                // These integer fields are always written, even when zero, so each one is present
                // on the next read.
                ReadWriteXmlHelper.WriteInteger(writer, "MaxCartridge", Value.MaxCartridge);

                ReadWriteXmlHelper.WriteInteger(writer, "C1TranslationX", Value.C1TranslationX);
                ReadWriteXmlHelper.WriteInteger(writer, "C1TranslationY", Value.C1TranslationY);
                ReadWriteXmlHelper.WriteInteger(writer, "C2TranslationX", Value.C2TranslationX);
                ReadWriteXmlHelper.WriteInteger(writer, "C2TranslationY", Value.C2TranslationY);
                ReadWriteXmlHelper.WriteInteger(writer, "C1SizeX", Value.C1SizeX);
                ReadWriteXmlHelper.WriteInteger(writer, "C1SizeY", Value.C1SizeY);
                ReadWriteXmlHelper.WriteInteger(writer, "C2SizeX", Value.C2SizeX);
                ReadWriteXmlHelper.WriteInteger(writer, "C2SizeY", Value.C2SizeY);

                // A quick save uses the custom collection writer, which receives the matching
                // collection from ValueBase alongside each current collection. Otherwise the plain
                // writer gets only the current collection.
                if (IsQuickSave)
                {
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(writer, SerializerProvider, CurrentVersion, IsMetadata, "InputAssemblys", Value.InputAssemblys, ValueBase.InputAssemblys);
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(writer, SerializerProvider, CurrentVersion, IsMetadata, "OutputAssemblys", Value.OutputAssemblys, ValueBase.OutputAssemblys);
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(writer, SerializerProvider, CurrentVersion, IsMetadata, "InputRegisters", Value.InputRegisters, ValueBase.InputRegisters);
                    ReadWriteXmlHelper.WriteObjectCollectionCustom(writer, SerializerProvider, CurrentVersion, IsMetadata, "HoldingRegisters", Value.HoldingRegisters, ValueBase.HoldingRegisters);
                }
                else
                {
                    // These element names must stay equal to the switch cases in ReadXml,
                    // InputAssemblys for example; an element written under another name would not
                    // be read back into its collection.
                    ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "InputAssemblys", Value.InputAssemblys);
                    ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "OutputAssemblys", Value.OutputAssemblys);
                    ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "InputRegisters", Value.InputRegisters);
                    ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "HoldingRegisters", Value.HoldingRegisters);
                }
            }
        }
    }
}
