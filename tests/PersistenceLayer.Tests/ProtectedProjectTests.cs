/*
 * Tests saving and reading project files with and without password protection, and refusing a file
 * whose version is too new. Each test writes a sample project into a fresh folder from
 * TestServices.NewFolder, saves it through the shared service and releases the in-memory
 * descriptor. It then reads the file back, either fully through Load or through the lighter
 * information readers, and compares the results with the descriptor it saved. The last test writes
 * a file one minor version above TestServices.MaxVersion by hand and checks that Load and
 * IsCryptedProject both reject it with ProjectVersionNotSupported.
 */
using System;
using System.IO;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Common.CommonHelper;
using JaldeMex.Automation.SoMachineBasic.Common.CommonHelper.Exceptions;
using JaldeMex.Automation.SoMachineBasic.Entities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;
using JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer;
using PersistenceLayer.Tests.Samples;
using Xunit;

namespace PersistenceLayer.Tests
{
    public class ProtectedProjectTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so each test gets its own
        /// service from TestServices.CreateProjectPersistence.
        /// </summary>
        private readonly ProjectPersistenceService _service = TestServices.CreateProjectPersistence();

        [Fact]
        public void ProtectedSaveAndLoad_KeepsTheDescriptorEncrypted()
        {
            string path = Path.Combine(TestServices.NewFolder(), "protected.smbp");
            ProjectDescriptor descriptor = SampleProject.Create(path);
            // Turning protection on and setting a password makes Save write the encrypted form
            // that the assertions below look for.
            descriptor.GlobalProperties.ProjectProtection.Active = true;
            descriptor.GlobalProperties.ProjectProtection.Password = SStringHelper.Initialize("secret");

            _service.Save(descriptor);
            // The descriptor is released before the file is read back, but it is still used
            // afterwards as the expected values in the comparisons.
            descriptor.ReleaseProject();
            ProjectDescriptor loaded = _service.Load(path, null);

            // The raw text must hold the CryptedProject wrapper and no plain SoftwareConfiguration
            // section, yet still carry the project name in readable form.
            string text = File.ReadAllText(path);
            Assert.Contains("<CryptedProject", text);
            Assert.DoesNotContain("SoftwareConfiguration", text);
            Assert.Contains(descriptor.GlobalProperties.ProjectInformations.Name, text);
            // IsCryptedProject returns a pair: whether the file is encrypted, and its version. A
            // file that was just saved carries TestServices.MaxVersion.
            Assert.Equal(new Tuple<bool, Version>(true, TestServices.MaxVersion), _service.IsCryptedProject(path));
            Assert.NotEmpty(_service.GetRawBytesFromCryptedProject(path, TestServices.MaxVersion));
            // The password is stored through SStringHelper.Initialize, so it is checked after
            // SStringHelper.Decode turns it back into the plain value.
            Assert.Equal("secret", SStringHelper.Decode(loaded.GlobalProperties.ProjectProtection.Password));
            // The whole round trip is checked: both descriptors are serialized with
            // TestServices.ToXml and passed through WithNumberedGuids before the strings are
            // compared.
            Assert.Equal(TestServices.WithNumberedGuids(TestServices.ToXml(descriptor)), TestServices.WithNumberedGuids(TestServices.ToXml(loaded)));
        }

        /// <summary>
        /// This theory runs once on a plain file and once on a protected one, so every information
        /// reader must give the same answers in both cases.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void InformationReaders_ReadPlainAndProtectedFiles(bool isProtected)
        {
            string path = Path.Combine(TestServices.NewFolder(), "infos.smbp");
            ProjectDescriptor descriptor = SampleProject.Create(path);
            descriptor.GlobalProperties.ProjectProtection.Active = isProtected;
            _service.Save(descriptor);
            descriptor.ReleaseProject();

            // Item1 is the CPU reference and Item2 is the management level, as the asserts below
            // show.
            Tuple<string, ManagementLevel> infos = _service.GetInfosFromProjectLoading(path);
            ProjectInformations projectInformations = _service.GetProjectInfosFromTemplates(path);
            CartridgeObject cartridge = _service.GetCatridgesFromTemplates(path, 1);

            Assert.Equal(isProtected, _service.IsCryptedProject(path).Item1);
            Assert.Equal(descriptor.HardwareConfiguration.Plc.Cpu.Reference, infos.Item1);
            Assert.Equal(descriptor.ManagementLevel, infos.Item2);
            Assert.Equal(descriptor.GlobalProperties.ProjectInformations.Name, projectInformations.Name);
            Assert.Equal(descriptor.GlobalProperties.ProjectInformations.Description, projectInformations.Description);
            Assert.Equal(descriptor.HardwareConfiguration.Plc.Cartridge1.Reference, cartridge.Reference);
            // Asking for cartridge 3 gives null rather than an exception.
            Assert.Null(_service.GetCatridgesFromTemplates(path, 3));
        }

        [Fact]
        public void FileAboveTheMaximumVersion_IsRefused()
        {
            string path = Path.Combine(TestServices.NewFolder(), "future.smbp");
            // Only the minor number goes up. For example, if MaxVersion were 2.5, this would give
            // 2.6.
            Version above = new Version(TestServices.MaxVersion.Major, TestServices.MaxVersion.Minor + 1);
            // The file holds nothing but the version element. Because both calls fail with the
            // version error, the version is evidently checked before any other content is needed.
            File.WriteAllText(path, "<ProjectDescriptor><ProjectVersion>" + above + "</ProjectVersion></ProjectDescriptor>");

            var loadError = Assert.Throws<ManagementLevelException>(() => _service.Load(path, null));
            var checkError = Assert.Throws<ManagementLevelException>(() => _service.IsCryptedProject(path));

            Assert.Equal(ManagementLevelErrorType.ProjectVersionNotSupported, loadError.ErrorType);
            Assert.Equal(ManagementLevelErrorType.ProjectVersionNotSupported, checkError.ErrorType);
        }
    }
}
