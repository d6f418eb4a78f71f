namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum
{
    /// <summary>
    /// The built-in function a display action runs.
    /// </summary>
    public enum FunctionType
    {
        NavClear
    }
}
