namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// Settings of a serial line used by a remote display or a modem.
    /// </summary>
    public class SerialLineDisplayEntity
    {
        public TransmissionMode TransmissionMode { get; set; }

        public Addressing Addressing { get; set; }

        public int SlaveId { get; set; }
    }
}
