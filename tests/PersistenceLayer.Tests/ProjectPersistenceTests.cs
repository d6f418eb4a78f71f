/*
 * Saves and loads whole project files through the persistence service, each test in a new folder.
 * The checks cover several kinds of behaviour. A save, load and save must give the same file once
 * GUIDs are numbered, and Reload must pass through a temporary file. The optimized variants write
 * only what differs from a template and fill the descriptor they are given. Other tests check
 * refused files, encrypted user functions, a modem serial line and an emptied POU element. Each
 * test releases a saved descriptor before reading its file back. Template builds the same small
 * project on each call, so separate calls give equal baselines.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Common.CommonHelper.Exceptions;
using JaldeMex.Automation.SoMachineBasic.Entities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;
using PersistenceLayer.Tests.Samples;
using Xunit;

namespace PersistenceLayer.Tests
{
    public class ProjectPersistenceTests
    {
        [Fact]
        public void SaveLoadSave_GivesIdenticalFiles()
        {
            // A new folder per test, so files from different tests never collide.
            string path = Path.Combine(TestServices.NewFolder(), "sample.smbp");
            var service = TestServices.CreateProjectPersistence();
            ProjectDescriptor descriptor = SampleProject.Create(path);

            service.Save(descriptor);
            descriptor.ReleaseProject();
            string written = File.ReadAllText(path);
            // Loaded without a target descriptor, so the service builds a new one.
            ProjectDescriptor loaded = service.Load(path, null);
            service.Save(loaded);
            loaded.ReleaseProject();

            // GUIDs are replaced by numbers in order of appearance, so the two files are compared
            // on content and structure.
            Assert.Equal(TestServices.WithNumberedGuids(written), TestServices.WithNumberedGuids(File.ReadAllText(path)));
            // The file texts could match while the model is wrong, so the loaded descriptor's
            // values are checked directly as well.
            SampleProject.AssertHardware(loaded);
            SampleProject.AssertSoftwareObjects(loaded);
            SampleProject.AssertPrograms(loaded);
            SampleProject.AssertDisplayPropertiesAndReport(loaded);
        }

        [Fact]
        public void Reload_WritesTheTemporaryFileAndReadsItBack()
        {
            string folder = TestServices.NewFolder();
            string temporary = Path.Combine(folder, "reload.tmp");
            ProjectDescriptor descriptor = SampleProject.Create(Path.Combine(folder, "sample.smbp"));

            // Reload writes the descriptor to the given temporary path and returns a separate
            // descriptor read from it.
            ProjectDescriptor reloaded = TestServices.CreateProjectPersistence().Reload(descriptor, temporary);

            Assert.True(File.Exists(temporary));
            Assert.NotSame(descriptor, reloaded);
            Assert.Equal(TestServices.WithNumberedGuids(TestServices.ToXml(descriptor)), TestServices.WithNumberedGuids(TestServices.ToXml(reloaded)));
        }

        [Fact]
        public void QuickVariants_WriteOnlyTheChangesAndFillTheGivenDescriptor()
        {
            string folder = TestServices.NewFolder();
            string path = Path.Combine(folder, "quick.smbp");
            var service = TestServices.CreateProjectPersistence();
            ProjectDescriptor current = Template(path);
            // A symbol and a new POU are the only differences from the template passed to
            // OptimizedSave.
            current.SoftwareConfiguration.MemoryWords[1].Symbol = "CHANGED";
            var pou = new IlLadderPou { Name = "Main", SectionNumber = 1 };
            pou.RungEntities.Add(new RungEntity { Name = "First", MainComment = "Added after the template" });
            current.SoftwareConfiguration.MastPous.Add(pou);

            // The second argument is the baseline; only what differs from it is written to the
            // file.
            service.OptimizedSave(current, Template(path));
            current.ReleaseProject();
            string written = File.ReadAllText(path);
            ProjectDescriptor target = Template(path);
            // Given a template as target, the load fills that same object and returns it.
            ProjectDescriptor loaded = service.OptimizedLoad(path, target);
            ProjectDescriptor reloadTarget = Template(path);
            // Takes the changed project, the target to fill, the baseline and a temporary path.
            ProjectDescriptor reloaded = service.OptimizedReload(current, reloadTarget, Template(path), Path.Combine(folder, "quick.tmp"));

            // "UNCHANGED" also contains "CHANGED", so this check is meaningful only together with
            // the DoesNotContain check two lines down, which shows the unchanged symbols were left
            // out.
            Assert.Contains("CHANGED", written);
            Assert.Contains("Added after the template", written);
            Assert.DoesNotContain("UNCHANGED", written);
            // Both optimized reads return the very descriptor they were given to fill.
            Assert.Same(target, loaded);
            Assert.Same(reloadTarget, reloaded);
            // Template plus written changes must rebuild the whole project: both results serialize
            // to the same XML as the changed project.
            Assert.Equal(TestServices.ToXml(current), TestServices.ToXml(loaded));
            Assert.Equal(TestServices.ToXml(current), TestServices.ToXml(reloaded));
        }

        [Fact]
        public void Load_RefusesFilesWithoutAProjectRootOrWithAnUnknownLevel()
        {
            string folder = TestServices.NewFolder();
            string noRoot = Path.Combine(folder, "noroot.smbp");
            string unknownLevel = Path.Combine(folder, "unknownlevel.smbp");
            // The root is not ProjectDescriptor, which Load answers with null rather than an
            // exception.
            File.WriteAllText(noRoot, "<Other><ProjectVersion>4.6</ProjectVersion></Other>");
            // An unknown level name is reported the same way as a missing level, through a
            // ManagementLevelException with ErrorType ManagementLevelIsNull.
            File.WriteAllText(unknownLevel, "<ProjectDescriptor><ProjectVersion>4.6</ProjectVersion><ManagementLevel>NoSuchLevel</ManagementLevel></ProjectDescriptor>");
            var service = TestServices.CreateProjectPersistence();

            Assert.Null(service.Load(noRoot, null));
            var error = Assert.Throws<ManagementLevelException>(() => service.Load(unknownLevel, null));
            Assert.Equal(ManagementLevelErrorType.ManagementLevelIsNull, error.ErrorType);
        }

        [Fact]
        public void ProtectedUserFunctions_AreSavedEncryptedAndLoadedWholeAndLocked()
        {
            string path = Path.Combine(TestServices.NewFolder(), "protected-udf.smbp");
            var service = TestServices.CreateProjectPersistence();
            ProjectDescriptor descriptor = Template(path);
            // A password on each POU makes it protected, so its rung text must not appear as plain
            // text in the file.
            var function = new UserFunctionPou { Name = "Scale", SectionNumber = 1, Description = "Scales a value", Password = "pw" };
            function.RungEntities.Add(new RungEntity { Name = "ScaleRung", MainComment = "Scale rung text" });
            var block = new UserFunctionBlockPou { Name = "Valve", SectionNumber = 1, Description = "Valve block", Password = "pw" };
            block.RungEntities.Add(new RungEntity { Name = "ValveRung", MainComment = "Valve rung text" });
            // The object and the block input share Index 0 and the name Open, so the link between
            // them can be checked after loading.
            block.UserFunctionObjects.Add(new UserFunctionWordObject { Index = 0, Symbol = "Open", Type = UserFunctionObjectType.VarInput, DisplayedAddress = "%IN0", CompiledAddress = "%MW200" });
            block.Inputs.Add(new UserDefineFunctionBlockInput { Index = 0, Name = "Open" });
            descriptor.SoftwareConfiguration.UserFunctionPous.Add(function);
            descriptor.SoftwareConfiguration.UserFunctionBlockPous.Add(block);

            service.Save(descriptor);
            descriptor.ReleaseProject();
            string written = File.ReadAllText(path);
            ProjectDescriptor loaded = service.Load(path, null);

            // The rung texts are absent from the file, yet the assertions below find them again in
            // the loaded POUs.
            Assert.DoesNotContain("Scale rung text", written);
            Assert.DoesNotContain("Valve rung text", written);
            UserFunctionPou loadedFunction = loaded.SoftwareConfiguration.UserFunctionPous.Single();
            UserFunctionBlockPou loadedBlock = loaded.SoftwareConfiguration.UserFunctionBlockPous.Single();
            Assert.Equal(new[] { "Scale", "Scales a value", "Scale rung text" }, new[] { loadedFunction.Name, loadedFunction.Description, loadedFunction.RungEntities.Single().MainComment });
            Assert.Equal(new[] { "Valve", "Valve block", "Valve rung text" }, new[] { loadedBlock.Name, loadedBlock.Description, loadedBlock.RungEntities.Single().MainComment });
            Assert.Equal("Open", loadedBlock.Inputs.Single().Name);
            // The loaded input is linked to its user-function object again, not only given back
            // its name.
            Assert.Equal("Open", loadedBlock.Inputs.Single().UserFunctionObject.Symbol);
            // The block is tested in the same array as the function because UserFunctionBlockPou
            // derives from UserFunctionPou; both load as protected and locked.
            Assert.All(new UserFunctionPou[] { loadedFunction, loadedBlock }, pou => Assert.True(pou.IsProtected && pou.IsLocked));
        }

        [Fact]
        public void TelephonyModemSerialLine_KeepsTheDisplayAddressing()
        {
            string path = Path.Combine(TestServices.NewFolder(), "modem.smbp");
            var service = TestServices.CreateProjectPersistence();
            ProjectDescriptor descriptor = Template(path);
            var serialLine = new SerialLineEntity { ModemReference = "TMH2GDB", Protocol = Protocol.TelephonyModem };
            // Master addressing is the display setting that must come back after loading with the
            // telephony modem protocol.
            serialLine.DisplayEntity.Addressing = Addressing.Master;
            descriptor.HardwareConfiguration.Plc.SerialLineConfiguration = serialLine;

            service.Save(descriptor);
            descriptor.ReleaseProject();
            SerialLineEntity loaded = service.Load(path, null).HardwareConfiguration.Plc.SerialLineConfiguration;

            Assert.Equal(Protocol.TelephonyModem, loaded.Protocol);
            Assert.Equal(Addressing.Master, loaded.DisplayEntity.Addressing);
        }

        [Fact]
        public void EmptyProgramUnitElement_LoadsAsAnEmptyUnitAndKeepsTheNextOne()
        {
            string path = Path.Combine(TestServices.NewFolder(), "empty-pou.smbp");
            var service = TestServices.CreateProjectPersistence();
            ProjectDescriptor descriptor = Template(path);
            descriptor.SoftwareConfiguration.MastPous.Add(new IlLadderPou { Name = "First", SectionNumber = 1 });
            descriptor.SoftwareConfiguration.MastPous.Add(new IlLadderPou { Name = "Second", SectionNumber = 2 });
            service.Save(descriptor);
            descriptor.ReleaseProject();
            string text = File.ReadAllText(path);
            // Singleline lets .*? span lines, and the count of 1 empties only the first POU
            // element, leaving the second one whole.
            File.WriteAllText(path, new Regex("<ProgramOrganizationUnits>.*?</ProgramOrganizationUnits>", RegexOptions.Singleline).Replace(text, "<ProgramOrganizationUnits />", 1));

            ProjectDescriptor loaded = service.Load(path, null);

            // The emptied element still gives a POU, with a null name, and the POU after it loads
            // normally.
            Assert.Equal(new[] { null, "Second" }, loaded.SoftwareConfiguration.MastPous.Select(pou => pou.Name));
        }

        /// <summary>
        /// The base of the quick variants: the same small project each time it is built.
        /// </summary>
        private static ProjectDescriptor Template(string path)
        {
            // Built through the initializing constructor, with the Extendable level, a small CPU,
            // three memory words and one timer.
            var descriptor = new ProjectDescriptor(true) { ManagementLevel = ManagementLevel.Extendable, Name = "Quick", FullName = path };
            descriptor.GlobalProperties.UserInformations.LastName = "Author";
            descriptor.GlobalProperties.CompanyInformations.Name = "Company";
            descriptor.HardwareConfiguration.Plc = new PlcEntity { Cpu = new CpuDeviceObject { Reference = "CPU-16", Name = "Controller" } };
            // Words %MW0 to %MW2 with symbols UNCHANGED0 to UNCHANGED2; the quick test changes
            // only the word at index 1.
            for (int index = 0; index < 3; index++)
            {
                descriptor.SoftwareConfiguration.MemoryWords.Add(new MemoryWord { Address = "%MW" + index, Index = index, Symbol = "UNCHANGED" + index });
            }

            descriptor.SoftwareConfiguration.Timers.Add(new TimerTM { Address = "%TM0", Index = 0, Preset = 20 });
            return descriptor;
        }
    }
}
