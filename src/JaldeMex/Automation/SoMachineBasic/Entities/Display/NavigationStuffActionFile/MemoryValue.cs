using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// A memory object (word, or one bit of it) shown on the display.
    /// </summary>
    public class MemoryValue : IDataObject
    {
        public int Address { get; set; }
        public bool HexFlag { get; set; }
        public MemoryType TypeMemory { get; set; }
        public bool IsBit { get; set; }
        public ushort BitIndex { get; set; }
    }
}
