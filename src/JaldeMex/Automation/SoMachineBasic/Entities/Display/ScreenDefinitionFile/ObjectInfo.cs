namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile
{
    /// <summary>
    /// The place of one object in a screen zone and the widget it is linked to.
    /// </summary>
    public class ObjectInfo
    {
        public int VerticalOffset { get; set; }
        public int HorizontalOffset { get; set; }
        public int ObjectWidgetLink { get; set; }
    }
}
