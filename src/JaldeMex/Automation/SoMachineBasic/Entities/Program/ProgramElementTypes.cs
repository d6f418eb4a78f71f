namespace JaldeMex.Automation.SoMachineBasic.Entities.Program
{
    /// <summary>
    /// The kinds of program element (ladder element or function block template); files store the member name.
    /// </summary>
    public enum ProgramElementTypes
    {
        Unknown,
        Timer,
        Counter,
        TimerTm,
        CounterTm,
        UpDownCounter,
        AutoTuningPid,
        AutoTuningPidI,
        AutoTuningPidB,
        DropPin1AxisAuxiliariesTM3MappingAxisTM3Template,
        ScalingFunctionBlock,
        ArraySum,
        RampFunctionBlock,
        Conveyor,
        ConveyorControl,
        FeedAxis,
        Palletizer,
        SchCamCw,
        SchCamCcw,
        E3StatusBits,
        E3StatusBitsAddress,
        ApGetHandlingStatus,
        ApGetHandlingInfo,
        ApGetHandlingErrorId
    }
}
