namespace JaldeMex.Automation.SoMachineBasic.Entities.Program
{
    /// <summary>
    /// The time base of the trace; files store the member name.
    /// </summary>
    public enum TraceTimeBaseEnum
    {
        Millisecond,
        Ms1
    }
}
