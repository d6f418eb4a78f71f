using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock
{
    /// <summary>
    /// A named output of a user function block, bound to the output object at its position.
    /// </summary>
    public class UserDefineFunctionBlockOutput
    {
        public int Index { get; set; }

        public string Name { get; set; }

        public UserFunctionObject UserFunctionObject { get; set; }
    }
}
