using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste
{
    /// <summary>
    /// Copy/paste payload holding IL/ladder POUs of the master task.
    /// </summary>
    public class MastIlLadderPouCopyPaste : ProgramCopyPaste
    {
        public MastIlLadderPouCopyPaste()
        {
            Pous = new Collection<IlLadderPou>();
        }

        public Collection<IlLadderPou> Pous { get; set; }
    }
}
