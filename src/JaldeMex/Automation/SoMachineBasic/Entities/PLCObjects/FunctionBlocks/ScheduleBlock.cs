/*
 * Holds the settings of one schedule block: whether it is configured, its output bit as text, a
 * start and end date, and one flag per weekday.
 */
using System;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// Schedule block (%SCHi): the output bit it sets between two dates on the chosen days.
    /// </summary>
    public class ScheduleBlock : BasePlcObject
    {
        public ScheduleBlock()
        {
            // Start and end begin equal, and every day flag begins false, so a new block selects
            // no day until these are set.
            StartDate = new DateTime(2012, 1, 1, 0, 0, 0, 0);
            EndDate = new DateTime(2012, 1, 1, 0, 0, 0, 0);
        }

        public bool Configured { get; set; }

        public string OutputBit { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public bool Monday { get; set; }

        public bool Tuesday { get; set; }

        public bool Wednesday { get; set; }

        public bool Thursday { get; set; }

        public bool Friday { get; set; }

        public bool Saturday { get; set; }

        public bool Sunday { get; set; }
    }
}
