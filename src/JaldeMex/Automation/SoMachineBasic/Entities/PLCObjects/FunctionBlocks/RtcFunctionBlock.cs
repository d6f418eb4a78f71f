/*
 * Holds the date and time the clock block is set to as six Word parameters. Each is created by
 * FbParameterFactory.Range with a lower bound, an upper bound and a final value.
 * SubscribeElementEvents runs after all six exist, and AddressId gives the identifier "RTC".
 */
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
            // In all six calls the last argument equals the lower bound, so a new block starts at
            // day 1, month 1, year 2000, 00:00:00. Each field is bounded on its own.
            Day = FbParameterFactory.Range("Day", FbCompiledType.Word, 1, 31, 1);
            Month = FbParameterFactory.Range("Month", FbCompiledType.Word, 1, 12, 1);
            // Year is held as a full four-digit value kept within 2000 to 2099, not as an offset.
            Year = FbParameterFactory.Range("Year", FbCompiledType.Word, 2000, 2099, 2000);
            Hours = FbParameterFactory.Range("Hours", FbCompiledType.Word, 0, 23, 0);
            Minutes = FbParameterFactory.Range("Minutes", FbCompiledType.Word, 0, 59, 0);
            Seconds = FbParameterFactory.Range("Seconds", FbCompiledType.Word, 0, 59, 0);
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
    }
}
