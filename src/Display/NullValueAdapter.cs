using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    /// <summary>
    /// Serializer adapter for NullValue class.
    /// </summary>
    internal class NullValueAdapter : SerializerAdapterBase<NullValue>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the NullValueAdapter class.
        /// </summary>
        /// <param name="provider">Serializer provider.</param>
        /// <param name="managementLevelService">ManagementLevelService.</param>
        /// <param name="version">Version to be managed.</param>
        /// <param name="isMetadata">Flag to indicate if the serializer applies to metadata or not.</param>
        public NullValueAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region ReadXml

        /// <summary>
        /// Reading of NullValue XML node.
        /// </summary>
        /// <param name="reader">Xml Reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            // NullValue carries no data: every child node is consumed and discarded until the
            // matching end tag.
            if (!reader.IsEmptyElement)
            {
                var nodeName = reader.Name;
                while (!(reader.Name == nodeName && reader.NodeType == XmlNodeType.EndElement))
                {
                    // This loop reads every node in turn, including elements, so nested content of
                    // any depth is skipped.
                    reader.Read();
                }
            }
            else
            {
                reader.Read();
            }

            // The result is always a new, empty marker instance, whatever the XML held.
            Value = new NullValue();            
        }
        #endregion

        #region WriteXml

        /// <summary>
        /// Writing of NullValue XML node.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        public override void WriteXml(XmlWriter writer)
        {            
        }
        #endregion
    }
}
