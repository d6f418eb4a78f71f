namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects
{
    /// <summary>
    /// Constant word (%KWi).
    /// </summary>
    public class ConstantWord : ConstantObject
    {
        public short Value { get; set; }
    }
}
