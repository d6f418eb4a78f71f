using System;

namespace JaldeMex.Automation.SoMachineBasic.Entities
{
    /// <summary>
    /// Base of the entities identified by a Guid, given a new one on creation.
    /// </summary>
    public abstract class EntityId
    {
        protected EntityId()
        {
            Id = Guid.NewGuid();
        }

        public Guid Id { get; set; }
    }
}
