using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities;

namespace PersistenceLayer.Tests.Samples
{
    /// <summary>
    /// A project holding at least one object of every entity kind that a project file carries,
    /// with values other than the defaults. Each part is filled by its own file.
    /// </summary>
    internal static partial class SampleProject
    {
        public static ProjectDescriptor Create(string fullName)
        {
            var descriptor = new ProjectDescriptor(true)
            {
                ManagementLevel = ManagementLevel.Extendable,
                Name = "Sample",
                FullName = fullName
            };
            AddHardware(descriptor);
            AddSoftwareObjects(descriptor);
            AddPrograms(descriptor);
            AddDisplayPropertiesAndReport(descriptor);
            return descriptor;
        }
    }
}
