/*
 * Copy/paste payload that adds periodic POUs to the shared objects carried by ProgramCopyPaste.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste
{
    /// <summary>
    /// Copy/paste payload holding periodic POUs.
    /// </summary>
    public class PeriodicPouCopyPaste : ProgramCopyPaste
    {
        public PeriodicPouCopyPaste()
        {
            // Starts empty so the periodic POUs being copied can simply be added.
            PeriodicPous = new Collection<PeriodicPou>();
        }

        public Collection<PeriodicPou> PeriodicPous { get; set; }
    }
}
