using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects
{
    /// <summary>
    /// A user function block copied along with a program, with its insertion order.
    /// </summary>
    public class NestedUdfb
    {
        public UserFunctionBlockPou UserFunctionBlockPou { get; set; }

        public int InsertionOrder { get; set; }
    }
}
