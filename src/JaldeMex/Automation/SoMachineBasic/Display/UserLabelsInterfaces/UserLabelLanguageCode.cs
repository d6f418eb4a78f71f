using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;

namespace JaldeMex.Automation.SoMachineBasic.Display.UserLabelsInterfaces
{
    /// <summary>
    /// A language of the user labels; the string value names its translation element in the file.
    /// </summary>
    public enum UserLabelLanguageCode
    {
        [StringValue("en")]
        English
    }
}
