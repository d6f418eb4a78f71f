namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive
{
    /// <summary>
    /// Drive block that reads the status of a drive.
    /// </summary>
    public class McReadStatusAtv : DriveFunctionBlockBase
    {
        public McReadStatusAtv()
        {
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_ReadSts_ATV"; }
        }
    }
}
