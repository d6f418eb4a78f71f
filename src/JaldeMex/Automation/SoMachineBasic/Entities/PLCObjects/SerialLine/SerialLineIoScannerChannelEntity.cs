/*
 * Describes one IO scanner channel: its read and write areas, trigger, cycle time and error
 * handling.
 */
namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// A cyclic read and/or write exchange between the IO scanner and a scanned device.
    /// </summary>
    public class SerialLineIoScannerChannelEntity
    {
        public int ChannelId { get; set; }

        public string Name { get; set; }

        public IoScannerChannelAccessType AccessType { get; set; }

        public IoScannerChannelTrigger Trigger { get; set; }

        public ushort CyclingTime { get; set; }

        public string MemoryBit { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// Offsets are stored as text, so this class enforces no numeric range on them. Lengths are
        /// unsigned 16-bit counts, from 0 to 65535.
        /// </summary>
        public string ReadOffset { get; set; }

        public ushort ReadLength { get; set; }

        public string WriteOffset { get; set; }

        public ushort WriteLength { get; set; }

        public bool CanEditChannel { get; set; }

        public IoScannerChannelErrorHandling ErrorHandling { get; set; }
    }
}
