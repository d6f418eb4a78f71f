/*
 * Checks the management level version table: every level maps to a version between 0.0 and the
 * maximum. MF2E owns the maximum, and the project and user settings manager levels lie between
 * Easy's version and the maximum. It also checks which level two catalog versions map back to, and
 * one feature flag each for the Extendable and Expert levels.
 */
using System;
using System.Linq;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using Xunit;

namespace PersistenceLayer.Tests
{
    public class VersionTableTests
    {
        [Fact]
        public void EveryLevelHasAVersion_AndTheVersionsInUseLieInsideTheRegisteredRanges()
        {
            ManagementLevelService service = TestServices.ManagementLevelService;
            Version max = service.GetMaxProjectVersionAvailable();
            // Easy's version serves as the lower bound for the two manager levels checked below.
            Version lowestRegistration = service.GetProjectVersion(ManagementLevel.Easy);

            Assert.All(Enum.GetValues(typeof(ManagementLevel)).Cast<ManagementLevel>(), level => Assert.InRange(service.GetProjectVersion(level), new Version(0, 0), max));
            Assert.Equal(service.GetProjectVersion(ManagementLevel.MF2E), max);
            Assert.InRange(service.GetProjectVersion(ManagementLevel.ProjectManager), lowestRegistration, max);
            Assert.InRange(service.GetProjectVersion(ManagementLevel.UserSettingsManager), lowestRegistration, max);
            // The maximum version maps back to MF2E, the level whose version equals it, and 3.9.5
            // maps to Expert.
            Assert.Equal(ManagementLevel.MF2E, service.GetManagementLevelFollowingCatalogVersion(max));
            Assert.Equal(ManagementLevel.Expert, service.GetManagementLevelFollowingCatalogVersion(new Version(3, 9, 5)));
            Assert.True(Supports.SupportsDisplayStep1(ManagementLevel.Extendable));
            Assert.False(Supports.SupportsHscNewThresholdDefault(ManagementLevel.Expert));
        }
    }
}
