using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects
{
    /// <summary>
    /// Base of every addressable PLC object: address, index, symbol, comment and usages.
    /// </summary>
    public abstract class BasePlcObject
    {
        protected BasePlcObject()
        {
            Usages = new Collection<string>();
        }

        public string Address { get; set; }

        public int Index { get; set; }

        public string Symbol { get; set; }

        public string Comment { get; set; }

        public Collection<string> Usages { get; set; }

        public bool Used
        {
            get { return Usages != null && Usages.Count > 0; }
        }

        /// <summary>
        /// True when every property the derived types declare still has the value of a new instance.
        /// </summary>
        public virtual bool OnlyAddSymbolAndComment()
        {
            var reference = Activator.CreateInstance(GetType());
            return GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.DeclaringType != typeof(BasePlcObject) && p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                .All(p => Equals(p.GetValue(this), p.GetValue(reference)));
        }

        public bool AreSymbolAndCommentByDefault()
        {
            return string.IsNullOrEmpty(Symbol) && string.IsNullOrEmpty(Comment);
        }
    }
}
