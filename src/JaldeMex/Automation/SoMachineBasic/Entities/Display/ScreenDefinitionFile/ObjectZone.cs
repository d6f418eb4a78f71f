namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile
{
    /// <summary>
    /// The size of the objects of a screen zone.
    /// </summary>
    public class ObjectZone
    {
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
