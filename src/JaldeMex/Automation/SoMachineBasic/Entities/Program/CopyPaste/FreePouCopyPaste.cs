/*
 * Copy/paste payload that adds free POUs to the shared objects carried by ProgramCopyPaste.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste
{
    /// <summary>
    /// Copy/paste payload holding free POUs.
    /// </summary>
    public class FreePouCopyPaste : ProgramCopyPaste
    {
        public FreePouCopyPaste()
        {
            // Starts empty so the POUs being copied can simply be added.
            FreePous = new Collection<FreePou>();
        }

        public Collection<FreePou> FreePous { get; set; }
    }
}
