using System;
using System.Linq;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// Base of the function blocks made of parameter elements; ElementChanged relays the Changed event of each element.
    /// </summary>
    public abstract class FunctionBlockBase : BasePlcObject, IFunctionBlock
    {
        public abstract string AddressId { get; }

        public event EventHandler ElementChanged;

        /// <summary>
        /// Hooks ElementChanged to every element the block holds now (call again after elements are replaced).
        /// </summary>
        public void SubscribeElementEvents()
        {
            var elements = GetType().GetProperties()
                .Where(p => typeof(FbElementBase).IsAssignableFrom(p.PropertyType) && p.CanRead && p.GetIndexParameters().Length == 0)
                .Select(p => p.GetValue(this) as FbElementBase)
                .Where(e => e != null);
            foreach (var element in elements)
            {
                element.Changed -= OnElementChanged;
                element.Changed += OnElementChanged;
            }
        }

        private void OnElementChanged(object sender, EventArgs e)
        {
            var handler = ElementChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }
}
