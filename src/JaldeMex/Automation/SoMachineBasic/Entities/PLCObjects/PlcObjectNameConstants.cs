namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects
{
    /// <summary>
    /// Address prefixes of the PLC objects whose prefix is shared with other code.
    /// </summary>
    public static class PlcObjectNameConstants
    {
        public const string GrafcetStepNameConstant = "%X";

        public const string SystemWordNameConstant = "%SW";

        public const string MotionTaskTableNameConstant = "%MT";
    }
}
