namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects
{
    /// <summary>
    /// A symbol given to an address that has no object of its own, such as a step of a step counter ("%SC2.5").
    /// </summary>
    public class CustomSymbol : BasePlcObject
    {
    }
}
