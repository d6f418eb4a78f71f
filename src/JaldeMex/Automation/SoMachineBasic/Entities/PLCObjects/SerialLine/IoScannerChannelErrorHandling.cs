namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// What an IO scanner channel does on a communication error.
    /// </summary>
    public enum IoScannerChannelErrorHandling
    {
        StopAcquisition
    }
}
