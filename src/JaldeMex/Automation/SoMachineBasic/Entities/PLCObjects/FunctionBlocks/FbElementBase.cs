using System;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// Base of the elements of a function block, identified by Id, raising Changed when their content changes.
    /// </summary>
    public abstract class FbElementBase
    {
        public string Id { get; set; }

        public event EventHandler Changed;

        protected void OnChanged()
        {
            var handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
