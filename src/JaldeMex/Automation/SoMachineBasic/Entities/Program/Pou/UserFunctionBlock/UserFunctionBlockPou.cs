using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock
{
    /// <summary>
    /// A user function block: a user function with named inputs and outputs and local function blocks.
    /// </summary>
    public class UserFunctionBlockPou : UserFunctionPou
    {
        public UserFunctionBlockPou()
        {
            Inputs = new Collection<UserDefineFunctionBlockInput>();
            Outputs = new Collection<UserDefineFunctionBlockOutput>();
            TemplateFunctionBlocks = new Collection<TemplateFunctionBlock>();
        }

        public UserFunctionBlockPou(ManagementLevel managementLevel)
            : this()
        {
            ManagementLevel = managementLevel;
        }

        /// <summary>
        /// The management level the block was created for.
        /// </summary>
        public ManagementLevel ManagementLevel { get; set; }

        public Collection<UserDefineFunctionBlockInput> Inputs { get; set; }

        public Collection<UserDefineFunctionBlockOutput> Outputs { get; set; }

        public Collection<TemplateFunctionBlock> TemplateFunctionBlocks { get; set; }
    }
}
