namespace JaldeMex.Automation.SoMachineBasic.Entities.Program
{
    /// <summary>
    /// One watched address of a watch list, with its trace flag and value representation.
    /// </summary>
    public class WatchListItemEntity
    {
        public string Address { get; set; }

        public bool IsTraced { get; set; }

        public bool ValueRepresentationKnown { get; set; }

        public ValueRepresentationTypeEnum ValueRepresentation { get; set; }
    }
}
