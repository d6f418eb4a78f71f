namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects
{
    /// <summary>
    /// Status word of an analog channel.
    /// </summary>
    public class AnalogIoStatus : BasePlcObject
    {
    }
}
