using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects
{
    /// <summary>
    /// A user function copied along with a program, with its insertion order.
    /// </summary>
    public class NestedUdf
    {
        public UserFunctionPou UserFunctionPou { get; set; }

        public int InsertionOrder { get; set; }
    }
}
