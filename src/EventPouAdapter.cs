using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    /// <summary>
    /// Adapter to serialize/deserialize Event POU.
    /// </summary>
    internal class EventPouAdapter : SerializerAdapterBase<EventPou>
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="EventPouAdapter"/> class.
        /// </summary>
        /// <param name="provider">Serializer Object Provider</param>
        /// <param name="managementLevelService">Management Level Service</param>
        /// <param name="version">Version of the serialized PLC application</param>
        /// <param name="isMetadata">A boolean indicating whether the serialization concerns metadata or payload.</param>
        public EventPouAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
            // Instances are written and read under the element name Subroutine rather than a
            // type-derived name, so older project files still load.
            XmlNodeName = "Subroutine"; // We need to support legacy project
        }
        #endregion

        #region ISerializerAdapter implementation methods

        /// <summary>
        /// Method allowing deserialization of Subroutine type
        /// </summary>
        /// <param name="reader">The reader giving the Subroutine Object Xml content.</param>
        public override void ReadXml(XmlReader reader)
        {
            var subroutine = new EventPou();
            if (!reader.IsEmptyElement)
            {
                string rootNodeName = reader.Name;
                while (!reader.EOF && (reader.Name != rootNodeName || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "LinkedEvent":
                                // LinkedEvent is read as plain text; all other elements go to the
                                // shared subroutine reader.
                                subroutine.LinkedEvent = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            default:
                            MotherClassAdapterServices.SubroutineXmlReader(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, subroutine);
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
                // A self-closing element is consumed with one Read and yields an EventPou with
                // default fields.
                reader.Read();
            }

            Value = subroutine;

        }
        /// <summary>
        /// Method allowing serialization of Subroutine type
        /// </summary>
        /// <param name="writer">The writer which will receive the Subroutine Object Xml content.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (this.Value != null)
            {
                // The shared subroutine fields are written first, then LinkedEvent.
                MotherClassAdapterServices.SubroutineXmlWriter(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, this.Value);
                ReadWriteXmlHelper.WriteString(writer, "LinkedEvent", this.Value.LinkedEvent);
                // IsFastTask is always written as false for an event unit, whatever the model
                // holds.
                ReadWriteXmlHelper.WriteBoolean(writer, "IsFastTask",false);
            }

        }
        #endregion     // ISerializerAdapter implementation methods

    }
}
