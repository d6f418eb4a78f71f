namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive
{
    /// <summary>
    /// A drive (%DRVi) declared on a Modbus or IO scanner network, commanded by the drive blocks.
    /// </summary>
    public class Drive : BasePlcObject
    {
    }
}
