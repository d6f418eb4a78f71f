using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile
{
    /// <summary>
    /// The attribute of a screen zone and the alignments, font sizes and offsets it allows.
    /// </summary>
    public class AttributeList
    {
        public AttributeList()
        {
            Alignments = new Collection<AttributeAlignment>();
            FontsSize = new Collection<AttributeFont>();
            Offsets = new Collection<AttributeOffset>();
        }

        public AttributeType Type { get; set; }
        public Collection<AttributeAlignment> Alignments { get; set; }
        public Collection<AttributeFont> FontsSize { get; set; }
        public Collection<AttributeOffset> Offsets { get; set; }
    }
}
