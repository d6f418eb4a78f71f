namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction
{
    /// <summary>
    /// The concrete kind of a user function object, named after its class; files store the member name.
    /// </summary>
    public enum UserFunctionObjectCompiledType
    {
        UserFunctionWordObject,
        UserFunctionDoubleObject,
        UserFunctionFloatObject
    }
}
