namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects
{
    /// <summary>
    /// A reflex output of a fast counter and the threshold zones that drive it.
    /// </summary>
    public class ReflexOutput
    {
        public uint Index { get; set; }

        public bool Activated { get; set; }

        public bool LessThanS0 { get; set; }

        public bool GreaterOrEqualThanS0 { get; set; }

        public bool GreaterOrEqualThanS1 { get; set; }

        public bool Editable { get; set; }
    }
}
