namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum
{
    /// <summary>
    /// What a display object attribute stands for.
    /// </summary>
    public enum KP_AttributeTypeEnum
    {
        DataObject
    }
}
