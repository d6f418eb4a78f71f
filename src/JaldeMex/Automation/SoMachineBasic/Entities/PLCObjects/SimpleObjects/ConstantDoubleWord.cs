namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects
{
    /// <summary>
    /// Constant double word (%KDi).
    /// </summary>
    public class ConstantDoubleWord : ConstantObject
    {
        public int Value { get; set; }
    }
}
