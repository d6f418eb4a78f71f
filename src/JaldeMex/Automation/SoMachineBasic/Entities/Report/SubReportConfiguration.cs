using System;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Report
{
    /// <summary>
    /// One section of the project report: whether it is printed and whether it lists only the used data.
    /// </summary>
    public class SubReportConfiguration
    {
        public Guid Id { get; set; }

        public bool IsActivated { get; set; }

        public bool PrintOnlyUsedData { get; set; }
    }
}
