namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// A request the IO scanner sends once to initialize a scanned device.
    /// </summary>
    public class SerialLineIoScannerInitRequestEntity
    {
        public int RequestId { get; set; }

        public IoScannerInitRequestAccessType AccessType { get; set; }

        public string Offset { get; set; }

        public ushort Length { get; set; }

        public string InitializationValue { get; set; }

        public string Comment { get; set; }

        public bool CanEditInitRequest { get; set; }
    }
}
