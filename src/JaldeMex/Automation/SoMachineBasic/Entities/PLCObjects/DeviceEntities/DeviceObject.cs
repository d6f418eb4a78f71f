/*
 * Models one hardware device with its IO counts, its power figures, its identity and eight
 * collections of IO objects, counters and pulse outputs. The constructor creates all eight
 * collections empty, so derived devices such as the CPU, cartridges and expansion modules start
 * with usable lists. The remaining members keep their type defaults until set.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities
{
    /// <summary>
    /// A hardware device (CPU, cartridge or expansion module) with its inputs and outputs.
    /// </summary>
    public class DeviceObject
    {
        public DeviceObject()
        {
            DigitalInputs = new Collection<DiscretInput>();
            DigitalOutputs = new Collection<DiscretOutput>();
            AnalogInputs = new Collection<AnalogIO>();
            AnalogInputsStatus = new Collection<AnalogIoStatus>();
            AnalogOutputs = new Collection<AnalogIO>();
            AnalogOutputsStatus = new Collection<AnalogIoStatus>();
            HighSpeedCounters = new Collection<HighSpeedCounter>();
            PulseTrainOutputs = new Collection<PulseTrainOutput>();
        }

        public int Index { get; set; }

        /// <summary>
        /// InputNb and OutputNb are stored apart from the collections, and nothing here keeps them
        /// equal to DigitalInputs.Count or DigitalOutputs.Count.
        /// </summary>
        public int InputNb { get; set; }

        public int OutputNb { get; set; }

        public int Kind { get; set; }

        public string Reference { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Consumption and capacity for the 5 V and 24 V supplies are plain integers, and this
        /// class never compares them.
        /// </summary>
        public int Consumption5V { get; set; }

        public int Consumption24V { get; set; }

        public int Capacity5V { get; set; }

        public int Capacity24V { get; set; }

        public TechnicalConfiguration TechnicalConfiguration { get; set; }

        public Collection<DiscretInput> DigitalInputs { get; set; }

        public Collection<DiscretOutput> DigitalOutputs { get; set; }

        public Collection<AnalogIO> AnalogInputs { get; set; }

        /// <summary>
        /// Each analog collection has a matching status collection, and the class does not keep
        /// their counts in step.
        /// </summary>
        public Collection<AnalogIoStatus> AnalogInputsStatus { get; set; }

        public Collection<AnalogIO> AnalogOutputs { get; set; }

        public Collection<AnalogIoStatus> AnalogOutputsStatus { get; set; }

        public Collection<HighSpeedCounter> HighSpeedCounters { get; set; }

        public Collection<PulseTrainOutput> PulseTrainOutputs { get; set; }

        public DynamiqueEnumType InputModule { get; set; }

        public DynamiqueEnumType OutputModule { get; set; }

        /// <summary>
        /// HardwareId is an unsigned 16-bit value, so it ranges from 0 to 65535.
        /// </summary>
        public ushort HardwareId { get; set; }

        public bool IsExpander { get; set; }
    }
}
