/*
 * Holds the serial settings shared by serial line and modem entities; the constructor supplies the
 * defaults.
 */
namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// Base of the serial line settings: baud rate, framing, modem and timings.
    /// </summary>
    public abstract class BaseSerialLineEntity : ConfigurationParametersContainerBase
    {
        /// <summary>
        /// The defaults are 19200 baud, even parity and 8 data bits. StopBits keeps its first
        /// member, One, the timings stay at zero and ModemReference stays null.
        /// </summary>
        protected BaseSerialLineEntity()
        {
            Baud = BaudRate.Baud19200;
            Parity = Parity.Even;
            DataBits = DataBits.Bits8;
        }

        public BaudRate Baud { get; set; }

        public string ModemReference { get; set; }

        public Parity Parity { get; set; }

        public DataBits DataBits { get; set; }

        public StopBits StopBits { get; set; }

        public int TimeBetweenFrames { get; set; }

        public int ResponseTime { get; set; }
    }
}
