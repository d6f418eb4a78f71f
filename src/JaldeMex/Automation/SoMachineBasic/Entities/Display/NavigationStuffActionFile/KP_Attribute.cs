using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// An attribute of a display object and the data it is bound to.
    /// </summary>
    public class KP_Attribute
    {
        public IDataObject DataObject { get; set; }
        public KP_AttributeTypeEnum Type { get; set; }
    }
}
