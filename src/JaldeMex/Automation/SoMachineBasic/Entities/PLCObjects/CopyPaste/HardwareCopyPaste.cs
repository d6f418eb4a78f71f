namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.CopyPaste
{
    /// <summary>
    /// Base of the hardware copy/paste payloads: the reference of the copied device.
    /// </summary>
    public class HardwareCopyPaste
    {
        public string Reference { get; set; }
    }
}
