/*
 * Holds one display zone object: data-bound flags plus attribute and action lists, both created
 * empty.
 */
using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// An object of a display zone: its visibility, attributes and actions.
    /// </summary>
    public class KP_Object
    {
        public KP_Object()
        {
            Attributes = new Collection<KP_Attribute>();
            Actions = new Collection<KP_Action>();
        }

        public int Id { get; set; }
        /// <summary>
        /// Each flag may be any IDataObject, such as a MemoryValue or NullValue, and stays null
        /// until set.
        /// </summary>
        public IDataObject IsSelectable { get; set; }
        public IDataObject IsVisible { get; set; }
        public IDataObject IsEditable { get; set; }
        public Collection<KP_Attribute> Attributes { get; set; }
        public Collection<KP_Action> Actions { get; set; }
    }
}
