namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// A register exchanged by an IO scanner channel (%IWN).
    /// </summary>
    public class RegisterIoScanner : BasePlcObject
    {
        public RegisterIoScanner()
        {
            Channel = string.Empty;
        }

        public string Channel { get; set; }

        public short FallbackValue { get; set; }
    }
}
