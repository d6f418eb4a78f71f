/*
 * Checks XML persistence of copy-paste payloads and the lookup of serializer adapters by type and
 * version. The round-trip theory builds a filled sample of each payload kind. It writes the sample
 * through ReadWriteXmlHelper with the shared provider at the highest version, reads it back and
 * compares a deep value from each kind. It also checks that writing the read object gives the same
 * text once GUIDs are numbered. The two facts check which adapter the provider returns for version
 * ranges, for unregistered types, for a null version and for adapters that cannot be built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.CopyPaste;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.CopyPaste;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using PersistenceLayer.Tests.Samples;
using Xunit;

namespace PersistenceLayer.Tests
{
    public class CopyPasteAndRegistryTests
    {
        /// <summary>
        /// Runs once per payload kind, each built by SampleCopyPaste.Create with at least one item
        /// in every list that Content indexes.
        /// </summary>
        [Theory]
        [InlineData(typeof(MastPouCopyPaste))]
        [InlineData(typeof(MastIlLadderPouCopyPaste))]
        [InlineData(typeof(MastGrafcetPouCopyPaste))]
        [InlineData(typeof(PeriodicPouCopyPaste))]
        [InlineData(typeof(EventPouCopyPaste))]
        [InlineData(typeof(FreePouCopyPaste))]
        [InlineData(typeof(RungCopyPaste))]
        [InlineData(typeof(UserFunctionPouCopyPaste))]
        [InlineData(typeof(UserFunctionBlockPouCopyPaste))]
        [InlineData(typeof(WatchListCopyPaste))]
        [InlineData(typeof(AnalogIoCopyPaste))]
        [InlineData(typeof(HighSpeedCounterCopyPaste))]
        [InlineData(typeof(PulseTrainOutputCopyPaste))]
        [InlineData(typeof(SerialLineCopyPaste))]
        [InlineData(typeof(EthernetCopyPaste))]
        public void CopyPastePayload_WriteReadWrite_GivesIdenticalText(Type payloadType)
        {
            object payload = SampleCopyPaste.Create(payloadType);

            // Written once, read back, and then written again on the last line, so that both texts
            // come from the same writer settings.
            string written = Write(payload);
            object read = Read(written, payloadType);

            Assert.IsType(payloadType, read);
            // Matching types alone would pass for an empty object; Content reaches into nested
            // lists, so a missing value fails here or throws an index error.
            Assert.Equal(Content(payload), Content(read));
            // Grafcet element ids are rebuilt on read (only the links between elements are kept).
            Assert.Equal(TestServices.WithNumberedGuids(written), TestServices.WithNumberedGuids(Write(read)));
        }

        [Fact]
        public void GetSerializerAdapter_GivesRegisteredAdapterInsideItsRange_ElseDefault()
        {
            // The shared provider, with its adapters already registered.
            XmlSerializerProvider provider = TestServices.Provider;
            Version v3_12 = TestServices.ManagementLevelService.GetProjectVersion(ManagementLevel.M580Analog);
            Version v4_0_13_2 = TestServices.ManagementLevelService.GetProjectVersion(ManagementLevel.Dedicated);

            // The MastPouCopyPaste adapter's range covers both of these versions; the next three
            // lines mark where it ends.
            Assert.IsType<MastPouCopyPasteAdapter>(provider.GetSerializerAdapter(typeof(MastPouCopyPaste), v4_0_13_2, false));
            Assert.IsType<MastPouCopyPasteAdapter>(provider.GetSerializerAdapter(typeof(MastPouCopyPaste), TestServices.MaxVersion, false));
            // Its user-function adapter is in range at v3_12, while MastPouCopyPaste at that same
            // version falls back to the default adapter.
            Assert.IsType<UserFunctionPouCopyPasteAdapter>(provider.GetSerializerAdapter(typeof(UserFunctionPouCopyPaste), v3_12, false));
            Assert.IsType<DefaultXmlSerializerAdapter<MastPouCopyPaste>>(provider.GetSerializerAdapter(typeof(MastPouCopyPaste), v3_12, false));
            // Above the range as well, where the default adapter is given again rather than the
            // nearest registered one.
            Assert.IsType<DefaultXmlSerializerAdapter<MastPouCopyPaste>>(provider.GetSerializerAdapter(typeof(MastPouCopyPaste), new Version(99, 0), false));

            // With no registration at all, the default adapter comes back, and its Value is
            // default(T): null for this class type, and default(DateTime) for the struct on the
            // next lines.
            ITypeSerializerAdapter unregistered = provider.GetSerializerAdapter(typeof(HardwareCopyPaste), TestServices.MaxVersion, false);
            Assert.IsType<DefaultXmlSerializerAdapter<HardwareCopyPaste>>(unregistered);
            Assert.Null(unregistered.Value);
            Assert.Equal(default(DateTime), provider.GetSerializerAdapter(typeof(DateTime), TestServices.MaxVersion, false).Value);
        }

        [Fact]
        public void GetSerializerAdapter_NullVersionOrUnbuildableAdapter_Throws_FirstRegistrationWins()
        {
            // A provider built here from the level service; the next line shows it already holds
            // MastPouCopyPaste's adapter before any Add.
            var provider = new XmlSerializerProvider(TestServices.ManagementLevelService);
            // Registers string, which cannot serve as an adapter, for both types over the whole
            // version range.
            provider.AddSerializerAdapter<MastPouCopyPaste>(typeof(string), new Version(0, 0), TestServices.MaxVersion);
            provider.AddSerializerAdapter<HardwareCopyPaste>(typeof(string), new Version(0, 0), TestServices.MaxVersion);

            // The version is checked before any lookup, and the exception names the "version"
            // parameter.
            Assert.Throws<ArgumentNullException>("version", () => provider.GetSerializerAdapter(typeof(MastPouCopyPaste), null, false));
            // The earlier registration still answers, so the later Add for the same type changes
            // nothing.
            Assert.IsType<MastPouCopyPasteAdapter>(provider.GetSerializerAdapter(typeof(MastPouCopyPaste), TestServices.MaxVersion, false));
            // HardwareCopyPaste had no earlier registration, so the string entry is used and
            // building it throws.
            Assert.Throws<InvalidOperationException>(() => provider.GetSerializerAdapter(typeof(HardwareCopyPaste), TestServices.MaxVersion, false));
        }

        /// <summary>
        /// One value deep in each payload kind, so that a payload written and read back empty fails.
        /// </summary>
        private static string Content(object payload)
        {
            // Picks one value by runtime type; the program payloads prefix the shared PLC object
            // values from Objects. Any other type throws.
            switch (payload)
            {
                case MastPouCopyPaste p: return Objects(p) + p.FirstPous[0].Name + p.LastPous[0].RungEntities[0].InstructionLines[0].InstructionLine + p.GrafcetPous[0].Name;
                case MastIlLadderPouCopyPaste p: return Objects(p) + p.Pous[0].RungEntities[0].Label;
                // Compares references, so the result is True only if the read transition points at
                // the very same element object as the first element of the read POU.
                case MastGrafcetPouCopyPaste p: return Objects(p) + (((GrafcetTransition)p.GrafcetPous[0].Elements[1]).From == p.GrafcetPous[0].Elements[0]);
                case PeriodicPouCopyPaste p: return Objects(p) + p.PeriodicPous[0].Number;
                case EventPouCopyPaste p: return Objects(p) + p.EventPous[0].Name;
                case FreePouCopyPaste p: return Objects(p) + p.FreePous[0].SectionNumber;
                case RungCopyPaste p: return Objects(p) + p.Rungs[0].LadderElements[0].Descriptor;
                case UserFunctionPouCopyPaste p: return Objects(p) + p.UserFunctionPous[0].UserFunctionObjects[0].CompiledAddress;
                case UserFunctionBlockPouCopyPaste p: return Objects(p) + p.UserFunctionBlockPous[0].Outputs[0].Name;
                case WatchListCopyPaste p: return Objects(p) + p.WatchListEntities[0].WatchListItemEntities[0].Address;
                // The hardware payloads do not share the program payload base, so they contribute
                // only their Reference and one value of their own.
                case AnalogIoCopyPaste p: return p.Reference + p.AnalogIo.Type.Name;
                case HighSpeedCounterCopyPaste p: return p.Reference + p.HighSpeedCounter.Thresholds[1].ThresholdValue;
                case PulseTrainOutputCopyPaste p: return p.Reference + p.PulseTrainOutput.SignalFrequency;
                case SerialLineCopyPaste p: return p.Reference + p.SerialLineEntity.Baud + p.SerialLineIoScannerEntity.TransmissionMode;
                case EthernetCopyPaste p: return p.Reference + p.EthernetEntity.IpAddress;
                default: throw new ArgumentOutOfRangeException(nameof(payload));
            }
        }

        private static string Objects(ProgramCopyPaste payload)
        {
            // The trailing empty item adds a final separator: for example, values P, 5, T, F, U
            // and 2 give "P|5|T|F|U|2|", and the caller appends its own value after that.
            return string.Join("|", payload.ProjectId, payload.ConstantWords[0].Value, payload.Timers[0].Type, payload.GenericFunctionBlocks[0].GetType().Name,
                payload.UserFunctionDefinitionPous[0].UserFunctionPou.Name, payload.UserFunctionBlockDefinitionPous[0].InsertionOrder, string.Empty);
        }

        private static string Write(object payload)
        {
            var text = new StringBuilder();
            // Indented output, so the comparison on the round-trip's last line compares texts that
            // were formatted the same way.
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = true }))
            {
                // As the library writes every document root: with the xsi/xsd declarations.
                ReadWriteXmlHelper.WriteObjectWithNamespaceAttributes(writer, TestServices.Provider, TestServices.MaxVersion, false, "CopyPaste", payload);
            }

            return text.ToString();
        }

        private static object Read(string xml, Type payloadType)
        {
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                // XmlWriter writes a declaration by default; MoveToContent skips past it to the
                // root element before ReadObject starts.
                reader.MoveToContent();
                return ReadWriteXmlHelper.ReadObject(reader, TestServices.Provider, TestServices.MaxVersion, false, null, payloadType);
            }
        }
    }
}
