using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    /// <summary>
    /// Adapter to serialize/deserialize System word.
    /// </summary>
    internal class SystemWordAdapter : SerializerAdapterBase<SystemWord>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemWordAdapter"/> class.
        /// </summary>
        /// <param name="provider">Type Serializer Provider</param>
        /// <param name="managementLevelService">Management Level Service</param>
        /// <param name="version">Serialized Object Version</param>
        /// <param name="isMetadata">A boolean indicating whether the serialization concerns metadata or payload.</param>
        public SystemWordAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }
        #endregion

        #region ISerializerAdapter implementation methods

        /// <summary>
        /// Method allowing deserialization of System word type
        /// </summary>
        /// <param name="reader">The reader giving the System word Object Xml content.</param>
        public override void ReadXml(XmlReader reader)
        {
            // A system word has no fields of its own here, so every child element goes to the base
            // PLC object reader.
            var systemWord = new SystemWord();

            // ReSharper disable once InvertIf
            if (!reader.IsEmptyElement)
            {
                string rootNodeName = reader.Name;
                // The loop ends at the matching end tag or at EOF, so truncated input cannot make
                // it spin forever.
                while (!reader.EOF && (reader.Name != rootNodeName || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            default:
                                // The base reader has to consume the element it is handed, or the
                                // loop keeps seeing the same node.
                                MotherClassAdapterServices.BasePlcObjectXmlReader(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, systemWord);
                                break;
                        }
                    }
                    else
                    {
                        reader.Read();
                    }
                }
            }
            else
            {
                // A self-closing element is consumed with one Read, and the system word keeps its
                // defaults.
                reader.Read();
            }

            Value = systemWord;
        }

        /// <summary>
        /// Method allowing serialization of System word type
        /// </summary>
        /// <param name="writer">The writer which will receive the System word Object Xml content.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // ReSharper disable once InvertIf
            if (this.Value != null)
            {
                // Only the base PLC object fields are written, because a system word adds none of
                // its own.
                MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, this.SerializerProvider, this.ManagementLevelService, this.CurrentVersion, this.IsMetadata, this.Value, false);
            }
        }
        #endregion  // ISerializerAdapter implementation methods
    }
}
