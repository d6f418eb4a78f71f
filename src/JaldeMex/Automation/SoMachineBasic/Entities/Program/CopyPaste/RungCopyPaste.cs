/*
 * Copy/paste payload that adds IL/ladder rungs to the shared objects carried by ProgramCopyPaste.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste
{
    /// <summary>
    /// Copy/paste payload holding IL/ladder rungs.
    /// </summary>
    public class RungCopyPaste : ProgramCopyPaste
    {
        public RungCopyPaste()
        {
            // Starts empty so the rungs being copied can simply be added.
            Rungs = new Collection<RungEntity>();
        }

        public Collection<RungEntity> Rungs { get; set; }
    }
}
