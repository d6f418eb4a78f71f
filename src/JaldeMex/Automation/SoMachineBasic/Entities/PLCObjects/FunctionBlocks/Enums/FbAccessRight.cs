namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums
{
    /// <summary>
    /// Access the user has to a function block parameter, offline or online.
    /// </summary>
    public enum FbAccessRight
    {
        None,
        Read,
        ReadWrite
    }
}
