namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// Protocol run on a serial line.
    /// </summary>
    public enum Protocol
    {
        ModbusSerialLine,
        AsciiCommunication,
        IoScanner,
        TelephonyModem
    }
}
