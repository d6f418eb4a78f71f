using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.PlcBehavior;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program
{
    /// <summary>
    /// How the controller starts, stops and guards its scan: starting mode, run/stop input, watchdog, fallback and string end.
    /// </summary>
    public class CpuBehaviorConfiguration
    {
        public CpuBehaviorConfiguration()
        {
            StringEndChar = StringEndChars.Null;
        }

        public StartingModeEnum StartingMode { get; set; }

        public string RunStopAddress { get; set; }

        public bool AutoSaveRamOnEeprom { get; set; }

        public int WatchdogPeriod { get; set; }

        public bool MaintainOnFallback { get; set; }

        public StringEndChars StringEndChar { get; set; }
    }
}
