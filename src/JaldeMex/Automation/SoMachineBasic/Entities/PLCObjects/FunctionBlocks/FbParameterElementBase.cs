using System.Xml.Serialization;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// Base of the function block parameters: description, access rights and untyped value, default and bounds.
    /// </summary>
    public abstract class FbParameterElementBase : FbElementBase
    {
        private object _value;

        public string VisibleName { get; set; }

        public FbCompiledType CompiledType { get; set; }

        public FbAccessRight OfflineAccessRight { get; set; }

        public FbAccessRight OnlineAccessRight { get; set; }

        public bool IsRuntime { get; set; }

        /// <summary>
        /// Raises Changed when set to a different value; XmlSerializer uses the typed members of FbParameterElementBase&lt;T&gt; instead.
        /// </summary>
        [XmlIgnore]
        public object Value
        {
            get { return _value; }
            set
            {
                if (!Equals(_value, value))
                {
                    _value = value;
                    OnChanged();
                }
            }
        }

        [XmlIgnore]
        public object DefaultValue { get; set; }

        [XmlIgnore]
        public object MinValue { get; set; }

        [XmlIgnore]
        public object MaxValue { get; set; }
    }
}
