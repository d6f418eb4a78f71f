using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock
{
    /// <summary>
    /// A named input of a user function block, bound to the input object at its position.
    /// </summary>
    public class UserDefineFunctionBlockInput
    {
        public int Index { get; set; }

        public string Name { get; set; }

        public UserFunctionObject UserFunctionObject { get; set; }
    }
}
