using System;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;

namespace JaldeMex.Automation.SoMachineBasic.Common.CommonHelper.Exceptions
{
    /// <summary>
    /// Raised when a project's version or management level cannot be handled.
    /// </summary>
    public class ManagementLevelException : Exception
    {
        public ManagementLevelException(ManagementLevelErrorType errorType, string message)
            : base(message)
        {
            ErrorType = errorType;
        }

        public ManagementLevelErrorType ErrorType { get; private set; }
    }
}
