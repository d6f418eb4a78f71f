namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet
{
    /// <summary>
    /// Base of the grafcet chart elements: an id plus the incoming (From) and outgoing (To) links.
    /// </summary>
    public abstract class GrafcetElementBase<TFrom, TTo> : EntityId, IGrafcetElement
    {
        public TFrom From { get; set; }

        public TTo To { get; set; }
    }
}
