using System;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.UserDefineFunctionBlock
{
    /// <summary>
    /// Instance of a user-defined function block in the program, linked to its POU by name and id.
    /// </summary>
    public class UserDefineFunctionBlock : FunctionBlockBase
    {
        public UserDefineFunctionBlock()
        {
        }

        public UserDefineFunctionBlock(ManagementLevel managementLevel)
        {
            ManagementLevel = managementLevel;
        }

        public override string AddressId
        {
            get { return "UDFB"; }
        }

        public ManagementLevel ManagementLevel { get; set; }

        public string UserDefineFunctionPouName { get; set; }

        public Guid UserDefineFunctionPouId { get; set; }
    }
}
