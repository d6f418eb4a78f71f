using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto
{
    /// <summary>
    /// One step of a motion task table: its kind, what follows it and its motion values as text.
    /// </summary>
    public class MotionStep
    {
        public int Step { get; set; }

        public string Pto { get; set; }

        public MotionStepTypeEnum Type { get; set; }

        public MotionStepNextEnum Next { get; set; }

        public string Delay { get; set; }

        public string Event { get; set; }

        public string Pos { get; set; }

        public string Distance { get; set; }

        public string Vel { get; set; }

        public string Acc { get; set; }

        public string Dec { get; set; }

        public string JerkRatio { get; set; }

        public string Symbol { get; set; }
    }
}
