namespace JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel
{
    /// <summary>
    /// Why a management level or project version was refused.
    /// </summary>
    public enum ManagementLevelErrorType
    {
        ProjectVersionNotSupported,
        ManagementLevelIsNull
    }
}
