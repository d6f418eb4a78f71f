/*
 * Copy/paste payload of watch lists, each WatchListEntity carrying a name and its watched items;
 * the collection starts empty.
 */
using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste
{
    /// <summary>
    /// Copy/paste payload holding watch list entries.
    /// </summary>
    public class WatchListCopyPaste : ProgramCopyPaste
    {
        public WatchListCopyPaste()
        {
            WatchListEntities = new Collection<WatchListEntity>();
        }

        public Collection<WatchListEntity> WatchListEntities { get; set; }
    }
}
