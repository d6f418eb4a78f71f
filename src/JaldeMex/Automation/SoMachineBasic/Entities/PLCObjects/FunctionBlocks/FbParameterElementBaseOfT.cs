namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// Function block parameter with a value of type T: typed views of the value, default and bounds.
    /// </summary>
    public abstract class FbParameterElementBase<T> : FbParameterElementBase
    {
        public new T Value
        {
            get { return Typed(base.Value); }
            set { base.Value = value; }
        }

        public new T DefaultValue
        {
            get { return Typed(base.DefaultValue); }
            set { base.DefaultValue = value; }
        }

        public new T MinValue
        {
            get { return Typed(base.MinValue); }
            set { base.MinValue = value; }
        }

        public new T MaxValue
        {
            get { return Typed(base.MaxValue); }
            set { base.MaxValue = value; }
        }

        private static T Typed(object value)
        {
            return value is T ? (T)value : default(T);
        }
    }
}
