namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum
{
    /// <summary>
    /// The template a display page is built from.
    /// </summary>
    public enum TemplateType
    {
        EMPTY
    }
}
