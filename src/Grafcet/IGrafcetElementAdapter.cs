namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Grafcet
{
    /// <summary>
    /// Grafcet element adapters share a link manager and build the links between chart elements
    /// through it.
    /// </summary>
    public interface IGrafcetElementAdapter
    {
        /// <summary>
        /// Gets or sets the link manager.
        /// </summary>
        /// <value>
        /// The link manager.
        /// </value>
        GrafcetPersistenceLinkManager LinkManager { get; set; }

        /// <summary>
        /// Builds the links.
        /// </summary>
        void BuildLinks();
    }
}
