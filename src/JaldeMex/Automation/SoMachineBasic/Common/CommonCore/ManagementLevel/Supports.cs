namespace JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel
{
    /// <summary>
    /// Feature checks on a project's management level.
    /// </summary>
    public static class Supports
    {
        /// <summary>
        /// The display configuration and its user labels come with the M241 controller level.
        /// </summary>
        public static bool SupportsDisplayStep1(ManagementLevel managementLevel)
        {
            return ManagementLevelService.GetVersion(managementLevel) >= ManagementLevelService.GetVersion(ManagementLevel.M241Controller);
        }

        /// <summary>
        /// The high-speed counter thresholds default to 1 and 2 from the L14_1_0 level on.
        /// </summary>
        public static bool SupportsHscNewThresholdDefault(ManagementLevel managementLevel)
        {
            return ManagementLevelService.GetVersion(managementLevel) >= ManagementLevelService.GetVersion(ManagementLevel.L14_1_0);
        }
    }
}
