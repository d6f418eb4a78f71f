namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// Data accessed by an IO scanner initialization request.
    /// </summary>
    public enum IoScannerInitRequestAccessType
    {
        Word
    }
}
