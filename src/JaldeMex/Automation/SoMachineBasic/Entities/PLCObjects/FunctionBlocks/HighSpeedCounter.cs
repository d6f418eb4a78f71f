/*
 * Holds the settings of a high speed counter as plain properties. Unlike FunctionBlockBase blocks,
 * it has no parameter elements, so it raises no change events.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// High speed counter (%HSCi): type, preset, thresholds S0 and S1, dedicated inputs and reflex outputs.
    /// </summary>
    public class HighSpeedCounter : BasePlcObject
    {
        /// <summary>
        /// The collections start empty so that items can be added at once. The public setters can
        /// still replace them or set them to null.
        /// </summary>
        public HighSpeedCounter()
        {
            DedicatedInputs = new Collection<DedicatedInput>();
            ReflexOutputs = new Collection<ReflexOutput>();
            Thresholds = new Collection<Threshold>();
        }

        public HscTypeEnum Type { get; set; }

        public uint Preset { get; set; }

        public bool UseDoubleWord { get; set; }

        public Collection<DedicatedInput> DedicatedInputs { get; set; }

        public Collection<ReflexOutput> ReflexOutputs { get; set; }

        public Collection<Threshold> Thresholds { get; set; }

        /// <summary>
        /// Defaults to TimeWindow_100MS, the first member.
        /// </summary>
        public HscTimeWindowEnum TimeWindow { get; set; }
    }
}
