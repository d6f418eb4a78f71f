using System.Linq;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.UserDefineFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects
{
    /// <summary>
    /// Project-wide upkeep of the PLC object collections.
    /// </summary>
    public static class PlcObjects
    {
        /// <summary>
        /// Removes the user-defined function blocks whose POU (by name) no longer exists; with updatePouIds, the others get their POU's id.
        /// </summary>
        public static void UpdateUdfbCollection(ProjectDescriptor projectDescriptor, bool updatePouIds)
        {
            SoftwareConfiguration softwareConfiguration = projectDescriptor.SoftwareConfiguration;
            foreach (UserDefineFunctionBlock block in softwareConfiguration.UserDefineFunctionBlocks.ToList())
            {
                UserFunctionBlockPou pou = softwareConfiguration.UserFunctionBlockPous.FirstOrDefault(p => p.Name == block.UserDefineFunctionPouName);
                if (pou == null)
                {
                    softwareConfiguration.UserDefineFunctionBlocks.Remove(block);
                }
                else if (updatePouIds)
                {
                    block.UserDefineFunctionPouId = pou.Id;
                }
            }
        }
    }
}
