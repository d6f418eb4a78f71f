namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.UserDefineFunctionBlock
{
    /// <summary>
    /// One input or output of a user function block: its position and name.
    /// </summary>
    public class UserFunctionBlockIo
    {
        public int Index { get; set; }

        public string Name { get; set; }
    }
}
