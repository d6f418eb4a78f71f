namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects
{
    /// <summary>
    /// A discrete output with its status and fallback value.
    /// </summary>
    public class DiscretOutput : BasePlcObject
    {
        public bool Status { get; set; }

        public bool FallbackValue { get; set; }
    }
}
