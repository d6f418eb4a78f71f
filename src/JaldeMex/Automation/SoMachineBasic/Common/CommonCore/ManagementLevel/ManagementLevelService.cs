/*
 * Looks up the file version of each management level in one static table and answers every
 * IManagementLevelService question from it. Direct lookups find a level's entry, the maximum scans
 * all versions, and the reverse lookup from a catalog version relies on the entries being in
 * ascending version order. The last three entries share version 4.6, which is both the current
 * catalog version and the maximum. GetVersion is internal and static so that the Supports checks
 * can compare levels without an instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel
{
    /// <summary>
    /// The version table: each management level with its project-file version, in ascending order.
    /// </summary>
    public class ManagementLevelService : IManagementLevelService
    {
        private static readonly KeyValuePair<ManagementLevel, Version>[] Table =
        {
            Entry(ManagementLevel.SoMachineBasicV1_1, "3.0.1"),
            Entry(ManagementLevel.Level_1_1, "3.0.1.1"),
            Entry(ManagementLevel.V1_1_3, "3.0.2"),
            Entry(ManagementLevel.V1_2, "3.0.3"),
            Entry(ManagementLevel.V_1_5_0, "3.0.4"),
            Entry(ManagementLevel.V1_7, "3.0.5"),
            Entry(ManagementLevel.V2_0, "3.0.6"),
            Entry(ManagementLevel.V2_1, "3.0.7"),
            Entry(ManagementLevel.V23, "3.0.8"),
            Entry(ManagementLevel.v2_5_0, "3.0.9"),
            Entry(ManagementLevel.v2_6_0, "3.0.10"),
            Entry(ManagementLevel.v3_0_0, "3.1"),
            Entry(ManagementLevel.V3_0_1, "3.1.1"),
            Entry(ManagementLevel.SoMachineBasic_3_1, "3.2"),
            Entry(ManagementLevel.SoMachineBasic131, "3.2.1"),
            Entry(ManagementLevel.SoMachineBasic16, "3.3"),
            Entry(ManagementLevel.Easy, "3.4"),
            Entry(ManagementLevel.V030_0010, "3.4.1"),
            Entry(ManagementLevel.MF2A, "3.4.2"),
            Entry(ManagementLevel.V030_0011, "3.4.3"),
            Entry(ManagementLevel.M221Books3, "3.4.5"),
            Entry(ManagementLevel.M221Books2, "3.5"),
            Entry(ManagementLevel.V115, "3.5.1"),
            Entry(ManagementLevel.V120, "3.5.2"),
            Entry(ManagementLevel.M221Books1, "3.6"),
            Entry(ManagementLevel.v3_6_0, "3.6.1"),
            Entry(ManagementLevel.Advance, "3.7"),
            Entry(ManagementLevel.ControllerV300, "3.8"),
            Entry(ManagementLevel.Expert, "3.9"),
            Entry(ManagementLevel.M241Controller, "3.10"),
            Entry(ManagementLevel.SoMachineBasicM241, "3.10.1"),
            Entry(ManagementLevel.M241Controller2, "3.11"),
            Entry(ManagementLevel.M580Analog, "3.12"),
            Entry(ManagementLevel.M580Books, "3.13"),
            Entry(ManagementLevel.v4_0_0, "4.0"),
            Entry(ManagementLevel.Dedicated, "4.0.13.2"),
            Entry(ManagementLevel.L14_1_0, "4.1"),
            Entry(ManagementLevel.V4_1, "4.1.1"),
            Entry(ManagementLevel.V4_1_0, "4.1.2"),
            Entry(ManagementLevel.ML250, "4.1.3"),
            Entry(ManagementLevel.MLv2109, "4.1.4"),
            Entry(ManagementLevel.SoMAV330, "4.1.5"),
            Entry(ManagementLevel.M251Controller, "4.1.6"),
            Entry(ManagementLevel.Extendable, "4.2"),
            Entry(ManagementLevel.V4_2, "4.2.1"),
            Entry(ManagementLevel.v4_2, "4.2.2"),
            Entry(ManagementLevel.v4_2_0_P2, "4.2.3"),
            Entry(ManagementLevel.G120Drives, "4.2.4"),
            Entry(ManagementLevel.MF2B, "4.3"),
            Entry(ManagementLevel.v4_3, "4.3.1"),
            Entry(ManagementLevel.ManagementLevel26, "4.3.2"),
            Entry(ManagementLevel.QuickView, "4.3.3"),
            Entry(ManagementLevel.Mimas, "4.3.4"),
            Entry(ManagementLevel.Nyx, "4.3.5"),
            Entry(ManagementLevel.PRO, "4.3.6"),
            Entry(ManagementLevel.CoreProjectDescriptorDefault, "4.3.7"),
            Entry(ManagementLevel.DIGIOMODULEANALOGHOLDUPMODIFICATION, "4.3.8"),
            Entry(ManagementLevel.FunctionBlock, "4.3.9"),
            Entry(ManagementLevel.IoMapping_AnalogIoMonitoring, "4.3.10"),
            Entry(ManagementLevel.StepCounterDiag, "4.3.11"),
            Entry(ManagementLevel.TargetResourceModificationV2, "4.3.12"),
            Entry(ManagementLevel.TargetSupportWatchTable, "4.3.13"),
            Entry(ManagementLevel.AxisTrajectoryChanges, "4.3.14"),
            Entry(ManagementLevel.MF2C, "4.4"),
            Entry(ManagementLevel.v4_4, "4.4.1"),
            Entry(ManagementLevel.v4_5, "4.4.2"),
            Entry(ManagementLevel.V5_0, "4.4.3"),
            Entry(ManagementLevel.v5_0, "4.4.4"),
            Entry(ManagementLevel.V6_0_0, "4.4.5"),
            Entry(ManagementLevel.MLv500, "4.4.6"),
            Entry(ManagementLevel.V4814Compatible, "4.5"),
            Entry(ManagementLevel.ProjectManager, "4.6"),
            Entry(ManagementLevel.UserSettingsManager, "4.6"),
            Entry(ManagementLevel.MF2E, "4.6")
        };

        public Version CurrentCatalogVersion
        {
            // MF2E is the last entry, so this returns 4.6.
            get { return GetVersion(ManagementLevel.MF2E); }
        }

        public Version GetProjectVersion(ManagementLevel managementLevel)
        {
            return GetVersion(managementLevel);
        }

        public Version GetMaxProjectVersionAvailable()
        {
            // Max compares Version values and gives 4.6 here; it scans the whole table and does
            // not depend on its order.
            return Table.Max(entry => entry.Value);
        }

        /// <summary>
        /// Returns the same table version as GetProjectVersion; the table holds one version per
        /// level for both uses.
        /// </summary>
        public Version GetCatalogVersionFromMntLevel(ManagementLevel managementLevel)
        {
            return GetVersion(managementLevel);
        }

        /// <summary>
        /// The last level of the table whose catalog version is not above the given one (the first level below every entry).
        /// </summary>
        public ManagementLevel GetManagementLevelFollowingCatalogVersion(Version catalogVersion)
        {
            return Table.LastOrDefault(entry => entry.Value <= catalogVersion, Table[0]).Key;
        }

        internal static Version GetVersion(ManagementLevel managementLevel)
        {
            // First throws InvalidOperationException for a level that has no entry, so every
            // lookup method and every Supports check fails the same way for it.
            return Table.First(entry => entry.Key == managementLevel).Value;
        }

        private static KeyValuePair<ManagementLevel, Version> Entry(ManagementLevel managementLevel, string version)
        {
            // new Version parses the dotted string and accepts two to four numeric parts.
            return new KeyValuePair<ManagementLevel, Version>(managementLevel, new Version(version));
        }
    }
}
