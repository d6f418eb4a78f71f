using System.IO;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.UserLabels;
using JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties;

namespace JaldeMex.Automation.SoMachineBasic.Entities
{
    /// <summary>
    /// A whole project: its level, name and file, software, hardware, display, properties and report; it holds its file while reserved.
    /// </summary>
    public class ProjectDescriptor
    {
        /// <summary>
        /// Open on the project file while the project is reserved; other processes may read the file but not write it.
        /// </summary>
        private FileStream _reservation;

        public ProjectDescriptor()
            : this(true)
        {
        }

        /// <summary>
        /// With initialize, the software, hardware, global properties and report parts are created (a new project; the display parts stay null); without, they stay null for a loader to fill.
        /// </summary>
        public ProjectDescriptor(bool initialize)
        {
            if (initialize)
            {
                SoftwareConfiguration = new SoftwareConfiguration();
                HardwareConfiguration = new HardwareConfiguration();
                GlobalProperties = new GlobalProperties(true);
                ReportConfiguration = new ReportConfiguration();
            }
        }

        public ManagementLevel ManagementLevel { get; set; }

        public string Name { get; set; }

        public string FullName { get; set; }

        public SoftwareConfiguration SoftwareConfiguration { get; set; }

        public HardwareConfiguration HardwareConfiguration { get; set; }

        public DisplayUserLabelsConfiguration DisplayUserLabelsConfiguration { get; set; }

        public KP_Application DisplayConfiguration { get; set; }

        public GlobalProperties GlobalProperties { get; set; }

        public ReportConfiguration ReportConfiguration { get; set; }

        /// <summary>
        /// Opens the project file at path and keeps it open (shared for reading only) until ReleaseProject.
        /// </summary>
        public void ReserveProject(string path)
        {
            ReleaseProject();
            _reservation = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            FullName = path;
        }

        /// <summary>
        /// Closes the project file held by ReserveProject, if any.
        /// </summary>
        public void ReleaseProject()
        {
            if (_reservation != null)
            {
                _reservation.Dispose();
                _reservation = null;
            }
        }
    }
}
