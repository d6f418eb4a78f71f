namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// How a motion command joins the motion already in progress.
    /// </summary>
    public enum BufferMode
    {
        Aborting,
        Buffered
    }
}
