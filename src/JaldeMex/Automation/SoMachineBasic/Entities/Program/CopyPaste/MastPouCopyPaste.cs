using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste
{
    /// <summary>
    /// Copy/paste payload holding master task POUs: the first IL/ladder POUs, the grafcet POUs and the last IL/ladder POUs.
    /// </summary>
    public class MastPouCopyPaste : ProgramCopyPaste
    {
        public MastPouCopyPaste()
        {
            FirstPous = new Collection<IlLadderPou>();
            GrafcetPous = new Collection<GrafcetPou>();
            LastPous = new Collection<IlLadderPou>();
        }

        public Collection<IlLadderPou> FirstPous { get; set; }

        public Collection<GrafcetPou> GrafcetPous { get; set; }

        public Collection<IlLadderPou> LastPous { get; set; }
    }
}
