namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction
{
    /// <summary>
    /// A double word (32-bit integer) parameter of a user function.
    /// </summary>
    public class UserFunctionDoubleObject : UserFunctionObject
    {
        public override UserFunctionObjectCompiledType CompiledType
        {
            get { return UserFunctionObjectCompiledType.UserFunctionDoubleObject; }
        }
    }
}
