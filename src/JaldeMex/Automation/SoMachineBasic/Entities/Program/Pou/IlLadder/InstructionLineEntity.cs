namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder
{
    /// <summary>
    /// One IL instruction line of a rung with its comment.
    /// </summary>
    public class InstructionLineEntity
    {
        public string InstructionLine { get; set; }

        public string Comment { get; set; }
    }
}
