namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// ASCII protocol settings of a serial line: frame start and end characters, length and timeout.
    /// </summary>
    public class SerialLineAsciiEntity
    {
        public bool StartCharacterEnabled { get; set; }

        public bool FirstEndCharacterEnabled { get; set; }

        public bool SecondEndCharacterEnabled { get; set; }

        public bool FrameLengthReceivedAvailable { get; set; }

        public bool FrameReceivedTimeoutAvailable { get; set; }

        public bool SendFrameCharacter { get; set; }

        public int StartCharacter { get; set; }

        public int FirstEndCharacter { get; set; }

        public int FrameLengthReceived { get; set; }

        public int FrameReceivedTimeout { get; set; }

        public int SecondEndCharacter { get; set; }
    }
}
