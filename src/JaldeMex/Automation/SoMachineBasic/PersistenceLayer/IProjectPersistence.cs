/*
 * Declares loading, saving and reloading of a ProjectDescriptor, plus queries that read project
 * information, cartridges, the management level and encryption state for a file name.
 */
using System;
using System.IO;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;
using JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer
{
    public interface IProjectPersistence
    {
        /// <summary>
        /// Load takes both the path and an already opened FileStream.
        /// </summary>
        ProjectDescriptor Load(string fullName, FileStream oldprojectStream);
        /// <summary>
        /// The retry count is passed in by the caller, not fixed by this contract.
        /// </summary>
        void Save(ProjectDescriptor descriptor, int retryNumber);
        ProjectDescriptor Reload(ProjectDescriptor descriptor, string tempFilePath);
        Tuple<string, ManagementLevel> GetInfosFromProjectLoading(string fullName);
        ProjectInformations GetProjectInfosFromTemplates(string fullName);
        CartridgeObject GetCatridgesFromTemplates(string fullName, int cartridgeNumber);
        /// <summary>
        /// The bool and the Version come back together in one tuple.
        /// </summary>
        Tuple<bool, Version> IsCryptedProject(string fullName);
        /// <summary>
        /// Unlike Load, Save and Reload, the Optimized methods also take one or two existing
        /// descriptors as a base.
        /// </summary>
        ProjectDescriptor OptimizedLoad(string fullName, ProjectDescriptor projectDescriptor);
        void OptimizedSave(ProjectDescriptor currentProject, ProjectDescriptor projectBase);
        ProjectDescriptor OptimizedReload(ProjectDescriptor projectDescriptor, ProjectDescriptor projectBaseLoad, ProjectDescriptor projectBaseSave, string tempFilePath);
    }
}
