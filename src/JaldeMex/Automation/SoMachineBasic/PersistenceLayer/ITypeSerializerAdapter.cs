/*
 * Declares an XML-serializable holder for a value, a base value and its node name.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer
{
    public interface ITypeSerializerAdapter : IXmlSerializable
    {
        object Value { get; set; }
        object ValueBase { get; set; }
        string XmlNodeName { get; set; }
        
    }

    public interface ITypeSerializerAdapter<T> : ITypeSerializerAdapter, IXmlSerializable
    {
        /// <summary>
        /// Here new hides the object-typed members, so callers see T.
        /// </summary>
        new T Value{ get; set; }
        new T ValueBase { get; set; }
    }
}
