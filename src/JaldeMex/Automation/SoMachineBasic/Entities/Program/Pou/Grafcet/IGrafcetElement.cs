using System;

namespace JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet
{
    /// <summary>
    /// An element of a grafcet chart, linked to the others by its id.
    /// </summary>
    public interface IGrafcetElement
    {
        Guid Id { get; }
    }
}
