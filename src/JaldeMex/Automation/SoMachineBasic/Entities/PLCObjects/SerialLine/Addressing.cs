namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// Modbus role of the controller on the line.
    /// </summary>
    public enum Addressing
    {
        Slave,
        Master
    }
}
