namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects
{
    /// <summary>
    /// Constant floating point word (%KFi).
    /// </summary>
    public class ConstantFloat : ConstantObject
    {
        public float Value { get; set; }
    }
}
