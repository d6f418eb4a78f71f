namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive
{
    /// <summary>
    /// Drive block that reads the motion state of a drive.
    /// </summary>
    public class McReadMotionStateAtv : DriveFunctionBlockBase
    {
        public McReadMotionStateAtv()
        {
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "MC_ReadMotionState_ATV"; }
        }
    }
}
