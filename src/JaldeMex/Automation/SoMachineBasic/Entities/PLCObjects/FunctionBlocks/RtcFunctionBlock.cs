using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// Real time clock block (%RTCi): the date and time parameters it sets the clock to.
    /// </summary>
    public class RtcFunctionBlock : FunctionBlockBase
    {
        public RtcFunctionBlock()
        {
            Day = CreateParameter("Day", 1, 31, 1);
            Month = CreateParameter("Month", 1, 12, 1);
            Year = CreateParameter("Year", 2000, 2099, 2000);
            Hours = CreateParameter("Hours", 0, 23, 0);
            Minutes = CreateParameter("Minutes", 0, 59, 0);
            Seconds = CreateParameter("Seconds", 0, 59, 0);
            SubscribeElementEvents();
        }

        public override string AddressId
        {
            get { return "RTC"; }
        }

        public FbParameterElementBase<int> Day { get; set; }

        public FbParameterElementBase<int> Month { get; set; }

        public FbParameterElementBase<int> Year { get; set; }

        public FbParameterElementBase<int> Hours { get; set; }

        public FbParameterElementBase<int> Minutes { get; set; }

        public FbParameterElementBase<int> Seconds { get; set; }

        private static FbParameterElementRangeType<int> CreateParameter(string id, int minValue, int maxValue, int defaultValue)
        {
            return new FbParameterElementRangeType<int>
            {
                Id = id,
                VisibleName = id,
                CompiledType = FbCompiledType.Word,
                OfflineAccessRight = FbAccessRight.ReadWrite,
                OnlineAccessRight = FbAccessRight.ReadWrite,
                MinValue = minValue,
                MaxValue = maxValue,
                DefaultValue = defaultValue,
                Value = defaultValue
            };
        }
    }
}
