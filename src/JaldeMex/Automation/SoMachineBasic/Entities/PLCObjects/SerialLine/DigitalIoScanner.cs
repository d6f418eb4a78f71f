namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine
{
    /// <summary>
    /// A bit exchanged by an IO scanner channel (%IN).
    /// </summary>
    public class DigitalIoScanner : BasePlcObject
    {
        public DigitalIoScanner()
        {
            Channel = string.Empty;
        }

        public string Channel { get; set; }

        public short FallbackValue { get; set; }
    }
}
