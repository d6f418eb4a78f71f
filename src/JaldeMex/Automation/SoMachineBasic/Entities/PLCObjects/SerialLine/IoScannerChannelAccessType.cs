namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// Data accessed by an IO scanner channel; NotUsed when none.
    /// </summary>
    public enum IoScannerChannelAccessType
    {
        NotUsed
    }
}
