namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive
{
    /// <summary>
    /// Drive block that clears the errors of a drive.
    /// </summary>
    public class McResetAtv : DriveFunctionBlockBase
    {
        public McResetAtv()
        {
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_Reset_ATV"; }
        }
    }
}
