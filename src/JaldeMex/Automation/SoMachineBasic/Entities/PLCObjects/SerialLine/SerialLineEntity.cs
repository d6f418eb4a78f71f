/*
 * Describes one controller serial line: the shared physical settings, the chosen medium and
 * protocol, and one settings object for each protocol.
 */
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// A serial line of the controller: physical settings, protocol and the settings of each protocol.
    /// </summary>
    public class SerialLineEntity : BaseSerialLineEntity
    {
        /// <summary>
        /// All four protocol settings objects are created up front. Each one exists whatever
        /// Protocol is selected, and changing Protocol leaves the other objects' values untouched.
        /// </summary>
        public SerialLineEntity()
        {
            ModbusEntity = new SerialLineModbusEntity();
            AsciiEntity = new SerialLineAsciiEntity();
            DisplayEntity = new SerialLineDisplayEntity();
            IoScannerEntity = new SerialLineIoScannerEntity();
        }

        public SerialLineModbusEntity ModbusEntity { get; set; }

        public SerialLineAsciiEntity AsciiEntity { get; set; }

        public SerialLineDisplayEntity DisplayEntity { get; set; }

        public SerialLineIoScannerEntity IoScannerEntity { get; set; }

        public string InitCommand { get; set; }

        public PhysicalMedium PhysicalMedium { get; set; }

        /// <summary>
        /// Defaults to ModbusSerialLine, its first member; PhysicalMedium likewise defaults to
        /// Rs485.
        /// </summary>
        public Protocol Protocol { get; set; }

        public DynamiqueEnumType Polarization { get; set; }
    }
}
