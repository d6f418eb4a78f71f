namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder
{
    /// <summary>
    /// One element of a ladder rung: its kind, grid cell, expressions and chosen connection.
    /// </summary>
    public class LadderEntity
    {
        public string ElementName { get; set; }

        public ProgramElementTypes ElementType { get; set; }

        public string Descriptor { get; set; }

        public string Comment { get; set; }

        public string Symbol { get; set; }

        public string ComparisonExpression { get; set; }

        public string OperationExpression { get; set; }

        public string ForExpression { get; set; }

        public int Row { get; set; }

        public int Column { get; set; }

        public Connections ChosenConnection { get; set; }
    }
}
