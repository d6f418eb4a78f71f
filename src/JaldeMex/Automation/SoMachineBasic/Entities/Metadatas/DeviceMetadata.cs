/*
 * Gathers one device's IO channels, counters, pulse outputs, network objects and input and output
 * module values; MetaDataEntity uses it for its device list and for both cartridges. The
 * constructor creates all twelve collections empty, so a loader can append to any of them
 * directly. Name and the two module values are left for the caller to set.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Metadatas
{
    /// <summary>
    /// The IO channels, counters, pulse outputs, network objects and modules of one device.
    /// </summary>
    public class DeviceMetadata
    {
        public DeviceMetadata()
        {
            // Analog inputs and outputs share AnalogIO, and their status lists share
            // AnalogIoStatus, so only the list an item sits in tells its direction.
            AnalogInput = new Collection<AnalogIO>();
            AnalogInputStatus = new Collection<AnalogIoStatus>();
            AnalogOutput = new Collection<AnalogIO>();
            AnalogOutputStatus = new Collection<AnalogIoStatus>();
            DigitalInputs = new Collection<DiscretInput>();
            DigitalOutputs = new Collection<DiscretOutput>();
            HighSpeedCounters = new Collection<HighSpeedCounter>();
            PulseTrainOutputs = new Collection<PulseTrainOutput>();
            // All four network lists hold NetworkObject; the list, not the item type, tells
            // assemblies from registers.
            InputAssemblys = new Collection<NetworkObject>();
            OutputAssemblys = new Collection<NetworkObject>();
            InputRegisters = new Collection<NetworkObject>();
            HoldingRegisters = new Collection<NetworkObject>();
        }

        public string Name { get; set; }

        public Collection<AnalogIO> AnalogInput { get; set; }

        public Collection<AnalogIoStatus> AnalogInputStatus { get; set; }

        public Collection<AnalogIO> AnalogOutput { get; set; }

        public Collection<AnalogIoStatus> AnalogOutputStatus { get; set; }

        public Collection<DiscretInput> DigitalInputs { get; set; }

        public Collection<DiscretOutput> DigitalOutputs { get; set; }

        public Collection<HighSpeedCounter> HighSpeedCounters { get; set; }

        public Collection<PulseTrainOutput> PulseTrainOutputs { get; set; }

        public Collection<NetworkObject> InputAssemblys { get; set; }

        public Collection<NetworkObject> OutputAssemblys { get; set; }

        public Collection<NetworkObject> InputRegisters { get; set; }

        public Collection<NetworkObject> HoldingRegisters { get; set; }

        /// <summary>
        /// The module values are single values, not lists, and the constructor does not create
        /// them.
        /// </summary>
        public DynamiqueEnumType InputModule { get; set; }

        public DynamiqueEnumType OutputModule { get; set; }
    }
}
