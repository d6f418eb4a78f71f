/*
 * Tests UserSettingsPersistence on the shared UserSettings.Instance. One test saves the settings
 * to a file one named setting at a time, overwrites them, loads the file and expects the same
 * instance to hold the saved values again. The other expects loading from a file that does not
 * exist to return false.
 */
using System;
using System.IO;
using JaldeMex.Automation.SoMachineBasic.Entities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer;
using Xunit;

namespace PersistenceLayer.Tests
{
    /// <summary>
    /// Both tests use the shared UserSettings.Instance, so they stay in this one class and run one after the other.
    /// </summary>
    public class UserSettingsPersistenceTests
    {
        [Fact]
        public void SaveThenLoad_RefillsTheSameInstanceWithTheSavedValues()
        {
            string path = Path.Combine(TestServices.NewFolder(), "settings.xml");
            // Settings are saved and loaded through the same provider and management level service
            // that TestServices gives the rest of the tests.
            var persistence = new UserSettingsPersistence(TestServices.Provider, TestServices.ManagementLevelService);
            UserSettings settings = UserSettings.Instance;
            var licenseCheck = new DateTime(2021, 3, 4, 5, 6, 7);
            settings.PreferedPlcName = "Plc7";
            settings.LadderColumnCount = 13;
            settings.LastLicenseCheck = licenseCheck;
            settings.MultipleViews = true;
            settings.GlobalIps.Clear();
            settings.GlobalIps.Add("10.0.0.7");
            settings.GlobalModems.Clear();
            settings.GlobalModems.Add(new SerialLineConfigurationEntity { PhoneNumber = "0123", ModemPort = "COM3" });
            // "PreferedPlcName" is saved twice. The assertion below expects AlreadySavedList to
            // hold it only once, so a repeated name is not recorded again.
            foreach (string name in new[] { "PreferedPlcName", "LadderColumnCount", "LastLicenseCheck", "MultipleViews", "GlobalIps", "GlobalModems", "PreferedPlcName" })
            {
                persistence.SaveUserSettings(path, name);
            }

            Assert.Single(settings.AlreadySavedList, "PreferedPlcName");
            // Each saved value is replaced with a different one, so the checks after the load pass
            // only if the values come back from the file.
            settings.PreferedPlcName = "Other";
            settings.LadderColumnCount = 2;
            settings.LastLicenseCheck = DateTime.MinValue;
            settings.MultipleViews = false;
            settings.GlobalIps.Clear();
            settings.GlobalModems.Clear();

            // Loading returns true here and writes the values into the existing instance rather
            // than handing back a new one.
            Assert.True(persistence.LoadUserSettings(path));
            Assert.Equal("Plc7", settings.PreferedPlcName);
            Assert.Equal(13, settings.LadderColumnCount);
            Assert.Equal(licenseCheck, settings.LastLicenseCheck);
            Assert.True(settings.MultipleViews);
            Assert.Equal(new[] { "10.0.0.7" }, settings.GlobalIps);
            Assert.Equal("0123", Assert.Single(settings.GlobalModems).PhoneNumber);
            Assert.Equal("COM3", settings.GlobalModems[0].ModemPort);
        }

        [Fact]
        public void Load_MissingFile_ReturnsFalse()
        {
            var persistence = new UserSettingsPersistence(TestServices.Provider, TestServices.ManagementLevelService);

            // The file name lies inside a newly made empty folder, so the file cannot exist.
            Assert.False(persistence.LoadUserSettings(Path.Combine(TestServices.NewFolder(), "missing.xml")));
        }
    }
}
