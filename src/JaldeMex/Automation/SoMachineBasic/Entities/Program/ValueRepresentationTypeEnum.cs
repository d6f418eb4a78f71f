namespace JaldeMex.Automation.SoMachineBasic.Entities.Program
{
    /// <summary>
    /// How a watch list shows a value; files store the member name.
    /// </summary>
    public enum ValueRepresentationTypeEnum
    {
        Default
    }
}
