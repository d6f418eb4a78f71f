using System.IO;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Common.CommonHelper.Exceptions;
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

            Assert.Equal(TestServices.WithNumberedGuids(written), TestServices.WithNumberedGuids(File.ReadAllText(path)));
            SampleProject.AssertHardware(loaded);
            SampleProject.AssertSoftwareObjects(loaded);
            SampleProject.AssertPrograms(loaded);
            SampleProject.AssertDisplayPropertiesAndReport(loaded);
        }

        [Fact]
        public void Load_RefusesFilesWithoutAProjectRootOrWithAnUnknownLevel()
        {
            string folder = TestServices.NewFolder();
            string noRoot = Path.Combine(folder, "noroot.smbp");
            string unknownLevel = Path.Combine(folder, "unknownlevel.smbp");
            File.WriteAllText(noRoot, "<Other><ProjectVersion>4.6</ProjectVersion></Other>");
            File.WriteAllText(unknownLevel, "<ProjectDescriptor><ProjectVersion>4.6</ProjectVersion><ManagementLevel>NoSuchLevel</ManagementLevel></ProjectDescriptor>");
            var service = TestServices.CreateProjectPersistence();

            Assert.Null(service.Load(noRoot, null));
            var error = Assert.Throws<ManagementLevelException>(() => service.Load(unknownLevel, null));
            Assert.Equal(ManagementLevelErrorType.ManagementLevelIsNull, error.ErrorType);
        }
    }
}
