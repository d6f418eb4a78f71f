/*
 * Supplies display texts; Device is a fixed English string and is not looked up per culture.
 */
namespace JaldeMex.Automation.SoMachineBasic.Common.CommonResources
{
    /// <summary>
    /// Display texts.
    /// </summary>
    public static class LocalizationResources
    {
        public static string Device
        {
            get { return "Device"; }
        }
    }
}
