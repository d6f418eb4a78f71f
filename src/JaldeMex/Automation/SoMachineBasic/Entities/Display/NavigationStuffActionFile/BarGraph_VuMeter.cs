namespace JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile
{
    /// <summary>
    /// A bar graph or vu-meter: a value drawn between a minimum and a maximum.
    /// </summary>
    public class BarGraph_VuMeter : IDataObject
    {
        public IDataObject Title { get; set; }
        public IDataObject Value { get; set; }
        public IDataObject Unit { get; set; }
        public IDataObject Min { get; set; }
        public IDataObject Max { get; set; }
    }
}
