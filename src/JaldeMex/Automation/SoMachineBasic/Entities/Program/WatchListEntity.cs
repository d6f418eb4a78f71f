using System.Collections.ObjectModel;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program
{
    /// <summary>
    /// A named watch list and its watched items.
    /// </summary>
    public class WatchListEntity
    {
        public WatchListEntity()
        {
            WatchListItemEntities = new Collection<WatchListItemEntity>();
        }

        public string Name { get; set; }

        public Collection<WatchListItemEntity> WatchListItemEntities { get; set; }
    }
}
