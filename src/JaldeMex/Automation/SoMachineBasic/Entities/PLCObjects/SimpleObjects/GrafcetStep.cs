namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects
{
    /// <summary>
    /// Grafcet step bit (%Xi, one-based).
    /// </summary>
    public class GrafcetStep : BasePlcObject
    {
    }
}
