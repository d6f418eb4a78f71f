namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive
{
    /// <summary>
    /// Drive block that stops a drive.
    /// </summary>
    public class McStopAtv : DriveFunctionBlockBase
    {
        public McStopAtv()
        {
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_Stop_ATV"; }
        }
    }
}
