using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    /// <summary>
    /// Adapter to serialize/deserialize Subroutine.
    /// </summary>
    internal class FreePouAdapter : SerializerAdapterBase<FreePou>
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="FreePouAdapter"/> class.
        /// </summary>
        /// <param name="provider">Serializer Object Provider</param>
        /// <param name="managementLevelService">Management Level Service</param>
        /// <param name="version">Version of the serialized PLC application</param>
        /// <param name="isMetadata">A boolean indicating whether the serialization concerns metadata or payload.</param>
        public FreePouAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
            // The element name is Subroutine, the same as for an event unit; the adapter selected
            // for the element decides which type is built.
            XmlNodeName = "Subroutine";
        }

        #endregion Constructor

        #region ISerializerAdapter implementation methods

        /// <summary>
        /// Method allowing deserialization of Subroutine type
        /// </summary>
        /// <param name="reader">The reader giving the Subroutine Object Xml content.</param>
        public override void ReadXml(XmlReader reader)
        {
            // A FreePou has no fields of its own here, so every child goes to the shared
            // subroutine reader.
            var freePou = new FreePou();
            if (!reader.IsEmptyElement)
            {
                string rootNodeName = reader.Name;
                while (!reader.EOF && (reader.Name != rootNodeName || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            default:
                            MotherClassAdapterServices.SubroutineXmlReader(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, freePou);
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
                // A self-closing element is consumed with one Read and yields a default FreePou.
                reader.Read();
            }

            Value = freePou;
        }
        /// <summary>
        /// Method allowing serialization of Subroutine type
        /// </summary>
        /// <param name="writer">The writer which will receive the Subroutine Object Xml content.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (this.Value != null)
            {
                MotherClassAdapterServices.SubroutineXmlWriter(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, this.Value);
            }
        }
        #endregion     // ISerializerAdapter implementation methods
    }
}
