namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile
{
    /// <summary>
    /// A named screen of the screen definition file.
    /// </summary>
    public class ScreenSummary
    {
        public string ScreenName { get; set; }
        public Screen Screen { get; set; }
    }
}
