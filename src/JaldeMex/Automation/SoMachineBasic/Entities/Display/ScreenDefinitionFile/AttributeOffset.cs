namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile
{
    /// <summary>
    /// An offset a screen zone attribute can take.
    /// </summary>
    public class AttributeOffset
    {
        public int HorizontalOffset { get; set; }
        public int VerticalOffset { get; set; }
    }
}
