/*
 * Fills a ProjectDescriptor with a display application, user labels, global project properties and
 * a report page setup, and checks a few of those values on a descriptor passed in as loaded.
 * AddDisplayPropertiesAndReport is the entry point: it takes the display application from
 * CreateDisplayApplication, which calls CreateScreenFile for its screen definitions, and then
 * fills the other sections. AssertDisplayPropertiesAndReport reads entries at fixed positions such
 * as Pages[0], Zones[0] and Attributes[0]. Those reads only hold while the builders add items in
 * their present order.
 */
using System;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using JaldeMex.Automation.SoMachineBasic.Common.CommonHelper;
using JaldeMex.Automation.SoMachineBasic.Display.UserLabelsInterfaces;
using JaldeMex.Automation.SoMachineBasic.Entities;
using JaldeMex.Automation.SoMachineBasic.Entities.Display;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile.Enum;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.UserLabels;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
using JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties;
using JaldeMex.Automation.SoMachineBasic.Entities.Report;
using Xunit;

namespace PersistenceLayer.Tests.Samples
{
    internal static partial class SampleProject
    {
        /// <summary>
        /// A fixed id, so the sub report entry added to the report configuration below has the same
        /// value on every run.
        /// </summary>
        private static readonly Guid SubReportId = new Guid("6f9a1c2e-0b7d-4e35-9a41-2c8d5e7f1a03");

        private static void AddDisplayPropertiesAndReport(ProjectDescriptor descriptor)
        {
            // The display application comes first and carries the screen file that
            // CreateDisplayApplication builds through CreateScreenFile.
            descriptor.DisplayConfiguration = CreateDisplayApplication();

            var userLabels = new DisplayUserLabelsConfiguration();
            // No language is added here: the code takes the first one that a new
            // DisplayUserLabelsConfiguration already holds, so the constructor must create at
            // least one, or this index fails.
            UserLabelLanguage english = userLabels.Languages[0];
            english.Name = "English (UK)";
            english.IsReferenceLanguage = true;
            english.IsResolvedLanguage = true;
            english.IsActivated = true;
            var translation = new UserLabelTranslation { Mnemonic = new UserLabelMnemonic("MSG_START") };
            // The value is keyed by UserLabelLanguageCode.English, and the assertion reads it back
            // with the same key from Translations[0].
            translation.TranslationValues[UserLabelLanguageCode.English] = "Start the pump";
            userLabels.Translations.Add(translation);
            descriptor.DisplayUserLabelsConfiguration = userLabels;

            GlobalProperties properties = descriptor.GlobalProperties;
            properties.UserInformations = new UserInformations
            {
                LastName = "Doe", FirstName = "Jane", PhoneNumber = "+33 1 11", CellNumber = "+33 6 22", Email = "jane@example.org",
                Street = "1 Main St", City = "Lyon", ZipCode = "69001", State = "Rhone", Country = "France"
            };
            properties.CompanyInformations = new CompanyInformations
            {
                Name = "Acme", PhoneNumber = "+33 1 33", Street = "2 Side St", City = "Paris", ZipCode = "75001",
                State = "IDF", Country = "France", WebSite = "www.example.org", Logo = "logo.png"
            };
            properties.ProjectInformations = new ProjectInformations(false) { Name = "Pumps", Description = "Pump station", Photo = "photo.png" };
            // Each password has its own plain text ("project", "app", "download"), so a mix-up
            // between them would change what DownloadPassword.Decode returns. Protection is
            // inactive here but a password is still set.
            properties.ProjectProtection = new ProjectProtection { Active = false, Password = SStringHelper.Initialize("project"), CanView = true };
            properties.ApplicationProtection = new ApplicationProtection
            {
                Active = true, Password = SStringHelper.Initialize("app"), DownloadActive = true, DownloadPassword = SStringHelper.Initialize("download")
            };
            // Two addresses, so the list holds more than one entry.
            properties.RemoteIpAddresses.IpAddresses.Add("192.168.1.10");
            properties.RemoteIpAddresses.IpAddresses.Add("10.0.0.2");
            // The only modem entry has a fixed Guid. The assertion reads its Baud from index 0 and
            // expects Baud9600.
            properties.ModemConfigurations.ModemConfigurationEntities.Add(new SerialLineConfigurationEntity
            {
                Id = new Guid("0c4b7e1d-3a2f-4d8e-b6c1-95e2f0a7d314"),
                Baud = BaudRate.Baud9600, ModemReference = "SR2MOD03", Parity = Parity.Odd, DataBits = DataBits.Bits7, StopBits = StopBits.Two,
                TimeBetweenFrames = 12, ResponseTime = 3000, PhoneNumber = "0612345678", ModemPort = "COM3",
                AtInitCommand = "AT&F", EscapeChars = "+++", AutomaticTimeBetweenFrames = true
            });
            properties.DownloadSettings = new DownloadSettings
            {
                ResetMemories = true, DownloadSymbolsComments = true, DownloadWatchLists = true, DownloadPouNamesComments = true,
                DownloadRungNamesComments = true, DownloadIlComments = true, DownloadFrontPageProperties = true,
                DownloadCompanyProperties = true, DownloadProjectInfo = true
            };
            properties.KeepModbusParameters = true;
            properties.UnitId = "7";

            // Appended to the existing SubReportConfigurations list rather than replacing it.
            descriptor.ReportConfiguration.SubReportConfigurations.Add(new SubReportConfiguration { Id = SubReportId, IsActivated = true, PrintOnlyUsedData = true });
            // The margins 1.5, 2.25, 0.75 and 1.125 are 3/2, 9/4, 3/4 and 9/8, which a double
            // holds exactly, so comparing them needs no tolerance.
            descriptor.ReportConfiguration.PageSetup = new PageSetup
            {
                IsLandscape = true, PaperKind = PaperKind.Letter, ReportUnit = ReportUnit.TenthsOfAMillimeter, Top = 1.5, Bottom = 2.25, Left = 0.75, Right = 1.125
            };
        }

        /// <summary>
        /// A display application holding every zone, page, action, attribute and value kind.
        /// </summary>
        private static KP_Application CreateDisplayApplication()
        {
            // The three fixed zones use ids 1, 2 and 3, and the page zone uses 5, so no two zones
            // share an id.
            var application = new KP_Application
            {
                Version = 3, Language = "fr", Password = 1234, IsSetupAppProtected = true, F1Key = "Alarms", F2Key = "Home",
                HomePageIndex = 1, MultilingualSupport = 1, DateFormat = DateFormat.EddMMMyy, TimeFormat = TimeFormat.ELocal,
                MonitoringZone = new KP_Zone { Id = 1, NbVisibleElements = 4 },
                AlarmZone = new KP_Zone { Id = 2, NbVisibleElements = 2 },
                AlarmHistoryZone = new KP_Zone { Id = 3, NbVisibleElements = 6 },
                ScreenDefinitionFile = CreateScreenFile()
            };
            // One alarm whose bit is bit 5 of address 10, with HexFlag and IsBit both set.
            application.AlarmBits.Add(new KP_Alarm
            {
                Bit = new MemoryValue { Address = 10, HexFlag = true, IsBit = true, BitIndex = 5 },
                Message = new Text { TextValue = "Pump overheat" }
            });

            // Four parameters of four different kinds, in a fixed order: a temporary variable, a
            // temporary string variable, a null value and an allocated object 16 long.
            var function = new KP_Function();
            function.Parameters.Add(new TemporaryVariable { Index = 2, Name = "Tmp2" });
            function.Parameters.Add(new TemporaryStrVariable { Index = 3, Name = "Str3" });
            function.Parameters.Add(new NullValue());
            function.Parameters.Add(new AllocatedDataObject { Length = 16 });
            application.Actions.Add(new KP_Action { DoAction = function });

            // The navigation targets the page parameter with Index 4 and goes into the object's
            // actions below, where the assertion casts Actions[0] to KP_Navigation and expects the
            // name "Settings".
            var navigation = new KP_Navigation { Name = "Settings" };
            navigation.Parameters.Add(new PageParameter { Index = 4 });
            // Each of the three flags uses a different value kind: BitValue, IoValue and
            // ErrorValue.
            var display = new KP_Object
            {
                Id = 7,
                IsSelectable = new BitValue { Value = true },
                IsVisible = new IoValue { Module = 1, Channel = 3, HexFlag = true },
                IsEditable = new ErrorValue { Value = "E1", ErrorKey = "ErrRange", ParameterKey = "Speed", IsRequired = true }
            };
            // This attribute has to stay first, because the assertion casts Attributes[0] to
            // BarGraph_VuMeter and its Max to WordValue and expects 1500. Min is -10, so a
            // negative word value is included.
            display.Attributes.Add(new KP_Attribute
            {
                DataObject = new BarGraph_VuMeter
                {
                    Title = new Label { Name = "Speed" }, Value = new WordValue { Value = 250 }, Unit = new Image { Name = "rpm.png" },
                    Min = new WordValue { Value = -10 }, Max = new WordValue { Value = 1500 }
                }
            });
            display.Attributes.Add(new KP_Attribute { DataObject = new DateSystem { DateFormat = DateFormat.DDMMMYYYY, TimeFormat = TimeFormat.H24 } });
            display.Actions.Add(new KP_Action { DoAction = navigation });
            // The nesting is page, then zone, then object, which is the path the assertion follows
            // through Pages[0].Zones[0].Objects[0].
            var zone = new KP_Zone { Id = 5, NbVisibleElements = 3 };
            zone.Objects.Add(display);
            var page = new KP_Page { HelpText = "Main help", Name = "Main", BackgroundName = "bg1", Password = 42, IsReadOnly = true };
            page.Zones.Add(zone);
            // A function with no parameters, so an empty parameter list is included too.
            page.Actions.Add(new KP_Action { DoAction = new KP_Function() });
            application.Pages.Add(page);
            return application;
        }

        private static ScreenFile CreateScreenFile()
        {
            // One default alignment, one default font and one offset of 2 by 3.
            var attributes = new AttributeList { Type = new AttributeType() };
            attributes.Alignments.Add(new AttributeAlignment());
            attributes.FontsSize.Add(new AttributeFont());
            attributes.Offsets.Add(new AttributeOffset { HorizontalOffset = 2, VerticalOffset = 3 });
            var zone = new Zone
            {
                ZoneId = 9,
                Attributes = attributes,
                ObjectZone = new ObjectZone { Width = 120, Height = 16 },
                DisplayMode = new DisplayMode { VerticalOffset = 1, HorizontalOffset = 4 },
                ListValue = new ListValue { VerticalOffset = 5, HorizontalOffset = 6 }
            };
            zone.ObjectsInfo.Add(new ObjectInfo { VerticalOffset = 7, HorizontalOffset = 8, ObjectWidgetLink = 2 });
            var configuration = new Configuration();
            configuration.BackgroundLines.Add(new BackgroundLine { HorizontalPosition = 1, VerticalPosition = 2, Width = 128, Height = 1 });
            configuration.ForegroundZones.Add(new ForegroundZone { VerticalPosition = 3, HorizontalPosition = 4, Height = 20, Width = 60, Origin = 1 });
            var screen = new Screen { Configuration = configuration };
            screen.Zones.Add(zone);
            screen.Widgets.Add(new Widget { VerticalPosition = 11, HorizontalPosition = 12 });
            screen.BackgroundObjects.Add(new BackgroundObject { VerticalOffset = 13, HorizontalOffset = 14 });
            // AttachedZoneId 9 equals the ZoneId of the zone built above.
            screen.ScrollBars.Add(new ScrollBar { VerticalPosition = 15, HorizontalPosition = 16, Height = 40, Width = 3, AttachedZoneId = 9 });
            var screenFile = new ScreenFile();
            // A single screen, named SCR_005, holding everything built above.
            screenFile.Screens.Add(new ScreenSummary { ScreenName = "SCR_005", Screen = screen });
            return screenFile;
        }

        internal static void AssertDisplayPropertiesAndReport(ProjectDescriptor loaded)
        {
            // The indexes match the only page, zone and object that CreateDisplayApplication adds.
            KP_Object display = loaded.DisplayConfiguration.Pages[0].Zones[0].Objects[0];
            Assert.Equal(1500, ((WordValue)((BarGraph_VuMeter)display.Attributes[0].DataObject).Max).Value);
            Assert.Equal("Settings", ((KP_Navigation)display.Actions[0].DoAction).Name);
            Assert.Equal("Start the pump", loaded.DisplayUserLabelsConfiguration.Translations[0].TranslationValues[UserLabelLanguageCode.English]);
            Assert.Equal(BaudRate.Baud9600, loaded.GlobalProperties.ModemConfigurations.ModemConfigurationEntities[0].Baud);
            // Decode is expected to return "download", the plain text passed to
            // SStringHelper.Initialize for DownloadPassword.
            Assert.Equal("download", loaded.GlobalProperties.ApplicationProtection.DownloadPassword.Decode());
            Assert.Equal(PaperKind.Letter, loaded.ReportConfiguration.PageSetup.PaperKind);
        }
    }
}
