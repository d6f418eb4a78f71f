using System.Xml;
using Helpers = JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Grafcet
{
    /// <summary>
    /// Grafcet step pou adapter
    /// </summary>
    internal class GrafcetStepPouAdapter : SerializerAdapterBase<GrafcetStepPou>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GrafcetStepPouAdapter"/> class.
        /// </summary>
        /// <param name="provider">serializer provider</param>
        /// <param name="managementLevelService">service to set management levels.</param>
        /// <param name="version">Project version</param>
        /// <param name="isMetadata">Specifies whether it is serialized for metadata or not</param>
        public GrafcetStepPouAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
            XmlNodeName = "StepPou";
        }

        /// <summary>
        /// Deserializes the object from XML.
        /// </summary>
        /// <param name="reader">The <see cref="XmlReader"/> stream from which the object is deserialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            // Starts from an empty name and a step number of 1; these stay in place when the XML
            // has no matching elements.
            var readValue = new GrafcetStepPou(string.Empty, 1);

            // Stops at the closing StepPou tag, not at the element the reader started on, so the
            // node name must match what WriteXml produces.
            while (!reader.EOF && !(reader.Name == XmlNodeName && reader.NodeType == XmlNodeType.EndElement))
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "StepNumber":
                            readValue.StepNumber = Helpers.ReadWriteXmlHelper.ReadInteger(reader, 0);
                            break;
                        default:
                            // Every element other than StepNumber goes to the shared reader, which
                            // is expected to advance the reader; if it does not, this loop never
                            // ends.
                            MotherClassAdapterServices.IlLadderPouXmlReader(reader, SerializerProvider,CurrentVersion,IsMetadata, readValue);
                            break;
                    }
                }
                else
                {
                    reader.Read();
                }
            }

            Value = readValue;
        }

        /// <summary>
        /// Serializes the object to XML.
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter"/> stream to which the object is serialized.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // The shared fields are written before StepNumber, but reading does not depend on
            // element order.
            MotherClassAdapterServices.IlLadderPouXmlWriter(writer, SerializerProvider,CurrentVersion,IsMetadata, Value);
            Helpers.ReadWriteXmlHelper.WriteInteger(writer, "StepNumber", Value.StepNumber);
        }
    }
}
