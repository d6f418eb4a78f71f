using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction
{
    /// <summary>
    /// Base of the parameters of a user function: role, displayed and compiled addresses.
    /// </summary>
    public abstract class UserFunctionObject : BasePlcObject
    {
        /// <summary>
        /// The concrete kind, fixed by the derived class; the reader builds the object from it.
        /// </summary>
        public abstract UserFunctionObjectCompiledType CompiledType { get; }

        public UserFunctionObjectType Type { get; set; }

        public string DisplayedAddress { get; set; }

        public string CompiledAddress { get; set; }
    }
}
