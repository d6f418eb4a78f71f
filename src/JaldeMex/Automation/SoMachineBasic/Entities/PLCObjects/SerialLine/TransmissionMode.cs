namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// Modbus framing: RTU or ASCII.
    /// </summary>
    public enum TransmissionMode
    {
        Rtu,
        Ascii
    }
}
