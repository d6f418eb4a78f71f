namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// One step of a drum: whether it is used and available.
    /// </summary>
    public class Step
    {
        public Step()
        {
            Available = true;
        }

        public bool Used { get; set; }

        public bool Available { get; set; }
    }
}
