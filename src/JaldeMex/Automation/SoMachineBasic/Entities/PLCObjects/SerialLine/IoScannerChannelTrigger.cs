namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// What triggers an IO scanner channel exchange.
    /// </summary>
    public enum IoScannerChannelTrigger
    {
        Request
    }
}
