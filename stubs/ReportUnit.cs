// Stand-in for the reporting library's ReportUnit enum (the library is not served by any
// registry). PageSetupAdapter parses and prints its member names; only those names matter here.
namespace DevExpress.XtraReports.UI
{
    /// <summary>
    /// The unit of measure of a report page.
    /// </summary>
    public enum ReportUnit
    {
        HundredthsOfAnInch,
        TenthsOfAMillimeter
    }
}
