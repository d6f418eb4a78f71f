namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.PlcBehavior
{
    /// <summary>
    /// The character that ends a string in the controller; files store the member name.
    /// </summary>
    public enum StringEndChars
    {
        Null
    }
}
