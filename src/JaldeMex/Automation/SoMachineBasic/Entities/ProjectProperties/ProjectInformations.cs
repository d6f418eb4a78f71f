namespace JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties
{
    /// <summary>
    /// The project's name, description and photo.
    /// </summary>
    public class ProjectInformations
    {
        public ProjectInformations()
            : this(true)
        {
        }

        /// <summary>
        /// With initialize, every text starts empty; without, they stay null for a reader to fill.
        /// </summary>
        public ProjectInformations(bool initialize)
        {
            if (initialize)
            {
                Name = string.Empty;
                Description = string.Empty;
                Photo = string.Empty;
            }
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Photo { get; set; }
    }
}
