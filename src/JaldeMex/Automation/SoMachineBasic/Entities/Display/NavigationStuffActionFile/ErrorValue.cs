namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// A display value that failed to resolve, with the keys of its error message.
    /// </summary>
    public class ErrorValue : IDataObject
    {
        public string Value { get; set; }
        public string ErrorKey { get; set; }
        public string ParameterKey { get; set; }
        public bool IsRequired { get; set; }
    }
}
