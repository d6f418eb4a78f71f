namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive
{
    /// <summary>
    /// Drive block that enables or disables the power stage of a drive.
    /// </summary>
    public class McPowerAtv : DriveFunctionBlockBase
    {
        public McPowerAtv()
        {
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_Power_ATV"; }
        }
    }
}
