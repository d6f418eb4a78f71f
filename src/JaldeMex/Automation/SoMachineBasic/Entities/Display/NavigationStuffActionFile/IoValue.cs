using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// An I/O channel value shown on the display.
    /// </summary>
    public class IoValue : IDataObject
    {
        public int Module { get; set; }
        public int Channel { get; set; }
        public bool HexFlag { get; set; }
        public IOType TypeIO { get; set; }
    }
}
