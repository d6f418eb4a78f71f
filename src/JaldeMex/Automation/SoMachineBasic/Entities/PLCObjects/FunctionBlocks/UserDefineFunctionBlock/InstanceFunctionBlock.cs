using JaldeMex.Automation.SoMachineBasic.Entities.Program;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.UserDefineFunctionBlock
{
    /// <summary>
    /// Instance of a local function block template inside a user function block, with the word object indexing it.
    /// </summary>
    public class InstanceFunctionBlock : BasePlcObject
    {
        public string InstanceAddress { get; set; }

        public int InstanceIndex { get; set; }

        public string TemplateAddress { get; set; }

        public ProgramElementTypes Type { get; set; }

        public UserFunctionWordObject IndexedUserFunctionObject { get; set; }
    }
}
