namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// Shift bit register (%SBRi): the symbols of its bits and the last bit written.
    /// </summary>
    public class ShiftBitRegister : BasePlcObject
    {
        private const int BitCount = 16;

        public ShiftBitRegister()
        {
            BitSymbols = new string[BitCount];
        }

        public int LastWritenBit { get; set; }

        public string[] BitSymbols { get; set; }
    }
}
