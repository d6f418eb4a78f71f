namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// Step counter (%SCi): the symbols of its steps.
    /// </summary>
    public class StepCounter : BasePlcObject
    {
        private const int StepCount = 256;

        public StepCounter()
        {
            StepSymbols = new string[StepCount];
        }

        public string[] StepSymbols { get; set; }
    }
}
