namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction
{
    /// <summary>
    /// The role of a user function object: input or output of the function; files store the member name.
    /// </summary>
    public enum UserFunctionObjectType
    {
        VarInput,
        VarOutput
    }
}
