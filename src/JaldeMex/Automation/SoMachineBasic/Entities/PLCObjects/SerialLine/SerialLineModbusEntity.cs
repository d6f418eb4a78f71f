namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// Modbus protocol settings of a serial line.
    /// </summary>
    public class SerialLineModbusEntity
    {
        public TransmissionMode TransmissionMode { get; set; }

        public Addressing Addressing { get; set; }

        public int SlaveId { get; set; }
    }
}
