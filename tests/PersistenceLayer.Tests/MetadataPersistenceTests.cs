/*
 * Checks the compiled form of project metadata through MetadataPersistence. A filled
 * MetaDataEntity is compiled to bytes, loaded back and compiled again, under two versions that
 * select two decompressors. The decompressed XML and key values must survive. Helpers strip the
 * byte header and decompress by variant, and they collect one address per PLC object kind. Further
 * facts cover writing a motion block at an older level, null input, and compiled data whose XML
 * lacks the expected root.
 */
using System;
using System.Linq;
using System.Text;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Common.CommonUtility.Compression;
using JaldeMex.Automation.SoMachineBasic.Entities.Metadatas;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer;
using PersistenceLayer.Tests.Samples;
using Xunit;

namespace PersistenceLayer.Tests
{
    public class MetadataPersistenceTests
    {
        /// <summary>
        /// The older compression is tested at MLv500, the last level below V4814Compatible, where
        /// every gated part of MetaDataEntityAdapter is written (MF2C's 4.4 lies below v4_4, v4_5
        /// and v5_0); the newer one at the maximum version.
        /// </summary>
        private static Version VersionFor(bool sharpZipLib)
        {
            return sharpZipLib
                ? TestServices.MaxVersion
                : TestServices.ManagementLevelService.GetProjectVersion(ManagementLevel.MLv500);
        }

        /// <summary>
        /// Each test gets its own persistence object over the shared provider.
        /// </summary>
        private static MetadataPersistence CreatePersistence()
        {
            return new MetadataPersistence(TestServices.Provider);
        }

        private static string Decompress(byte[] compiled, bool sharpZipLib)
        {
            // The header is removed first; the flag then picks which decompressor reads the rest,
            // and it must be the one that matches the version used to compile.
            byte[] zipped = MetadataPersistence.RemoveMetadataHeader(compiled);
            return Encoding.UTF8.GetString(sharpZipLib ? Compressor.DecompressSharpZipLib(zipped) : Compressor.DecompressBytes(zipped));
        }

        /// <summary>
        /// The addresses of the PLC objects, which metadata leaves out and the reader rebuilds from Index.
        /// </summary>
        private static string[] Addresses(MetaDataEntity entity)
        {
            // Only the first device's register lists are checked.
            DeviceMetadata device = entity.Devices[0];
            // One object of each kind, in a fixed order, so that an address rebuilt for the wrong
            // object or left empty makes the arrays differ. The cast is needed because generic
            // function block elements are not typed as BasePlcObject.
            return new BasePlcObject[]
                {
                    entity.MemoryBits[0], entity.MemoryWords[0], entity.MemoryDoubleWords[0], entity.MemoryFloats[0],
                    entity.ConstantWords[0], entity.ConstantDoubleWords[0], entity.ConstantMemoryFloats[0], entity.Timers[0],
                    entity.Counters[0], entity.Registers[0], entity.Drums[0], entity.ShiftBitRegisters[0], entity.StepCounters[0],
                    entity.ScheduleBlocks[0], entity.Pids[0], entity.FastCounters[0], entity.MessageBlocks[0], entity.MotionTaskTables[0],
                    (BasePlcObject)entity.GenericFunctionBlocks[0], entity.GrafcetSteps[0], entity.SystemBits[0], entity.SystemWords[0],
                    device.InputAssemblys[0], device.OutputAssemblys[0], device.InputRegisters[0], device.HoldingRegisters[0]
                }
                .Select(item => item.Address)
                .ToArray();
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void PcToCompiloToPc_KeepsEveryMetadataPart(bool sharpZipLib)
        {
            Version version = VersionFor(sharpZipLib);
            MetadataPersistence persistence = CreatePersistence();
            MetaDataEntity sample = SampleMetadata.Create();

            // Compile, load, then compile the loaded entity, so the second compilation shows
            // whether loading lost or changed anything.
            byte[] compiled = persistence.ConvertMetadatasPcToCompilo(sample, version);
            MetaDataEntity loaded = persistence.ConvertMetadatasCompiloToPc(compiled, version);
            byte[] recompiled = persistence.ConvertMetadatasPcToCompilo(loaded, version);

            // The compiled bytes begin with this fixed seven-byte prefix before the compressed
            // data.
            Assert.Equal(new byte[] { (byte)'7', (byte)'z', 0, 0, 0, 0, 0 }, compiled.Take(7));
            string xml = Decompress(compiled, sharpZipLib);
            // The declaration carries only the XML version, with no encoding or standalone
            // attribute.
            Assert.StartsWith("<?xml version=\"1.0\"?>", xml);
            // Compared after decompression, so the check is on the XML text.
            Assert.Equal(xml, Decompress(recompiled, sharpZipLib));
            Assert.Equal(Addresses(sample), Addresses(loaded));
            Assert.Equal("Sample", loaded.ProjectName);
            Assert.Equal("ShiftBit3", loaded.ShiftBitRegisters[0].BitSymbols[3]);
            Assert.Equal(new[] { "%MW100", "%MW101" }, loaded.TempMemoriesRelations[0].TempMemoryAddress);
            Assert.Equal("Field", loaded.BuscouplerModuleExtensionMetadata[0].Symbol);
        }

        [Fact]
        public void OlderVersion_WritesTheMotionBlock_AndLeavesItsOwnLimits()
        {
            // Only the deceleration limit is set, so it is the value to watch after compiling.
            var halt = new McHaltPto { Index = 0, Address = "%MC_Halt_PTO0" };
            halt.Deceleration.MaxValue = 5000;
            var entity = new MetaDataEntity();
            entity.GenericFunctionBlocks.Add(halt);

            // Compiled at the Nyx level's version and then decompressed with the older
            // decompressor.
            byte[] compiled = CreatePersistence().ConvertMetadatasPcToCompilo(entity, TestServices.ManagementLevelService.GetProjectVersion(ManagementLevel.Nyx));

            Assert.Contains("<Deceleration", Decompress(compiled, false));
            // Still 5000 afterwards, so compiling at this level leaves the limit on the caller's
            // object as it was.
            Assert.Equal(5000, halt.Deceleration.MaxValue);
        }

        [Fact]
        public void NullInput_RaisesArgumentOutOfRange()
        {
            MetadataPersistence persistence = CreatePersistence();

            // Both directions report a null argument as out of range rather than as an
            // ArgumentNullException.
            Assert.Throws<ArgumentOutOfRangeException>(() => persistence.ConvertMetadatasPcToCompilo(null, TestServices.MaxVersion));
            Assert.Throws<ArgumentOutOfRangeException>(() => persistence.ConvertMetadatasCompiloToPc(null, TestServices.MaxVersion));
        }

        [Fact]
        public void CompiloWithoutMetaDataEntityElement_GivesNull()
        {
            byte[] xml = Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><Other><Name>x</Name></Other>");
            // Seven zero bytes in place of the header, followed by SharpZipLib-compressed XML, the
            // pair that VersionFor(true) uses at the maximum version.
            byte[] compiled = new byte[7].Concat(Compressor.CompressSharpZipLib(xml)).ToArray();

            // A document whose root is not the metadata element loads as null, without an
            // exception.
            Assert.Null(CreatePersistence().ConvertMetadatasCompiloToPc(compiled, TestServices.MaxVersion));
        }
    }
}
