/*
 * Maps Grafcet element ids to the elements read so far, so that links stored as ids can be turned
 * back into object references once a whole element list has been loaded.
 */
using System;
using System.Collections.Generic;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Grafcet
{
    public class GrafcetPersistenceLinkManager
    {
        private readonly Dictionary<Guid, IGrafcetElement> _elements;

        public GrafcetPersistenceLinkManager()
        {
            _elements = new Dictionary<Guid, IGrafcetElement>();
        }

        public void RegisterElement(Guid elementId, IGrafcetElement element)
        {
            // When an id is repeated it is ignored, so the first element registered under it wins
            // and Add never throws for a duplicate.
            if (!_elements.ContainsKey(elementId))
            {
                _elements.Add(elementId, element);
            }
        }

        public IGrafcetElement GetElement(Guid elementId)
        {
            IGrafcetElement element;
            if (_elements.TryGetValue(elementId, out element))
            {
                return element;
            }
            // An unknown id returns null instead of throwing, so a link to an unregistered element
            // becomes a null reference.
            return null;
        }
    }
}
