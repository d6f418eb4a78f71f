using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste
{
    /// <summary>
    /// Copy/paste payload holding grafcet POUs of the master task.
    /// </summary>
    public class MastGrafcetPouCopyPaste : ProgramCopyPaste
    {
        public MastGrafcetPouCopyPaste()
        {
            GrafcetPous = new Collection<GrafcetPou>();
        }

        public Collection<GrafcetPou> GrafcetPous { get; set; }
    }
}
