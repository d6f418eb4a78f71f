using System;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// A modem connection: the serial settings plus phone number, port and AT commands.
    /// </summary>
    public class SerialLineConfigurationEntity : BaseSerialLineEntity
    {
        public SerialLineConfigurationEntity()
        {
            Id = Guid.NewGuid();
        }

        public Guid Id { get; set; }

        public string PhoneNumber { get; set; }

        public string ModemPort { get; set; }

        public string AtInitCommand { get; set; }

        public string EscapeChars { get; set; }

        public bool AutomaticTimeBetweenFrames { get; set; }

        public ModemDataBits ModemDataBits { get; set; }
    }
}
