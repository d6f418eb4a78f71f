namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction
{
    /// <summary>
    /// A word (16-bit integer) parameter of a user function.
    /// </summary>
    public class UserFunctionWordObject : UserFunctionObject
    {
        public override UserFunctionObjectCompiledType CompiledType
        {
            get { return UserFunctionObjectCompiledType.UserFunctionWordObject; }
        }
    }
}
