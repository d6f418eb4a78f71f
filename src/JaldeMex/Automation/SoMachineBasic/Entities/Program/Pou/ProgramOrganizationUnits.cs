using System;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou
{
    /// <summary>
    /// Base of the program organization units (POUs): name, section number and comment.
    /// </summary>
    public abstract class ProgramOrganizationUnits
    {
        /// <summary>
        /// Run-time id, not saved; given by SoftwareConfiguration.InitializePouRungIdsAndIndexes.
        /// </summary>
        public Guid Id { get; set; }

        public string Name { get; set; }

        public int SectionNumber { get; set; }

        public string Comment { get; set; }
    }
}
