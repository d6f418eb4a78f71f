using System.Drawing.Printing;
using DevExpress.XtraReports.UI;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Report
{
    /// <summary>
    /// The page layout of the project report: paper, orientation, unit and margins.
    /// </summary>
    public class PageSetup
    {
        public PageSetup()
        {
            PaperKind = PaperKind.A4;
        }

        public bool IsLandscape { get; set; }

        public PaperKind PaperKind { get; set; }

        public ReportUnit ReportUnit { get; set; }

        public double Top { get; set; }

        public double Bottom { get; set; }

        public double Left { get; set; }

        public double Right { get; set; }
    }
}
