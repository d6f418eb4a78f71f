namespace JaldeMex.Automation.SoMachineBasic.Common.CommonCore
{
    /// <summary>
    /// An enumeration value defined by the catalog at run time: its numeric value and its name.
    /// </summary>
    public class DynamiqueEnumType
    {
        public int Value { get; set; }

        public string Name { get; set; }
    }
}
