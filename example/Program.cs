/*
 * Runs a round trip through the persistence layer in the folder named on the command line. Main
 * builds one ManagementLevelService and one XmlSerializerProvider and hands the same two instances
 * to both a global service locator and the ProjectPersistenceService. CreateProject builds a small
 * project, which is saved as Example.smbp and loaded back for printing. The loaded project is then
 * given a password, saved as ExampleProtected.smbp, and inspected with GetInfosFromProjectLoading
 * and IsCryptedProject. Main returns 0 on success and 2 on a bad argument.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CommonServiceLocator;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Common.CommonHelper;
using JaldeMex.Automation.SoMachineBasic.Entities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer;

namespace PersistenceLayer.Example
{
    /// <summary>
    /// Saves a small project to the folder given, loads it back and prints it, then saves it protected
    /// and prints what the information readers report for that file.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Exactly one argument, an existing folder, is accepted; both project files are
            // written inside it.
            if (args.Length != 1 || !Directory.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- <existing folder>");
                return 2;
            }

            var managementLevelService = new ManagementLevelService();
            var provider = new XmlSerializerProvider(managementLevelService);
            var locator = new Locator(managementLevelService, provider);
            // This is registered before any save or load, so code that resolves either service
            // through ServiceLocator.Current gets the same objects the persistence service was
            // given.
            ServiceLocator.SetLocatorProvider(() => locator);
            var persistence = new ProjectPersistenceService(provider, managementLevelService);

            // GetFullPath makes a relative argument absolute, and this one string serves both as
            // FullName and as the path later passed to Load.
            string path = Path.Combine(Path.GetFullPath(args[0]), "Example.smbp");
            ProjectDescriptor project = CreateProject(path);
            persistence.Save(project);
            project.ReleaseProject();

            ProjectDescriptor loaded = persistence.Load(path, null);
            loaded.ReleaseProject();
            SoftwareConfiguration software = loaded.SoftwareConfiguration;
            Console.WriteLine("Saved and loaded {0}", path);
            Console.WriteLine("  name: {0}", loaded.GlobalProperties.ProjectInformations.Name);
            Console.WriteLine("  CPU reference: {0}", loaded.HardwareConfiguration.Plc.Cpu.Reference);
            // For the project CreateProject builds, a faithful round trip prints 2, 1, 1, 1 and 1.
            // The cast and the index throw if the first POU is absent or is not an IlLadderPou.
            Console.WriteLine("  memory words: {0}, memory bits: {1}, timers: {2}, POUs: {3}, rungs in the first POU: {4}",
                software.MemoryWords.Count, software.MemoryBits.Count, software.Timers.Count, software.MastPous.Count,
                ((IlLadderPou)software.MastPous[0]).RungEntities.Count);

            string protectedPath = Path.Combine(Path.GetFullPath(args[0]), "ExampleProtected.smbp");
            // As in CreateProject, FullName is the only place the target path is set before Save
            // is called.
            loaded.FullName = protectedPath;
            loaded.GlobalProperties.ProjectProtection.Active = true;
            loaded.GlobalProperties.ProjectProtection.Password = SStringHelper.Initialize("example");
            persistence.Save(loaded);
            loaded.ReleaseProject();

            // Both readers get only the file path. By the printed labels, the first tuple gives
            // the CPU reference and management level, and the second gives the protection flag and
            // project version.
            Tuple<string, ManagementLevel> infos = persistence.GetInfosFromProjectLoading(protectedPath);
            Tuple<bool, Version> crypted = persistence.IsCryptedProject(protectedPath);
            Console.WriteLine("Saved protected {0}", protectedPath);
            Console.WriteLine("  CPU reference: {0}, management level: {1}", infos.Item1, infos.Item2);
            Console.WriteLine("  protected: {0}, project version: {1}", crypted.Item1, crypted.Item2);
            return 0;
        }

        private static ProjectDescriptor CreateProject(string path)
        {
            // Extendable maps to project version 4.2 in the ManagementLevelService table.
            var project = new ProjectDescriptor(true) { ManagementLevel = ManagementLevel.Extendable, Name = "Example", FullName = path };
            project.GlobalProperties.ProjectInformations.Name = "Example";
            project.GlobalProperties.ProjectInformations.Description = "A CPU, a few memory objects, a timer and one rung";
            project.HardwareConfiguration.Plc = new PlcEntity { Cpu = new CpuDeviceObject { Reference = "CPU-24DRF", Name = "MyController" } };

            SoftwareConfiguration software = project.SoftwareConfiguration;
            software.MemoryBits.Add(new MemoryBit { Address = "%M0", Index = 0, Symbol = "START" });
            software.MemoryWords.Add(new MemoryWord { Address = "%MW0", Index = 0, Symbol = "COUNT" });
            software.MemoryWords.Add(new MemoryWord { Address = "%MW1", Index = 1, Symbol = "LIMIT" });
            software.Timers.Add(new TimerTM { Address = "%TM0", Index = 0, Symbol = "DELAY", Preset = 50 });

            var rung = new RungEntity { Name = "Start", MainComment = "Start the delay" };
            // The rung loads memory bit %M0 (symbol START) and stores it to output %Q0.0.
            rung.InstructionLines.Add(new InstructionLineEntity { InstructionLine = "LD %M0" });
            rung.InstructionLines.Add(new InstructionLineEntity { InstructionLine = "ST %Q0.0" });
            var pou = new IlLadderPou { Name = "Main", SectionNumber = 0 };
            pou.RungEntities.Add(rung);
            software.MastPous.Add(pou);
            return project;
        }

        private sealed class Locator : ServiceLocatorImplBase
        {
            private readonly Dictionary<Type, object> _services;

            public Locator(IManagementLevelService managementLevelService, ITypeSerializerProvider provider)
            {
                _services = new Dictionary<Type, object>
                {
                    { typeof(IManagementLevelService), managementLevelService },
                    { typeof(ITypeSerializerProvider), provider }
                };
            }

            /// <summary>
            /// The key is ignored; a type that is not in the map makes the dictionary indexer throw
            /// KeyNotFoundException.
            /// </summary>
            protected override object DoGetInstance(Type serviceType, string key)
            {
                return _services[serviceType];
            }

            protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
            {
                // Each registered type has one instance, so the result is a one-element array.
                return new[] { _services[serviceType] };
            }
        }
    }
}
