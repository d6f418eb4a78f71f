using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile
{
    /// <summary>
    /// A zone of a screen: its attributes, object size, display mode, list value and objects.
    /// </summary>
    public class Zone
    {
        public Zone()
        {
            ObjectsInfo = new Collection<ObjectInfo>();
        }

        public int ZoneId { get; set; }
        public AttributeList Attributes { get; set; }
        public ObjectZone ObjectZone { get; set; }
        public DisplayMode DisplayMode { get; set; }
        public ListValue ListValue { get; set; }
        public Collection<ObjectInfo> ObjectsInfo { get; set; }
    }
}
