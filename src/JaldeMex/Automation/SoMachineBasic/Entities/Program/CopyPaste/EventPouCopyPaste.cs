/*
 * Copy/paste payload that adds event POUs to the shared objects carried by ProgramCopyPaste.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste
{
    /// <summary>
    /// Copy/paste payload holding event POUs.
    /// </summary>
    public class EventPouCopyPaste : ProgramCopyPaste
    {
        public EventPouCopyPaste()
        {
            // Starts empty so the POUs being copied can simply be added.
            EventPous = new Collection<EventPou>();
        }

        public Collection<EventPou> EventPous { get; set; }
    }
}
