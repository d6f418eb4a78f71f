/*
 * The example locator hands the version table out under this interface type;
 * ManagementLevelService answers every member from one static table of levels and versions.
 */
using System;

namespace JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel
{
    /// <summary>
    /// Maps management levels to project-file and catalog versions.
    /// </summary>
    public interface IManagementLevelService
    {
        Version CurrentCatalogVersion { get; }

        Version GetProjectVersion(ManagementLevel managementLevel);

        Version GetMaxProjectVersionAvailable();

        Version GetCatalogVersionFromMntLevel(ManagementLevel managementLevel);

        ManagementLevel GetManagementLevelFollowingCatalogVersion(Version catalogVersion);
    }
}
