namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction
{
    /// <summary>
    /// A floating-point parameter of a user function.
    /// </summary>
    public class UserFunctionFloatObject : UserFunctionObject
    {
        public override UserFunctionObjectCompiledType CompiledType
        {
            get { return UserFunctionObjectCompiledType.UserFunctionFloatObject; }
        }
    }
}
