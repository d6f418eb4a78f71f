using JaldeMex.Automation.SoMachineBasic.Entities;

namespace PersistenceLayer.Tests.Samples
{
    internal static partial class SampleProject
    {
        private static void AddDisplayPropertiesAndReport(ProjectDescriptor descriptor)
        {
        }
    }
}
