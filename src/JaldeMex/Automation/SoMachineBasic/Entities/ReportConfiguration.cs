/*
 * Groups the report's page layout with its sections; the constructor fills both, so a new
 * configuration starts with no sections and A4 paper, never null parts.
 */
using System.Collections.ObjectModel;
using JaldeMex.Automation.SoMachineBasic.Entities.Report;

namespace JaldeMex.Automation.SoMachineBasic.Entities
{
    /// <summary>
    /// The project report: its page setup and its sections.
    /// </summary>
    public class ReportConfiguration
    {
        public ReportConfiguration()
        {
            SubReportConfigurations = new Collection<SubReportConfiguration>();
            PageSetup = new PageSetup();
        }

        public Collection<SubReportConfiguration> SubReportConfigurations { get; set; }

        public PageSetup PageSetup { get; set; }
    }
}
