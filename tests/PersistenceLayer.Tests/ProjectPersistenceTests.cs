using System.IO;
using JaldeMex.Automation.SoMachineBasic.Entities;
using PersistenceLayer.Tests.Samples;
using Xunit;

namespace PersistenceLayer.Tests
{
    public class ProjectPersistenceTests
    {
        [Fact]
        public void SaveLoadSave_GivesIdenticalFiles()
        {
            string path = Path.Combine(TestServices.NewFolder(), "sample.smbp");
            File.WriteAllText(path, string.Empty);
            var service = TestServices.CreateProjectPersistence();
            ProjectDescriptor descriptor = SampleProject.Create(path);

            service.Save(descriptor);
            descriptor.ReleaseProject();
            string written = File.ReadAllText(path);
            ProjectDescriptor loaded = service.Load(path, null);
            service.Save(loaded);
            loaded.ReleaseProject();

            Assert.Equal(written, File.ReadAllText(path));
        }
    }
}
