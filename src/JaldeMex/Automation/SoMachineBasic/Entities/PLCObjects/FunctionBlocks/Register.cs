using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// Register block (%Ri) and its type.
    /// </summary>
    public class Register : BasePlcObject
    {
        public Register()
        {
            Type = RegisterTypeEnum.R_TRIG;
        }

        public RegisterTypeEnum Type { get; set; }
    }
}
