/*
 * Reads and writes an McAbortTriggerPto as XML, with no elements of its own beyond the shared PTO
 * function block base. ReadXml builds a fresh object, hands every child element to the shared base
 * reader and then publishes the object through Value. WriteXml passes Value to the shared base
 * writer. Both directions therefore depend entirely on MotherClassAdapterServices, and any new
 * field would need its own case here and its own write call below.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Pto
{
    using System;
    using System.Xml;
    using Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto;

    /// <summary>
    /// Serialize/Deserialize McAbortTriggerPto
    /// </summary>
    internal class McAbortTriggerPtoAdapter : SerializerAdapterBase<McAbortTriggerPto>
    {
        /// <summary>
        /// Initializes a new instance of the McAbortTriggerPtoAdapter class.
        /// </summary>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">managementLevelService</param>
        /// <param name="version">version</param>
        /// <param name="isMetadata">isMetadata</param>
        public McAbortTriggerPtoAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// De-serialize partial elements of MotherClassPtoFunctionBlock
        /// </summary>
        /// <param name="reader">Input reader</param>
        public override void ReadXml(XmlReader reader)
        {
            var value = new McAbortTriggerPto();
            // An empty element has no end tag for the loop to stop on, so it is consumed with a
            // single Read instead.
            if (!reader.IsEmptyElement)
            {
                // The opening name is kept so the loop can stop on this element's own end tag.
                string outerElement = reader.Name;
                while (!reader.EOF && !(reader.Name == outerElement && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            // Every child element lands here, so the base reader must move the
                            // reader past it; if it did not, the loop would keep seeing the same
                            // node.
                            default:
                                MotherClassAdapterServices.PtoFunctionBlockBaseXmlReader(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value);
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
                reader.Read();
            }

            // Value is set on both paths, so an empty element still yields a newly constructed
            // object.
            this.Value = value;
        }

        /// <summary>
        /// Serialize partial elements of MotherClassPtoFunctionBlock
        /// </summary>
        /// <param name="writer">XmlWriter </param>
        public override void WriteXml(XmlWriter writer)
        {
            //// xml data map
            if (this.Value != null)
            {
                // Only the shared base part is written; a null Value produces no output at all.
                MotherClassAdapterServices.PtoFunctionBlockBaseXmlWriter(
                    writer, this.SerializerProvider, this.ManagementLevelService, this.CurrentVersion, this.IsMetadata, this.Value);
            }
        }
    }
}
