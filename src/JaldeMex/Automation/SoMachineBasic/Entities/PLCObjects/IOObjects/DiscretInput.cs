/*
 * Settings of one discrete input, including the event it can trigger through Deactivation,
 * Priority and SubroutineNumber. Only Priority is given a starting value.
 */
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects
{
    /// <summary>
    /// A discrete input with its filtering, latch, run/stop and event settings.
    /// </summary>
    public class DiscretInput : BasePlcObject
    {
        public DiscretInput()
        {
            // A new input starts at priority 7. The enum properties take their first members, FA,
            // Deactivation, FADI and DLAT, and SubroutineNumber stays null.
            Priority = 7;
        }

        public Filterings Filtering { get; set; }

        public bool Latched { get; set; }

        public bool RunStop { get; set; }

        public TriggerEventTypeEnum Deactivation { get; set; }

        public int Priority { get; set; }

        public string SubroutineNumber { get; set; }

        public DIFilterings DIFiltering { get; set; }

        public DILatch DILatch { get; set; }
    }
}
