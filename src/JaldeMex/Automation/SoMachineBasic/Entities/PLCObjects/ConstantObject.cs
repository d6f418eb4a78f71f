namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects
{
    /// <summary>
    /// Base of the constants (%KW, %KD, %KF), addressed from their index.
    /// </summary>
    public abstract class ConstantObject : BasePlcObject
    {
    }
}
