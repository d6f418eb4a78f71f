namespace JaldeMex.Automation.SoMachineBasic.Common.CommonResources
{
    /// <summary>
    /// Fixed, non-translated strings.
    /// </summary>
    public static class NonLocalized
    {
        /// <summary>
        /// The parameter name of the ArgumentException raised for a value that names no member of its enum.
        /// </summary>
        public const string enumTypeNotExisting = "enumTypeNotExisting";
    }
}
