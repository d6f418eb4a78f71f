using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou
{
    /// <summary>
    /// Base of the numbered IL/ladder subroutines: free, periodic and event units.
    /// </summary>
    public abstract class Subroutine : IlLadderPou
    {
        protected Subroutine()
        {
        }

        /// <summary>
        /// Takes over the fields and rungs of another subroutine (used to turn one kind into another).
        /// </summary>
        protected Subroutine(Subroutine source)
        {
            Name = source.Name;
            SectionNumber = source.SectionNumber;
            Comment = source.Comment;
            Number = source.Number;
            RungEntities = source.RungEntities;
        }

        public int Number { get; set; }
    }
}
