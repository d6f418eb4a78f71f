/*
 * Converts the PLC project model to and from XML, with one static reader and one static writer for
 * each model type, and leaves element-level encoding to ReadWriteXmlHelper. Each reader is called
 * with the XmlReader on one child element and switches on that element's name. It consumes the
 * names it knows and hands any other name to the reader of the base type, until a base reader with
 * no match advances the reader by one node. Each writer does the same in reverse: it calls its
 * base type's writer first, then writes its own elements, and writes nothing for a null object.
 * Version values obtained from IManagementLevelService decide which elements are written or read,
 * and a missing address can be rebuilt from an object's index.
 */
using System;
using System.Linq;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.CopyPaste;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Com;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.Program;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Entities;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Entities.Metadatas;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.UserDefineFunctionBlock;


namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    /// <summary>
    /// Holds only static methods and no fields, so the reader and writer pairs share no state.
    /// Their only ordering rules come from the order of elements in the XML and from the version
    /// comparisons.
    /// </summary>
    internal class MotherClassAdapterServices
    {
        #region Common

        /// <summary>
        /// Utilitaire pour la mcanisme de l'adressage physique
        /// </summary>
        /// <returns>Adresse</returns>
        private static string CreateAddressFromIndex(BasePlcObject basePlcObject, int index)
        {
            // The branches below compare the exact runtime type with ==, so a subclass of a listed
            // type does not match its parent's branch. Such a subclass reaches the exception at
            // the end unless it implements IFunctionBlock.
            Type basePlcObjectType = basePlcObject.GetType();
            // IFunctionBlock is tested with 'is' before any exact-type branch, so every such block
            // is built from its own AddressId rather than a fixed prefix. For index 2 the result
            // is '%', then the block's AddressId, then '2'.
            if (basePlcObject is IFunctionBlock)
            {
                return string.Format("%{0}{1}", ((IFunctionBlock)basePlcObject).AddressId, index);
            }
            if (basePlcObjectType == typeof(Counter))
            {
                // Each branch from here on appends the index to a fixed prefix with no padding or
                // separator. For example, a Counter with index 5 gives '%C5', and a Drum with
                // index 12 gives '%DR12'.
                return "%C" + index;
            }
            if (basePlcObjectType == typeof(Drum))
            {
                return "%DR" + index;
            }
            if (basePlcObjectType == typeof(FastCounter))
            {
                return "%FC" + index;
            }
            if (basePlcObjectType == typeof(HighSpeedCounter))
            {
                return "%HSC" + index;
            }
            if (basePlcObjectType == typeof(Pid))
            {
                // This branch differs from the others: it has no '%' and puts a space between
                // prefix and index, so index 3 gives 'PID 3'.
                return "PID" + " " + index;
            }
            if (basePlcObjectType == typeof(Register))
            {
                return "%R" + index;
            }
            if (basePlcObjectType == typeof(ScheduleBlock))
            {
                return "%SCH" + index;
            }
            if (basePlcObjectType == typeof(ShiftBitRegister))
            {
                return "%SBR" + index;
            }
            if (basePlcObjectType == typeof(StepCounter))
            {
                return "%SC" + index;
            }
            if (basePlcObjectType == typeof(TimerTM))
            {
                return "%TM" + index;
            }
            if (basePlcObjectType == typeof(MessageBlock))
            {
                return "%MSG" + index;
            }
            if (basePlcObjectType == typeof (MotionTaskTable))
            {
                // This prefix comes from PlcObjectNameConstants rather than a literal, as do the
                // GrafcetStep and SystemWord prefixes further down, so its text is set where that
                // constant is defined.
                return PlcObjectNameConstants.MotionTaskTableNameConstant + index;
            }
            if (basePlcObjectType == typeof(ConstantDoubleWord))
            {
                return "%KD" + index;
            }
            if (basePlcObjectType == typeof(ConstantFloat))
            {
                return "%KF" + index;
            }
            if (basePlcObjectType == typeof(ConstantWord))
            {
                return "%KW" + index;
            }
            if (basePlcObjectType == typeof(GrafcetStep))
            {
                // BasePlcObjectXmlReader passes Index + 1 for Grafcet steps, so a step stored with
                // index 0 is addressed as this constant followed by 1.
                return JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.PlcObjectNameConstants.GrafcetStepNameConstant + index;
            }
            if (basePlcObjectType == typeof(MemoryBit))
            {
                return "%M" + index;
            }
            if (basePlcObjectType == typeof(MemoryDoubleWord))
            {
                return "%MD" + index;
            }
            if (basePlcObjectType == typeof(MemoryFloat))
            {
                return "%MF" + index;
            }
            if (basePlcObjectType == typeof(MemoryWord))
            {
                return "%MW" + index;
            }
            if (basePlcObjectType == typeof(SystemWord))
            {
                return JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.PlcObjectNameConstants.SystemWordNameConstant + index;
            }
            if(basePlcObjectType ==typeof(NetworkObject))
            {
                // NetworkObject uses the same '%MW' prefix as MemoryWord, so a network object and
                // a memory word with equal indexes get identical address text.
                return "%MW" + index;
            }
            if (basePlcObjectType == typeof(RegisterIoScanner))
            {
                return "%IWN" + index;
            }
            if (basePlcObjectType == typeof(DigitalIoScanner))
            {
                return "%IN" + index;
            }
            if (basePlcObjectType == typeof(RegisterIoScannerStatus))
            {
                return "%IWNS" + index;
            }
            // The type name is fully qualified because Drive is also the last segment of an
            // imported namespace, and a short name could clash with it.
            if (basePlcObjectType == typeof(JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive.Drive))
            {
                return "%DRV" + index;
            }            
            // Any BasePlcObject type without a branch ends here. As a result,
            // BasePlcObjectXmlReader throws NotImplementedException while reading an Index element
            // for such an object if its Address is still empty and its type is not one of the
            // exempted ones.
            throw new NotImplementedException("The type " + basePlcObjectType.FullName + " is not implemented in the conversion !");
        }

        #endregion Common

        #region ControllerBaseObject

        /// <summary>
        /// Mthode de lecture de l'objet ControllerBaseObject.
        /// </summary>
        public static void ControllerBaseObjectXmlReader(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, ControllerBaseObject controllerBaseObject, bool isQuickLoad)
        {
            // Handles the controller-specific elements and passes every other name to
            // DeviceObjectXmlReader, so a controller is read as a device plus its Ethernet and
            // additional serial-line settings.
            switch (reader.Name)
            {
                case "EthernetConfiguration":
                    // ReadObject receives the current value and the expected type, and its result
                    // is cast with 'as'. An object of any other type is therefore stored as null
                    // instead of causing a cast exception.
                    controllerBaseObject.EthernetConfiguration = ReadWriteXmlHelper.ReadObject(reader, provider, version, isMetadata, controllerBaseObject.EthernetConfiguration, typeof(EthernetEntity)) as EthernetEntity;
                    break;
                case "AdditionalSerialLineConfiguration":
                    controllerBaseObject.AdditionalSerialLineConfiguration = ReadWriteXmlHelper.ReadObject(reader, provider, version, isMetadata, controllerBaseObject.AdditionalSerialLineConfiguration, typeof(SerialLineEntity)) as SerialLineEntity;
                    break;
                case "AdditionalSerialLineModbusConfiguration":
                    // The Modbus, ASCII, display and IO-scanner entities are assigned onto
                    // AdditionalSerialLineConfiguration. That property must already be non-null
                    // when these four elements arrive, which holds when its own element comes
                    // earlier, as the writer arranges.
                    controllerBaseObject.AdditionalSerialLineConfiguration.ModbusEntity = ReadWriteXmlHelper.ReadObject(reader, provider, version, isMetadata, controllerBaseObject.AdditionalSerialLineConfiguration.ModbusEntity, typeof(SerialLineModbusEntity)) as SerialLineModbusEntity;
                    break;
                case "AdditionalSerialLineAsciiConfiguration":
                    controllerBaseObject.AdditionalSerialLineConfiguration.AsciiEntity = ReadWriteXmlHelper.ReadObject(reader, provider, version, isMetadata, controllerBaseObject.AdditionalSerialLineConfiguration.AsciiEntity, typeof(SerialLineAsciiEntity)) as SerialLineAsciiEntity;
                    break;
                case "AdditionalSerialLineDisplayConfiguration":
                    controllerBaseObject.AdditionalSerialLineConfiguration.DisplayEntity = ReadWriteXmlHelper.ReadObject(reader, provider, version, isMetadata, controllerBaseObject.AdditionalSerialLineConfiguration.DisplayEntity, typeof(SerialLineDisplayEntity)) as SerialLineDisplayEntity;
                    break;
                case "AdditionalSerialLineIoScannerConfiguration":
                    controllerBaseObject.AdditionalSerialLineConfiguration.IoScannerEntity = ReadWriteXmlHelper.ReadObject(reader, provider, version, isMetadata, controllerBaseObject.AdditionalSerialLineConfiguration.IoScannerEntity, typeof(SerialLineIoScannerEntity)) as SerialLineIoScannerEntity;
                    break;
                default:
                    // Names that are not controller-specific reach the device reader, which also
                    // takes care of names it does not recognize.
                    DeviceObjectXmlReader(reader, provider, version, isMetadata, controllerBaseObject, isQuickLoad);
                    break;
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet ControllerBaseObject.
        /// </summary>
        public static void ControllerBaseObjectXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, Version version, bool isMetadata, ControllerBaseObject controllerBaseObject)
        {
            // For a null controller nothing is written, not even the inherited device elements.
            if (controllerBaseObject != null)
            {
                // The device elements come first and the controller elements follow. This matches
                // the reader, where the controller switch falls back to the device switch.
                DeviceObjectXmlWriter(writer, provider, version, isMetadata, controllerBaseObject);

                ReadWriteXmlHelper.WriteObject(writer, provider, version, isMetadata, "EthernetConfiguration", controllerBaseObject.EthernetConfiguration);
                // When there is no additional serial line, none of the five serial-line elements
                // is written. Reading such output leaves AdditionalSerialLineConfiguration and its
                // four parts as they were before the read.
                if (controllerBaseObject.AdditionalSerialLineConfiguration != null)
                {
                    // The parent is written before its four parts because the reader assigns each
                    // part onto the object created from this element.
                    ReadWriteXmlHelper.WriteObject(writer, provider, version, isMetadata, "AdditionalSerialLineConfiguration", controllerBaseObject.AdditionalSerialLineConfiguration);
                    ReadWriteXmlHelper.WriteObject(writer, provider, version, isMetadata, "AdditionalSerialLineModbusConfiguration", controllerBaseObject.AdditionalSerialLineConfiguration.ModbusEntity);
                    ReadWriteXmlHelper.WriteObject(writer, provider, version, isMetadata, "AdditionalSerialLineAsciiConfiguration", controllerBaseObject.AdditionalSerialLineConfiguration.AsciiEntity);
                    ReadWriteXmlHelper.WriteObject(writer, provider, version, isMetadata, "AdditionalSerialLineDisplayConfiguration", controllerBaseObject.AdditionalSerialLineConfiguration.DisplayEntity);
                    ReadWriteXmlHelper.WriteObject(writer, provider, version, isMetadata, "AdditionalSerialLineIoScannerConfiguration", controllerBaseObject.AdditionalSerialLineConfiguration.IoScannerEntity);
                }
            }
        }

        #endregion ControllerBaseObject

        #region DeviceObject

        /// <summary>
        /// Mthode de lecture de l'objet DeviceObject.
        /// </summary>
        public static void DeviceObjectXmlReader(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, DeviceObject deviceObject, bool isQuickLoad)
        {
            // Fills a DeviceObject one element at a time. Integer fields pass 0 and IsExpander
            // passes false as the helper's default argument. An element that does not appear in
            // the XML leaves its property unchanged.
            switch (reader.Name)
            {
                case "Index":
                    deviceObject.Index = ReadWriteXmlHelper.ReadInteger(reader, 0);
                    break;
                case "InputNb":
                    deviceObject.InputNb = ReadWriteXmlHelper.ReadInteger(reader, 0);
                    break;
                case "OutputNb":
                    deviceObject.OutputNb = ReadWriteXmlHelper.ReadInteger(reader, 0);
                    break;
                case "Kind":
                    deviceObject.Kind = ReadWriteXmlHelper.ReadInteger(reader, 0);
                    break;
                case "Reference":
                    deviceObject.Reference = ReadWriteXmlHelper.ReadString(reader);
                    break;
                case "Name":
                    deviceObject.Name = ReadWriteXmlHelper.ReadString(reader);
                    break;
                // For CPUs and expanders the writer puts the capacity under this element name, but
                // the value is always read back into Consumption5V. The 24 V element behaves the
                // same way.
                case "Consumption5V":
                    deviceObject.Consumption5V = ReadWriteXmlHelper.ReadInteger(reader, 0);
                    break;
                case "Consumption24V":
                    deviceObject.Consumption24V = ReadWriteXmlHelper.ReadInteger(reader, 0);
                    break;
                case "TechnicalConfiguration":
                    // isQuickLoad selects ReadObjectCustom instead of ReadObject for the technical
                    // configuration. Both calls receive the current value and the
                    // TechnicalConfiguration type, and both results are cast with 'as'.
                    deviceObject.TechnicalConfiguration = isQuickLoad ? ReadWriteXmlHelper.ReadObjectCustom(reader, provider, version, isMetadata, deviceObject.TechnicalConfiguration, typeof(TechnicalConfiguration)) as TechnicalConfiguration : ReadWriteXmlHelper.ReadObject(reader, provider, version, isMetadata, deviceObject.TechnicalConfiguration, typeof(TechnicalConfiguration)) as TechnicalConfiguration;
                    break;
                case "DigitalInputs":
                    // Collections are filled in place: the device's existing collection is passed
                    // to the helper and no new collection is assigned. Each of these collection
                    // properties therefore has to hold a collection before reading starts.
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, deviceObject.DigitalInputs, typeof(DiscretInput));
                    break;
                case "DigitalOutputs":
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, deviceObject.DigitalOutputs, typeof(DiscretOutput));
                    break;
                case "AnalogInputs":
                    // Analog inputs and analog outputs are both read as AnalogIO items, and both
                    // status lists are read as AnalogIoStatus items. Only the element name tells
                    // them apart.
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, deviceObject.AnalogInputs, typeof(AnalogIO));
                    break;
                case "AnalogInputsStatus":
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, deviceObject.AnalogInputsStatus, typeof(AnalogIoStatus));
                    break;
                case "AnalogOutputs":
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, deviceObject.AnalogOutputs, typeof(AnalogIO));
                    break;
                case "AnalogOutputsStatus":
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, deviceObject.AnalogOutputsStatus, typeof(AnalogIoStatus));
                    break;
                case "HighSpeedCounters":
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, deviceObject.HighSpeedCounters, typeof(HighSpeedCounter));
                    break;
                case "PulseTrainOutputs":
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, deviceObject.PulseTrainOutputs, typeof(PulseTrainOutput));
                    break;
                case "InputModule":
                    deviceObject.InputModule = ReadWriteXmlHelper.ReadObject(reader, provider, version, isMetadata, deviceObject.InputModule, typeof(DynamiqueEnumType)) as DynamiqueEnumType;
                    break;
                case "OutputModule":
                    deviceObject.OutputModule = ReadWriteXmlHelper.ReadObject(reader, provider, version, isMetadata, deviceObject.OutputModule, typeof(DynamiqueEnumType)) as DynamiqueEnumType;
                    break;
                case "HardwareId":
                    // HardwareId is read as an unsigned short with 0 as the default argument,
                    // which pairs with WriteUnsignedShort in the writer.
                    deviceObject.HardwareId = ReadWriteXmlHelper.ReadUnsignedShort(reader, 0);
                    break;
                case "IsExpander":
                    deviceObject.IsExpander = ReadWriteXmlHelper.ReadBoolean(reader, false);
                    break;
                default:
                    // An unrecognized name moves the reader on by one node. This is the end of the
                    // fallback chain for both devices and controllers.
                    reader.Read();
                    break;
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet DeviceObject.
        /// </summary>
        public static void DeviceObjectXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, Version version, bool isMetadata, DeviceObject deviceObject)
        {
            // A null device writes nothing, and ControllerBaseObjectXmlWriter depends on this
            // check for its own device part.
            if (deviceObject != null)
            {
                ReadWriteXmlHelper.WriteInteger(writer, "Index", deviceObject.Index);
                ReadWriteXmlHelper.WriteInteger(writer, "InputNb", deviceObject.InputNb);
                ReadWriteXmlHelper.WriteInteger(writer, "OutputNb", deviceObject.OutputNb);
                ReadWriteXmlHelper.WriteInteger(writer, "Kind", deviceObject.Kind);
                ReadWriteXmlHelper.WriteString(writer, "Reference", deviceObject.Reference);
                ReadWriteXmlHelper.WriteString(writer, "Name", deviceObject.Name);
                // The cast result is used only as a type test. A CPU device or an expander writes
                // its capacity in place of its consumption.
                var cpuDeviceObject = deviceObject as CpuDeviceObject;
                // Example: a CPU with Capacity5V 500 and Consumption5V 120 writes 500 under
                // Consumption5V, while a plain module with the same values writes 120. The reader
                // stores either number in Consumption5V.
                ReadWriteXmlHelper.WriteInteger(writer, "Consumption5V", (cpuDeviceObject != null || deviceObject.IsExpander) ? deviceObject.Capacity5V : deviceObject.Consumption5V);
                ReadWriteXmlHelper.WriteInteger(writer, "Consumption24V", (cpuDeviceObject != null || deviceObject.IsExpander) ? deviceObject.Capacity24V : deviceObject.Consumption24V);
                // Null handling for the technical configuration, the I/O collections and the input
                // and output modules is left to ReadWriteXmlHelper.
                ReadWriteXmlHelper.WriteObject(writer, provider, version, isMetadata, "TechnicalConfiguration", deviceObject.TechnicalConfiguration);
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "DigitalInputs", deviceObject.DigitalInputs);
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "DigitalOutputs", deviceObject.DigitalOutputs);
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "AnalogInputs", deviceObject.AnalogInputs);
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "AnalogInputsStatus", deviceObject.AnalogInputsStatus);
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "AnalogOutputs", deviceObject.AnalogOutputs);
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "AnalogOutputsStatus", deviceObject.AnalogOutputsStatus);
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "HighSpeedCounters", deviceObject.HighSpeedCounters);
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "PulseTrainOutputs", deviceObject.PulseTrainOutputs);
                ReadWriteXmlHelper.WriteObject(writer, provider, version, isMetadata, "InputModule", deviceObject.InputModule);
                ReadWriteXmlHelper.WriteObject(writer, provider, version, isMetadata, "OutputModule", deviceObject.OutputModule);
                // The last two elements correspond to the HardwareId and IsExpander cases of the
                // reader, which reads HardwareId as an unsigned short.
                ReadWriteXmlHelper.WriteUnsignedShort(writer, "HardwareId", deviceObject.HardwareId);
                ReadWriteXmlHelper.WriteBoolean(writer, "IsExpander", deviceObject.IsExpander);
            }
        }

        #endregion DeviceObject

        #region Pou

        #region ProgramOrganizationUnits

        /// <summary>
        /// Mthode de lecture de l'objet ProgramOrganizationUnits
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="programOrganizationUnits">programOrganizationUnits</param>
        public static void ProgramOrganizationUnitsXmlReader(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, ProgramOrganizationUnits programOrganizationUnits)
        {
            // Fallback for the subroutine, IL/ladder and user-function readers. Name,
            // SectionNumber and Comment are stored on the common base, and Rungs is handled here
            // as well.
            switch (reader.Name)
            {
                case "Name":
                    programOrganizationUnits.Name = ReadWriteXmlHelper.ReadString(reader);
                    break;
                // Rungs are read through a cast to IlLadderPou, so this case expects the object to
                // be one. IlLadderPouXmlReader handles Rungs before it gets here, but
                // SubroutineXmlReader reaches this case for its rung list.
                case "Rungs":
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, ((IlLadderPou)programOrganizationUnits).RungEntities, typeof(RungEntity));
                    break;
                case "SectionNumber":
                    programOrganizationUnits.SectionNumber = ReadWriteXmlHelper.ReadInteger(reader, 0);
                    break;
                case "Comment":
                    programOrganizationUnits.Comment = ReadWriteXmlHelper.ReadString(reader);
                    break;
                default:
                    // Unrecognized names advance the reader by one node, which ends the POU
                    // fallback chain.
                    reader.Read();
                    break;
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet ProgramOrganizationUnits
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="programOrganizationUnits">programOrganizationUnits</param>
        public static void ProgramOrganizationUnitsXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, Version version, bool isMetadata, ProgramOrganizationUnits programOrganizationUnits)
        {
            // Writes only the three common fields. The rung lists are written by the derived
            // writers after this call returns.
            if (programOrganizationUnits != null)
            {
                ReadWriteXmlHelper.WriteString(writer, "Name", programOrganizationUnits.Name);
                ReadWriteXmlHelper.WriteInteger(writer, "SectionNumber", programOrganizationUnits.SectionNumber);
                ReadWriteXmlHelper.WriteString(writer, "Comment", programOrganizationUnits.Comment);
            }
        }

        #endregion ProgramOrganizationUnits

        #region IlLadderPou

        /// <summary>
        /// Mthode de lecture de l'objet IlLadderPou
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="ilLadderPou">ilLadderPou</param>
        public static void IlLadderPouXmlReader(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, IlLadderPou ilLadderPou)
        {
            // Handles Rungs itself and sends every other name to
            // ProgramOrganizationUnitsXmlReader.
            switch (reader.Name)
            {
                case "Rungs":
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, ilLadderPou.RungEntities, typeof(RungEntity));
                    break;
                default:
                    ProgramOrganizationUnitsXmlReader(reader, provider, version, isMetadata, ilLadderPou);
                    break;
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet IlLadderPou
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="ilLadderPou">ilLadderPou</param>
        public static void IlLadderPouXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, Version version, bool isMetadata, IlLadderPou ilLadderPou)
        {
            if (ilLadderPou != null)
            {
                // The common fields are written first and the Rungs collection after them.
                // UserFunctionPouXmlWriter builds on this same order.
                ProgramOrganizationUnitsXmlWriter(writer, provider, version, isMetadata, ilLadderPou);

                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "Rungs", ilLadderPou.RungEntities);
            }
        }

        #endregion IlLadderPou

        #region SubRoutine

        /// <summary>
        /// Mthode de lecture de l'objet SubRoutine
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="subroutine">Subroutine</param>
        public static void SubroutineXmlReader(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, Subroutine subroutine)
        {
            // Number is the only subroutine-specific element. Rungs and the common fields are
            // resolved in ProgramOrganizationUnitsXmlReader.
            switch (reader.Name)
            {
                case "Number":
                    subroutine.Number = ReadWriteXmlHelper.ReadInteger(reader, 0);
                    break;
                default:
                    ProgramOrganizationUnitsXmlReader(reader, provider, version, isMetadata, subroutine);
                    break;
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet Subroutine
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="subroutine">Subroutine</param>
        public static void SubroutineXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, Version version, bool isMetadata, Subroutine subroutine)
        {
            if (subroutine != null)
            {
                // This writer does not call IlLadderPouXmlWriter. It writes Rungs itself through a
                // cast to IlLadderPou, and Number comes last.
                ProgramOrganizationUnitsXmlWriter(writer, provider, version, isMetadata, subroutine);
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "Rungs", ((IlLadderPou)subroutine).RungEntities);
                ReadWriteXmlHelper.WriteInteger(writer, "Number", subroutine.Number);
            }
        }

        #endregion SubRoutine

        #region UserFunctionPou

        /// <summary>
        /// Mthode de lecture de l'objet UserFunctionPou
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="userFunctionPou">userFunctionPou</param>
        public static void UserFunctionPouXmlReader(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, UserFunctionPou userFunctionPou)
        {
            // Reading is split over three levels: the user-function elements are handled here,
            // Rungs in IlLadderPouXmlReader, and Name, SectionNumber and Comment in
            // ProgramOrganizationUnitsXmlReader.
            switch (reader.Name)
            {
                case "UserFunctionObjects":
                    // The user function's objects are read as UserFunctionObject items into the
                    // existing UserFunctionObjects collection, which therefore must already exist.
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, userFunctionPou.UserFunctionObjects, typeof(UserFunctionObject));
                    break;
                case "Description":
                    userFunctionPou.Description = ReadWriteXmlHelper.ReadString(reader);
                    break;
                case "Password":
                    userFunctionPou.Password = ReadWriteXmlHelper.ReadString(reader);
                    break;
                default:
                    IlLadderPouXmlReader(reader, provider, version, isMetadata, userFunctionPou);
                    break;
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet UserFunctionPou
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="userFunctionPou">userFunctionPou</param>
        public static void UserFunctionPouXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, Version version, bool isMetadata, UserFunctionPou userFunctionPou)
        {
            if (userFunctionPou != null)
            {
                // Calling IlLadderPouXmlWriter writes the common fields and Rungs before the
                // user-function elements. Description and Password are written as plain strings
                // and read back the same way.
                IlLadderPouXmlWriter(writer, provider, version, isMetadata, userFunctionPou);

                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "UserFunctionObjects", userFunctionPou.UserFunctionObjects);
                ReadWriteXmlHelper.WriteString(writer, "Description", userFunctionPou.Description);
                ReadWriteXmlHelper.WriteString(writer, "Password", userFunctionPou.Password);
            }
        }

        #endregion UserFunctionPou

        #endregion Pou

        #region BasePlcObject

        /// <summary>
        /// Mthode de lecture de l'objet BasePlcObject
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="basePlcObject">basePlcObject</param>
        public static void BasePlcObjectXmlReader(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, BasePlcObject basePlcObject)
        {
            // Base of the chain for memory, constant, user-function, counter and function-block
            // objects: their readers end in this switch.
            switch (reader.Name)
            {
                case "Address":
                    // A stored address is kept exactly as read. Because Address is now non-empty,
                    // the Index case below does not rebuild it.
                    basePlcObject.Address = ReadWriteXmlHelper.ReadString(reader);
                    
                    break;
                case "Index":
                    // This step depends on order. The address is derived from the index only when
                    // Address is still empty at this point, which is why BasePlcObjectXmlWriter
                    // writes Address before Index.
                    basePlcObject.Index = ReadWriteXmlHelper.ReadInteger(reader, 0);
                    if (!string.IsNullOrEmpty(basePlcObject.Address))
                        break;
                    // Grafcet steps are addressed one above their stored index. Index 0 gives the
                    // Grafcet step prefix followed by 1.
                    if (basePlcObject is GrafcetStep)
                    {
                        basePlcObject.Address = CreateAddressFromIndex(basePlcObject, basePlcObject.Index + 1);
                        break;
                    }
                    // User function objects and template or instance function blocks keep an empty
                    // Address rather than a derived one. Because of this check,
                    // CreateAddressFromIndex is never called for them.
                    if (basePlcObject is UserFunctionObject || basePlcObject is TemplateFunctionBlock || basePlcObject is InstanceFunctionBlock)
                        break;
                    // Example: a Register read with Index 7 and no Address element gets '%R7'. A
                    // MemoryWord with Index 0 gets '%MW0'.
                    basePlcObject.Address = CreateAddressFromIndex(basePlcObject, basePlcObject.Index);
                    break;
                case "Symbol":
                    basePlcObject.Symbol = ReadWriteXmlHelper.ReadString(reader);
                    break;
                case "Comment":
                    basePlcObject.Comment = ReadWriteXmlHelper.ReadString(reader);
                    break;
                case "Used":
                    // When the provider does not use the Used flag, the element is not interpreted
                    // and the reader only moves on by one node.
                    if (!provider.WriteUsed)
                    {
                        reader.Read();
                        break;
                    }
                    // The boolean is read to consume the element, but its value is not stored.
                    // Instead one entry is added to Usages for each Used element read.
                    ReadWriteXmlHelper.ReadBoolean(reader, false);
                    basePlcObject.Usages.Add("toto");
                    break;
                default:
                     // Unrecognized names advance the reader by one node, which ends the chain for
                     // every PLC object reader built on this one.
                     reader.Read();
                    break;
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet BasePlcObject
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">managementLevelService</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="basePlcObject">basePlcObject</param>
        public static void BasePlcObjectXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata, BasePlcObject basePlcObject, bool writeAddress = false)
        {
            // A null object produces no elements. Every data and function-block writer in this
            // class relies on this check through delegation.
            if (basePlcObject != null)
            {
                // Outside metadata, a non-empty address is always written.
                bool condition1 = !isMetadata;
                // In metadata, the address is written only for versions older than V2_1 or when
                // the caller passes writeAddress = true. Every call shown in this class keeps the
                // default of false.
                bool condition2 = (isMetadata && (version < managementLevelService.GetProjectVersion(ManagementLevel.V2_1) || writeAddress));

                if (condition1 || condition2)
                {
                    // A null or empty Address is never written, which leaves the reader to derive
                    // it from Index.
                    if (!string.IsNullOrEmpty(basePlcObject.Address))
                    {
                        string address = basePlcObject.Address;
                        // For versions before V2_0, only two exact combined addresses are
                        // rewritten. '%PLS0/%PWM0/%PTO0/%FREQGEN0' loses its '/%PTO0' part and
                        // becomes '%PLS0/%PWM0/%FREQGEN0', and the same happens for index 1. Any
                        // other address is written unchanged.
                        if (version < managementLevelService.GetProjectVersion(ManagementLevel.V2_0))
                        {
                            if (basePlcObject.Address.Equals(string.Format("%PLS{0}/%PWM{0}/%PTO{0}/%FREQGEN{0}", 0)))
                                address = basePlcObject.Address.Replace(string.Format("/" + "%PTO{0}", 0), string.Empty);
                            else if (basePlcObject.Address.Equals(string.Format("%PLS{0}/%PWM{0}/%PTO{0}/%FREQGEN{0}", 1)))
                                address = basePlcObject.Address.Replace(string.Format("/" + "%PTO{0}", 1), string.Empty);
                        }
                        // Only the local copy was changed, so the object's Address property still
                        // holds the full string after writing.
                        ReadWriteXmlHelper.WriteString(writer, "Address", address);
                    }
                }
                
                // Index is written even when Address was skipped. Metadata from V2_1 on therefore
                // usually carries only the index, and the reader rebuilds the address from it.
                ReadWriteXmlHelper.WriteInteger(writer, "Index", basePlcObject.Index);
                
                // Symbol and Comment are left out when null or empty. On reading, a missing
                // element leaves the property at whatever value it had before.
                if (!String.IsNullOrEmpty(basePlcObject.Symbol))
                {
                    ReadWriteXmlHelper.WriteString(writer, "Symbol", basePlcObject.Symbol);
                }
                if (!String.IsNullOrEmpty(basePlcObject.Comment))
                {
                    ReadWriteXmlHelper.WriteString(writer, "Comment", basePlcObject.Comment);
                }
                // Used is written only when the provider enables it and the value is true, so a
                // false Used never produces an element.
                if (provider.WriteUsed && basePlcObject.Used)
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "Used", basePlcObject.Used);
                }
            }
        }

        #endregion BasePlcObject

        #region Data

        #region MemoryObject

        /// <summary>
        /// Mthode de lecture de l'objet MemoryObject
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="memoryObject">memoryObject</param>
        public static void MemoryObjectXmlReader(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, MemoryObject memoryObject)
        {
            // This switch has only a default branch, so every element of a memory object is read
            // by BasePlcObjectXmlReader, including its address rebuilding.
            switch (reader.Name)
            {
                default:
                    BasePlcObjectXmlReader(reader, provider, version, isMetadata, memoryObject);
                    break;
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet MemoryObject
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">managementLevelService</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="memoryObject">memoryObject</param>
        public static void MemoryObjectXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata, MemoryObject memoryObject)
        {
            if (memoryObject != null)
            {
                // Memory objects add no elements of their own. writeAddress keeps its default of
                // false, so in metadata from V2_1 on their address is omitted.
                BasePlcObjectXmlWriter(writer, provider, managementLevelService, version, isMetadata, memoryObject);
            }
        }

        #endregion MemoryObject

        #region UserFunctionObject

        /// <summary>
        /// Mthode de lecture de l'objet UserFunctionObject
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="userFunctionObject">userFunctionObject</param>
        public static void UserFunctionObjectXmlReader(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, UserFunctionObject userFunctionObject)
        {
            // User function objects have no elements of their own here. The base reader leaves
            // their Address empty when it is not stored.
            switch (reader.Name)
            {
                default:
                    BasePlcObjectXmlReader(reader, provider, version, isMetadata, userFunctionObject);
                    break;
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet UserFunctionObject
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">managementLevelService</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="userFunctionObject">UserFunctionObject</param>
        public static void UserFunctionObjectXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata, UserFunctionObject userFunctionObject)
        {
            if (userFunctionObject != null)
            {
                // This is delegated to the base writer with writeAddress false, the same as for
                // memory objects.
                BasePlcObjectXmlWriter(writer, provider, managementLevelService, version, isMetadata, userFunctionObject);
            }
        }

        #endregion UserFunctionObject

        #region ConstantObject

        /// <summary>
        /// Mthode de lecture de l'objet ConstantObject
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="memoryObject">ConstantObject</param>
        public static void ConstantObjectXmlReader(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, ConstantObject memoryObject)
        {
            // Constants share the base reader entirely. Their addresses are rebuilt with the
            // '%KW', '%KD' or '%KF' prefixes when no Address element was stored.
            switch (reader.Name)
            {
                default:
                    BasePlcObjectXmlReader(reader, provider, version, isMetadata, memoryObject);
                    break;
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet ConstantObject
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">managementLevelService</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="memoryObject">ConstantObject</param>
        public static void ConstantObjectXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata, ConstantObject memoryObject)
        {
            if (memoryObject != null)
            {
                // Constant objects write only the base PLC object elements.
                BasePlcObjectXmlWriter(writer, provider, managementLevelService, version, isMetadata, memoryObject);
            }
        }

        #endregion ConstantObject

        #endregion Data

        #region FunctionBlocks

        #region Counter

        /// <summary>
        /// Mthode de lecture de l'objet Counter
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="counter">counter</param>
        public static void CounterBaseObjectXmlReader(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, Counter counter)
        {
            // Preset and Adjustable are counter-specific. Every other element goes to
            // BasePlcObjectXmlReader.
            switch (reader.Name)
            {
                case "Preset":
                    // Preset is read as an unsigned integer with 0 as the default argument. When
                    // the writer left Preset out because it equals DefaultPreset, the counter
                    // keeps the value it already had.
                    counter.Preset = ReadWriteXmlHelper.ReadUnsignedInteger(reader, 0);
                    break;
                case "Adjustable":
                    counter.Adjustable = ReadWriteXmlHelper.ReadBoolean(reader, false);
                    break;
                default:
                    BasePlcObjectXmlReader(reader, provider, version, isMetadata, counter);
                    break;
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet Counter
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">managementLevelService</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="counter">counter</param>
        public static void CounterBaseObjectXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata, Counter counter)
        {
            if (counter != null)
            {
                BasePlcObjectXmlWriter(writer, provider, managementLevelService, version, isMetadata, counter);

                // Preset and Adjustable are skipped only in metadata at or after V3_0_1 when
                // OnlyAddSymbolAndComment() returns true. In every other case the two checks below
                // decide.
                if (!isMetadata || version < managementLevelService.GetProjectVersion(ManagementLevel.V3_0_1) || !counter.OnlyAddSymbolAndComment())
                {
                    // Preset is written only when it differs from DefaultPreset. If DefaultPreset
                    // and Preset are both 100, no element is written; a Preset of 50 is written as
                    // 50.
                    if (counter.Preset != counter.DefaultPreset)
                    {
                        ReadWriteXmlHelper.WriteUnsignedInteger(writer, "Preset", counter.Preset);
                    }

                    // Only a false Adjustable is written, so a missing element stands for the
                    // value already on the counter.
                    if (!counter.Adjustable)
                    {
                        ReadWriteXmlHelper.WriteBoolean(writer, "Adjustable", counter.Adjustable);
                    }
                }
            }
        }

        #endregion Counter

        #region FastCounter

        /// <summary>
        /// Mthode de lecture de l'objet FastCounter
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="fastCounter">fastCounter</param>
        public static void FastCounterBaseObjectXmlReader(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, FastCounter fastCounter)
        {
            // Handles four fast-counter elements and passes the rest to BasePlcObjectXmlReader.
            switch (reader.Name)
            {
                case "Input":
                    fastCounter.Input = ReadWriteXmlHelper.ReadString(reader);
                    break;
                case "Configured":
                    // Configured is read with ReadStructObject, which receives the current value.
                    // This pairs with the ToString text the writer stores for it.
                    fastCounter.Configured = ReadWriteXmlHelper.ReadStructObject(reader, fastCounter.Configured);
                    break;
                case "UseDoubleWord":
                    fastCounter.UseDoubleWord = ReadWriteXmlHelper.ReadBoolean(reader, false);
                    break;
                case "Preset":
                    fastCounter.Preset = ReadWriteXmlHelper.ReadUnsignedInteger(reader, 0);
                    break;
                default:
                    BasePlcObjectXmlReader(reader, provider, version, isMetadata, fastCounter);
                    break;
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet FastCounter
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">managementLevelService</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="fastCounter">fastCounter</param>
        public static void FastCounterBaseObjectXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata, FastCounter fastCounter)
        {
            if (fastCounter != null)
            {
                BasePlcObjectXmlWriter(writer, provider, managementLevelService, version, isMetadata, fastCounter);

                // UseDoubleWord is written only when true and Preset only when non-zero, while
                // Input and Configured are written every time. A missing optional element leaves
                // the property as it was.
                if (fastCounter.UseDoubleWord)
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "UseDoubleWord", fastCounter.UseDoubleWord);
                }
                if (fastCounter.Preset != 0)
                {
                    ReadWriteXmlHelper.WriteUnsignedInteger(writer, "Preset", fastCounter.Preset);
                }
                ReadWriteXmlHelper.WriteString(writer, "Input", fastCounter.Input);
                ReadWriteXmlHelper.WriteString(writer, "Configured", fastCounter.Configured.ToString());
            }
        }

        #endregion FastCounter

        #region ConfigurationParameter

        #region ConfigurationParametersContainerBase

        /// <summary>
        /// Mthode de lecture de l'objet ConfigurationParametersContainerBase
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="configurationParameter">configurationParameter</param>
        public static void ConfigurationParametersContainerBaseXmlReader(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, ConfigurationParametersContainerBase configurationParameter)
        {
            // This reader recognizes no element name. Every element only advances the reader by
            // one node.
            switch (reader.Name)
            {
                default:

                    reader.Read();
                    break;
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet ConfigurationParametersContainerBase
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="configurationParameter">configurationParameter</param>
        public static void ConfigurationParametersContainerBaseXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, Version version, bool isMetadata, ConfigurationParametersContainerBase configurationParameter)
        {
        }

        #endregion ConfigurationParametersContainerBase

        #region BaseSerialLineEntity

        /// <summary>
        /// Mthode de lecture de l'objet BaseSerialLineEntity
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="baseSerialLineEntity">baseSerialLineEntity</param>
        public static void BaseSerialLineEntityXmlReader(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, BaseSerialLineEntity baseSerialLineEntity)
        {
            // Serial settings are read here. Baud, Parity, DataBits and StopBits go through
            // ReadStructObject with their current values, and the two timing values are integers
            // with 0 as the default argument.
            switch (reader.Name)
            {
                case "Baud":
                    baseSerialLineEntity.Baud = ReadWriteXmlHelper.ReadStructObject(reader, baseSerialLineEntity.Baud);
                    break;
                case "ModemReference":
                    baseSerialLineEntity.ModemReference = ReadWriteXmlHelper.ReadString(reader);
                    break;
                case "Parity":
                    baseSerialLineEntity.Parity = ReadWriteXmlHelper.ReadStructObject(reader, baseSerialLineEntity.Parity);
                    break;
                case "DataBits":
                    baseSerialLineEntity.DataBits = ReadWriteXmlHelper.ReadStructObject(reader, baseSerialLineEntity.DataBits);
                    break;
                case "StopBits":
                    baseSerialLineEntity.StopBits = ReadWriteXmlHelper.ReadStructObject(reader, baseSerialLineEntity.StopBits);
                    break;
                case "TimeBetweenFrames":
                    baseSerialLineEntity.TimeBetweenFrames = ReadWriteXmlHelper.ReadInteger(reader, 0);
                    break;
                case "ResponseTime":
                    baseSerialLineEntity.ResponseTime = ReadWriteXmlHelper.ReadInteger(reader, 0);
                    break;
                default:
                    // Any other name advances the reader by one node without changing the entity.
                    reader.Read();
                    break;
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet BaseSerialLineEntity
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="baseSerialLineEntity">baseSerialLineEntity</param>
        public static void BaseSerialLineEntityXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, Version version, bool isMetadata, BaseSerialLineEntity baseSerialLineEntity)
        {
            if (baseSerialLineEntity != null)
            {
                // The four enumerated settings are written as their ToString text, which
                // ReadStructObject reads back. ModemReference and the two timing integers are
                // written directly.
                ReadWriteXmlHelper.WriteString(writer, "Baud", baseSerialLineEntity.Baud.ToString());
                ReadWriteXmlHelper.WriteString(writer, "ModemReference", baseSerialLineEntity.ModemReference);
                ReadWriteXmlHelper.WriteString(writer, "Parity", baseSerialLineEntity.Parity.ToString());
                ReadWriteXmlHelper.WriteString(writer, "DataBits", baseSerialLineEntity.DataBits.ToString());
                ReadWriteXmlHelper.WriteString(writer, "StopBits", baseSerialLineEntity.StopBits.ToString());
                ReadWriteXmlHelper.WriteInteger(writer, "TimeBetweenFrames", baseSerialLineEntity.TimeBetweenFrames);
                ReadWriteXmlHelper.WriteInteger(writer, "ResponseTime", baseSerialLineEntity.ResponseTime);
            }
        }

        #endregion BaseSerialLineEntity

        #endregion ConfigurationParameter

        #region FunctionBlockBase

        /// <summary>
        /// Mthode de lecture de l'objet FunctionBlockBase
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="functionBlockBase">functionBlockBase</param>
        public static void FunctionBlockBaseXmlReader(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, FunctionBlockBase functionBlockBase)
        {
            // Function blocks add no common elements of their own, so everything goes to
            // BasePlcObjectXmlReader. The PTO, drive and communication readers fall back to this
            // one.
            switch (reader.Name)
            {
                default:
                    BasePlcObjectXmlReader(reader, provider, version, isMetadata, functionBlockBase);
                    break;
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet FunctionBlockBase
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">managementLevelService</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="functionBlockBase">functionBlockBase</param>
        public static void FunctionBlockBaseXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata, FunctionBlockBase functionBlockBase)
        {
            if (functionBlockBase != null)
            {
                // Function blocks reuse the base PLC object writer unchanged. For them,
                // CreateAddressFromIndex builds addresses from AddressId when reading.
                BasePlcObjectXmlWriter(writer, provider, managementLevelService, version, isMetadata, functionBlockBase);
            }
        }

        /// <summary>
        /// Mthode de lecture de l'objet PtoFunctionBlockBase.
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="ptoFunctionBlockBase">ptoFunctionBlockBase</param>
        public static void PtoFunctionBlockBaseXmlReader(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, PtoFunctionBlockBase ptoFunctionBlockBase)
        {
            // Axis is the only PTO-specific element. Every other name passes through
            // FunctionBlockBaseXmlReader to BasePlcObjectXmlReader.
            switch (reader.Name)
            {
                case "Axis":
                    // ReadFbParameterObject receives the current Axis, and its result is cast with
                    // 'as' to FbParameterElementBase<PtoAxis>. A parameter of any other element
                    // type is therefore stored as null.
                    ptoFunctionBlockBase.Axis = ReadWriteXmlHelper.ReadFbParameterObject(reader, provider, version, isMetadata, ptoFunctionBlockBase.Axis) as FbParameterElementBase<PtoAxis>;
                    break;
                default:
                    FunctionBlockBaseXmlReader(reader, provider, version, isMetadata, ptoFunctionBlockBase);
                    break;
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet PtoFunctionBlockBase.
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">managementLevelService</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="ptoFunctionBlockBase">ptoFunctionBlockBase</param>
        public static void PtoFunctionBlockBaseXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata, PtoFunctionBlockBase ptoFunctionBlockBase)
        {
            if (ptoFunctionBlockBase != null)
            {
                // The base function-block fields are written first, then Axis through
                // WriteFbParameterObject.
                FunctionBlockBaseXmlWriter(writer, provider, managementLevelService, version, isMetadata, ptoFunctionBlockBase);

                ReadWriteXmlHelper.WriteFbParameterObject(writer, provider, version, isMetadata, "Axis", ptoFunctionBlockBase.Axis);
            }
        }

        /// <summary>
        /// Mthode de lecture de l'objet DriveFunctionBlockBase.
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="driveFunctionBlockBase">driveFunctionBlockBase</param>
        public static void DriveFunctionBlockBaseXmlReader(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, DriveFunctionBlockBase driveFunctionBlockBase)
        {
            // Same structure as the PTO reader, with the axis typed as DriveAxis.
            switch (reader.Name)
            {
                case "Axis":
                    // The 'as' cast stores null when the returned parameter is not a
                    // FbParameterElementBase<DriveAxis>.
                    driveFunctionBlockBase.Axis = ReadWriteXmlHelper.ReadFbParameterObject(reader, provider, version, isMetadata, driveFunctionBlockBase.Axis) as FbParameterElementBase<DriveAxis>;
                    break;
                default:
                    FunctionBlockBaseXmlReader(reader, provider, version, isMetadata, driveFunctionBlockBase);
                    break;
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet DriveFunctionBlockBase.
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">managementLevelService</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="driveFunctionBlockBase">driveFunctionBlockBase</param>
        public static void DriveFunctionBlockBaseXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata, DriveFunctionBlockBase driveFunctionBlockBase)
        {
            if (driveFunctionBlockBase != null)
            {
                FunctionBlockBaseXmlWriter(writer, provider, managementLevelService, version, isMetadata, driveFunctionBlockBase);

                ReadWriteXmlHelper.WriteFbParameterObject(writer, provider, version, isMetadata, "Axis", driveFunctionBlockBase.Axis);
            }
        }

        /// <summary>
        /// Mthode de lecture de l'objet ComFunctionBlockBase.
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="comFunctionBlockBase">comFunctionBlockBase</param>
        public static void ComFunctionBlockBaseXmlReader(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, ComFunctionBlockBase comFunctionBlockBase)
        {
            // Link, RemoteDeviceId and Timeout are typed parameters. Every other name falls back
            // through FunctionBlockBaseXmlReader.
            switch (reader.Name)
            {
                case "Link":
                    comFunctionBlockBase.Link = ReadWriteXmlHelper.ReadFbParameterObject(reader, provider, version, isMetadata, comFunctionBlockBase.Link) as FbParameterElementBase<FBComLinkParameterEnums>;
                    break;
                // Both element names, TestId and RemoteDeviceId, fill the RemoteDeviceId
                // parameter.
                case "TestId":
                case "RemoteDeviceId":
                    comFunctionBlockBase.RemoteDeviceId = ReadWriteXmlHelper.ReadFbParameterObject(reader, provider, version, isMetadata, comFunctionBlockBase.RemoteDeviceId) as FbParameterElementBase<int>;
                    // If the parameter's Id came back as 'TestId' it is renamed to
                    // 'RemoteDeviceId', and any other Id is kept. The writer below writes it under
                    // the RemoteDeviceId name.
                    comFunctionBlockBase.RemoteDeviceId.Id = comFunctionBlockBase.RemoteDeviceId.Id == "TestId" ? "RemoteDeviceId" : comFunctionBlockBase.RemoteDeviceId.Id;
                    break;
                case "Timeout":
                    comFunctionBlockBase.Timeout = ReadWriteXmlHelper.ReadFbParameterObject(reader, provider, version, isMetadata, comFunctionBlockBase.Timeout) as FbParameterElementBase<int>;
                    break;
                default:
                    FunctionBlockBaseXmlReader(reader, provider, version, isMetadata, comFunctionBlockBase);
                    break;
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet ComFunctionBlockBase.
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">managementLevelService</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="comFunctionBlockBase">comFunctionBlockBase</param>
        public static void ComFunctionBlockBaseXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata, ComFunctionBlockBase comFunctionBlockBase)
        {
            if (comFunctionBlockBase != null)
            {
                FunctionBlockBaseXmlWriter(writer, provider, managementLevelService, version, isMetadata, comFunctionBlockBase);

                // All three parameters are written after the base fields. The reader accepts them
                // in any order because it dispatches by name.
                ReadWriteXmlHelper.WriteFbParameterObject(writer, provider, version, isMetadata, "Link", comFunctionBlockBase.Link);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, provider, version, isMetadata, "RemoteDeviceId", comFunctionBlockBase.RemoteDeviceId);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, provider, version, isMetadata, "Timeout", comFunctionBlockBase.Timeout);
            }
        }

        #region FbParameterElementBase

        /// <summary>
        /// Mthode de lecture de l'objet FbParameterElementBase.
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">managementLevelService</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="fbParameterElementBase">fbParameterElementBase</param>
        public static void FbParameterElementBaseXmlReader<T>(XmlReader reader, ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata, FbParameterElementBase fbParameterElementBase)
        {
            // The version decides what is read. Before V4_1_0, every parameter attribute is read.
            // From V4_1_0 on, only Value is read here, and the other names reach
            // FbElementBaseXmlReader, which keeps Id and steps over the rest.
            if (version < managementLevelService.GetProjectVersion(ManagementLevel.V4_1_0))
            {
                switch (reader.Name)
                {
                    case "VisibleName":
                        fbParameterElementBase.VisibleName = ReadWriteXmlHelper.ReadString(reader);
                        break;
                    case "CompiledType":
                        fbParameterElementBase.CompiledType = ReadWriteXmlHelper.ReadStructObject(reader, fbParameterElementBase.CompiledType);
                        break;
                    case "OfflineAccessRight":
                        fbParameterElementBase.OfflineAccessRight = ReadWriteXmlHelper.ReadStructObject(reader, fbParameterElementBase.OfflineAccessRight);
                        break;
                    case "OnlineAccessRight":
                        fbParameterElementBase.OnlineAccessRight = ReadWriteXmlHelper.ReadStructObject(reader, fbParameterElementBase.OnlineAccessRight);
                        break;
                    case "IsRuntime":
                        fbParameterElementBase.IsRuntime = ReadWriteXmlHelper.ReadBoolean(reader, false);
                        break;
                    case "Value":
                        // T is the parameter's value type. The encapsulated object is read for
                        // typeof(T) and converted with a direct cast rather than 'as', so T must
                        // match the value type actually stored.
                        fbParameterElementBase.Value = (T)ReadWriteXmlHelper.ReadEncapsulatedObject(reader, provider, version, isMetadata, fbParameterElementBase.Value, typeof(T));
                        break;
                    case "DefaultValue":
                        // DefaultValue, MinValue and MaxValue are read in the same typed way as
                        // Value.
                        fbParameterElementBase.DefaultValue = (T)ReadWriteXmlHelper.ReadEncapsulatedObject(reader, provider, version, isMetadata, fbParameterElementBase.DefaultValue, typeof(T));
                        break;
                    case "MinValue":
                        fbParameterElementBase.MinValue = (T)ReadWriteXmlHelper.ReadEncapsulatedObject(reader, provider, version, isMetadata, fbParameterElementBase.MinValue, typeof(T));
                        break;
                    case "MaxValue":
                        fbParameterElementBase.MaxValue = (T)ReadWriteXmlHelper.ReadEncapsulatedObject(reader, provider, version, isMetadata, fbParameterElementBase.MaxValue, typeof(T));
                        break;
                    default:
                        FbElementBaseXmlReader(reader, provider, version, isMetadata, fbParameterElementBase);
                        break;
                }
            }
            else
            {
                // For V4_1_0 and later, only Value is interpreted here. VisibleName, access rights
                // and limits found in such XML fall to the base reader and are not stored.
                switch (reader.Name)
                {
                    case "Value":
                        fbParameterElementBase.Value = (T)ReadWriteXmlHelper.ReadEncapsulatedObject(reader, provider, version, isMetadata, fbParameterElementBase.Value, typeof(T));
                        break;
                    default:
                        FbElementBaseXmlReader(reader, provider, version, isMetadata, fbParameterElementBase);
                        break;
                }
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet FbParameterElementBase.
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">managementLevelService</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="fbParameterElementBase">fbParameterElementBase</param>
        public static void FbParameterElementBaseXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata, FbParameterElementBase fbParameterElementBase)
        {
            if (fbParameterElementBase != null)
            {
                // Id goes through FbElementBaseXmlWriter first. That method writes nothing from
                // V4_1_0 on, so newer output has no Id element.
                FbElementBaseXmlWriter(writer, provider, managementLevelService, version, isMetadata, fbParameterElementBase);

                // The version split matches the reader's, so the elements written are the ones
                // that reader reads back.
                if (version < managementLevelService.GetProjectVersion(ManagementLevel.V4_1_0))
                {
                    ReadWriteXmlHelper.WriteString(writer, "VisibleName", fbParameterElementBase.VisibleName);

                    // The compiled type and the two access rights are written as ToString text,
                    // which the reader parses back with ReadStructObject.
                    ReadWriteXmlHelper.WriteString(writer, "CompiledType", fbParameterElementBase.CompiledType.ToString());
                    ReadWriteXmlHelper.WriteString(writer, "OfflineAccessRight", fbParameterElementBase.OfflineAccessRight.ToString());
                    ReadWriteXmlHelper.WriteString(writer, "OnlineAccessRight", fbParameterElementBase.OnlineAccessRight.ToString());
                    ReadWriteXmlHelper.WriteBoolean(writer, "IsRuntime", fbParameterElementBase.IsRuntime);

                    ReadWriteXmlHelper.WriteEncapsulatedObject(writer, provider, version, isMetadata, "Value", fbParameterElementBase.Value);
                    ReadWriteXmlHelper.WriteEncapsulatedObject(writer, provider, version, isMetadata, "DefaultValue", fbParameterElementBase.DefaultValue);
                    ReadWriteXmlHelper.WriteEncapsulatedObject(writer, provider, version, isMetadata, "MinValue", fbParameterElementBase.MinValue);
                    ReadWriteXmlHelper.WriteEncapsulatedObject(writer, provider, version, isMetadata, "MaxValue", fbParameterElementBase.MaxValue);
                }
                else
                {
                    // From V4_1_0 on, only Value is written. VisibleName, the access rights,
                    // IsRuntime and the default, minimum and maximum values are not written.
                    ReadWriteXmlHelper.WriteEncapsulatedObject(writer, provider, version, isMetadata, "Value", fbParameterElementBase.Value);
                }
            }
        }

        #endregion FbParameterElementBase

        #region FbElementBase

        /// <summary>
        /// Mthode de lecture de l'objet FbElementBase.
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="fbElementBase">fbElementBase</param>
        public static void FbElementBaseXmlReader(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, FbElementBase fbElementBase)
        {
            // Only Id is recognized. Any other name advances the reader by one node, which ends
            // the parameter reading chain.
            switch (reader.Name)
            {
                case "Id":
                    fbElementBase.Id = ReadWriteXmlHelper.ReadString(reader);
                    break;
                default:
                    reader.Read();
                    break;
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet FbElementBase.
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">managementLevelService</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="fbElementBase">fbElementBase</param>
        public static void FbElementBaseXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata, FbElementBase fbElementBase)
        {
            // Id is written only for versions before V4_1_0, although the reader accepts an Id
            // element at any version.
            if (fbElementBase != null && version < managementLevelService.GetProjectVersion(ManagementLevel.V4_1_0))
            {
                ReadWriteXmlHelper.WriteString(writer, "Id", fbElementBase.Id);
            }
        }

        #endregion FbElementBase

        #endregion FunctionBlockBase

        #endregion FunctionBlocks

        #region Metadata

        #region PouMetadata

        /// <summary>
        /// Mthode de lecture de l'objet PouMetadata
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="pouMetadata">pouMetadata</param>
        public static void PouMetadataXmlReader(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, PouMetadata pouMetadata)
        {
            // Reads POU metadata. Unknown names advance the reader by one node, and elements that
            // are absent leave their fields unchanged.
            switch (reader.Name)
            {
                case "Rungs":
                    // Rung metadata is read as RungMetadata items into the existing Rungs
                    // collection.
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, pouMetadata.Rungs, typeof(RungMetadata));
                    break;
                case "SectionNumber":
                    pouMetadata.SectionNumber = ReadWriteXmlHelper.ReadInteger(reader, 0);
                    break;
                case "SrNumber":
                    pouMetadata.SrNumber = ReadWriteXmlHelper.ReadInteger(reader, 0);
                    break;
                case "Comment":
                    pouMetadata.Comment = ReadWriteXmlHelper.ReadString(reader);
                    break;
                case "Name":
                    pouMetadata.Name = ReadWriteXmlHelper.ReadString(reader);
                    break;
                default:
                    reader.Read();
                    break;
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet PouMetadata
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">managementLevelService</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="pouMetadata">pouMetadata</param>
        public static void PouMetadataXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata, PouMetadata pouMetadata)
        {
            if (pouMetadata != null)
            {
                // Name is left out when empty, but only for versions at or after the catalog
                // version mapped from V3_0_1. Older versions always get the element, even when it
                // is empty. This comparison uses GetCatalogVersionFromMntLevel, whereas the other
                // checks in this class use GetProjectVersion.
                if (!String.IsNullOrEmpty(pouMetadata.Name) || version < managementLevelService.GetCatalogVersionFromMntLevel(ManagementLevel.V3_0_1))
                {
                    ReadWriteXmlHelper.WriteString(writer, "Name", pouMetadata.Name);
                }
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "Rungs", pouMetadata.Rungs);
                // Comment follows the same rule as Name: it is left out when empty from the V3_0_1
                // catalog version on.
                if (!String.IsNullOrEmpty(pouMetadata.Comment) || version < managementLevelService.GetCatalogVersionFromMntLevel(ManagementLevel.V3_0_1))
                {
                    ReadWriteXmlHelper.WriteString(writer, "Comment", pouMetadata.Comment);
                }
                // SrNumber and SectionNumber are written at every version, so reading metadata
                // always sets both integers.
                ReadWriteXmlHelper.WriteInteger(writer, "SrNumber", pouMetadata.SrNumber);
                ReadWriteXmlHelper.WriteInteger(writer, "SectionNumber", pouMetadata.SectionNumber);
            }
        }

        #endregion PouMetadata

        #endregion Metadata

        #region Program

        #region ProgramCopyPaste

        /// <summary>
        /// Mthode de lecture de l'objet ProgramCopyPaste 
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="programCopyPaste">programCopyPaste</param>
        public static void ProgramCopyPasteXmlReader(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, ProgramCopyPaste programCopyPaste)
        {
            // Reads the program part of a copy-paste payload. Most elements are collections filled
            // in place on the existing programCopyPaste lists.
            switch (reader.Name)
            {
                case "ProjectId":
                    // ReadGuid receives null as its default argument.
                    programCopyPaste.ProjectId = ReadWriteXmlHelper.ReadGuid(reader, null);
                    break;
                case "CustomSymbols":
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, programCopyPaste.CustomSymbols, typeof(CustomSymbol));
                    break;
                // Element names map to lists: T timers, C counters, R registers, D drums, SBR
                // shift bit registers, SC step counters, SB schedule blocks and FC fast counters.
                // The writer uses the same names.
                case "T":
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, programCopyPaste.Timers, typeof(TimerTM));
                    break;
                case "C":
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, programCopyPaste.Counters, typeof(Counter));
                    break;
                case "R":
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, programCopyPaste.Registers, typeof(Register));
                    break;
                case "D":
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, programCopyPaste.Drums, typeof(Drum));
                    break;
                case "SBR":
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, programCopyPaste.ShiftBitRegisters, typeof(ShiftBitRegister));
                    break;
                case "SC":
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, programCopyPaste.StepCounters, typeof(StepCounter));
                    break;
                case "SB":
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, programCopyPaste.ScheduleBlocks, typeof(ScheduleBlock));
                    break;
                case "FC":
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, programCopyPaste.FastCounters, typeof(FastCounter));
                    break;
                case "MessageBlocks":
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, programCopyPaste.MessageBlocks, typeof(MessageBlock));
                    break;
                case "GenericFunctionBlocks":
                    // Generic function blocks use ReadFunctionBlockCollection instead of
                    // ReadObjectCollection with one fixed item type.
                    ReadWriteXmlHelper.ReadFunctionBlockCollection(reader, provider, version, isMetadata, programCopyPaste.GenericFunctionBlocks);
                    break;
                // CW, CDW and CMW hold constant words, constant double words and constant floats.
                // CMW is read into ConstantMemoryFloats as ConstantFloat items.
                case "CW":
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, programCopyPaste.ConstantWords, typeof(ConstantWord));
                    break;
                case "CDW":
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, programCopyPaste.ConstantDoubleWords, typeof(ConstantDoubleWord));
                    break;
                case "CMW":
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, programCopyPaste.ConstantMemoryFloats, typeof(ConstantFloat));
                    break;
                case "UserFunctionBlockDefinitionPous":
                    // Nested user function block definitions and user function definitions are
                    // read whenever present. The writer produces these two elements only from
                    // V6_0_0 on.
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, programCopyPaste.UserFunctionBlockDefinitionPous, typeof(NestedUdfb));
                    break;
                case "UserFunctionDefinitionPous":
                    ReadWriteXmlHelper.ReadObjectCollection(reader, provider, version, isMetadata, programCopyPaste.UserFunctionDefinitionPous, typeof(NestedUdf));
                    break;
                default:
                    // Unknown names advance the reader by one node, so elements from other payload
                    // types are passed over.
                    reader.Read();
                    break;
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet ProgramCopyPaste 
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">managementLevelService</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="programCopyPaste">programCopyPaste</param>
        public static void ProgramCopyPasteXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata, ProgramCopyPaste programCopyPaste)
        {
            if (programCopyPaste != null)
            {
                // ProjectId is written as its ToString text and read back with ReadGuid.
                ReadWriteXmlHelper.WriteString(writer, "ProjectId", programCopyPaste.ProjectId.ToString());
                // The writer's element order differs from the reader's case order. This causes no
                // problem because the reader dispatches on element names.
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "CW", programCopyPaste.ConstantWords);
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "CDW", programCopyPaste.ConstantDoubleWords);
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "CMW", programCopyPaste.ConstantMemoryFloats);
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "CustomSymbols", programCopyPaste.CustomSymbols);
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "T", programCopyPaste.Timers);
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "C", programCopyPaste.Counters);
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "R", programCopyPaste.Registers);
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "D", programCopyPaste.Drums);
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "SBR", programCopyPaste.ShiftBitRegisters);
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "SC", programCopyPaste.StepCounters);
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "SB", programCopyPaste.ScheduleBlocks);
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "FC", programCopyPaste.FastCounters);
                ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "MessageBlocks", programCopyPaste.MessageBlocks);
                ReadWriteXmlHelper.WriteFunctionBlocksCollection(writer, provider, version, isMetadata, "GenericFunctionBlocks", programCopyPaste.GenericFunctionBlocks);
                // For project versions below V6_0_0, neither nested definition collection is
                // written, so such output carries only the object lists above.
                if (version >= managementLevelService.GetProjectVersion(ManagementLevel.V6_0_0))
                {
                    ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "UserFunctionBlockDefinitionPous", programCopyPaste.UserFunctionBlockDefinitionPous);
                    ReadWriteXmlHelper.WriteObjectCollection(writer, provider, version, isMetadata, "UserFunctionDefinitionPous", programCopyPaste.UserFunctionDefinitionPous);
                }
            }
        }

        #endregion ProgramCopyPaste

        #endregion Program

        #region Hardware

        #region HardwareCopyPaste

        /// <summary>
        /// Mthode de lecture de l'objet HardwareCopyPaste 
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="provider">provider</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="hardwareCopyPaste">hardwareCopyPaste</param>
        public static void HardwareCopyPasteXmlReader(XmlReader reader, ITypeSerializerProvider provider, Version version, bool isMetadata, HardwareCopyPaste hardwareCopyPaste)
        {
            // Only Reference is read. Every other element advances the reader by one node.
            switch (reader.Name)
            {
                case "Reference":
                    hardwareCopyPaste.Reference = ReadWriteXmlHelper.ReadString(reader);
                    break;
                default:
                    reader.Read();
                    break;
            }
        }

        /// <summary>
        /// Mthode d'criture de l'objet HardwareCopyPaste 
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">managementLevelService</param>
        /// <param name="version">Version</param>
        /// <param name="isMetadata">isMetadata</param>
        /// <param name="hardwareCopyPaste">hardwareCopyPaste</param>
        public static void HardwareCopyPasteXmlWriter(XmlWriter writer, ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata, HardwareCopyPaste hardwareCopyPaste)
        {
            if (hardwareCopyPaste != null)
            {
                // Reference is the only element written for hardware copy-paste, matching the
                // single case in the reader.
                ReadWriteXmlHelper.WriteString(writer, "Reference", hardwareCopyPaste.Reference);
            }
        }

        #endregion HardwareCopyPaste

        #endregion Hardware
    }
}
