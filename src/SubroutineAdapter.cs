namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;

    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonHelper.Exceptions;
    using JaldeMex.Automation.SoMachineBasic.Entities;
    using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

    /// <summary>
    /// A class encapsulating the XML serialization methods for the Subroutine instance
    /// </summary>
    internal class SubroutineAdapter : SerializerAdapterBase<Subroutine>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the SubroutineAdapter class.
        /// </summary>
        /// <param name="provider">The serializer provider instance.</param>
        /// <param name="managementLevelService">The management level service instance</param>
        /// <param name="version">The project version to deserialize with the instance</param>
        /// <param name="isMetadata">Flag indicating whether or not to serialize/deserialize the metadata</param>
        public SubroutineAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the XML and deserialize it into an instance of T
        /// </summary>
        /// <param name="reader">Reference containing the XML to decode</param>
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            // Shared subroutine fields are read into a FreePou, then copied into the final subtype
            // once the flags are known.
            FreePou freePouInstance = new FreePou();
            string linkedEventValue = string.Empty;
            // LinkedEvent and IsFastTask may appear in any order, so they are held until the loop
            // ends.
            bool isFastTask = false;
            
            if (!reader.IsEmptyElement)
            {
                var elementName = reader.Name;

                while (!reader.EOF && (reader.Name != elementName || reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "LinkedEvent":
                                linkedEventValue = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "IsFastTask":
                                isFastTask = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            default:
                                MotherClassAdapterServices.SubroutineXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, freePouInstance);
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

            // A non-empty LinkedEvent wins over IsFastTask; both flags set still yields an
            // EventPou.
            if (!string.IsNullOrEmpty(linkedEventValue))
            {
                Value = new EventPou(freePouInstance) { LinkedEvent = linkedEventValue };
            }
            else if (isFastTask)
            {
                // Neither flag set, or an empty LinkedEvent with false, leaves a plain FreePou.
                Value = new PeriodicPou(freePouInstance);
            }
            else
            {
                Value = freePouInstance;
            }
        }

        /// <summary>
        /// Serializes an instance of T into XML
        /// </summary>
        /// <param name="writer">Reference containing the serialized XML</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Common fields are written first, then the subtype flags that the reader uses to
                // rebuild the type.
                MotherClassAdapterServices.SubroutineXmlWriter(writer, SerializerProvider, CurrentVersion, IsMetadata, Value);

                // The subtype checks use "as" and are not exclusive; if EventPou or PeriodicPou
                // derive from FreePou, the flag elements get written twice.
                EventPou eventPou = Value as EventPou;
                if (eventPou != null)
                {
                    writer.WriteString("LinkedEvent", eventPou.LinkedEvent);
                    writer.WriteBoolean("IsFastTask", false);
                }

                PeriodicPou periodicPou = Value as PeriodicPou;
                if (periodicPou != null)
                {
                    writer.WriteString("LinkedEvent", string.Empty);
                    writer.WriteBoolean("IsFastTask", true);
                }

                FreePou freePou = Value as FreePou;
                if (freePou != null)
                {
                    writer.WriteString("LinkedEvent", string.Empty);
                    writer.WriteBoolean("IsFastTask", false);
                }

                // IsMastTask is always false and has no case on read, so it is skipped there.
                writer.WriteBoolean("IsMastTask", false);
            }
        }
    }
   #endregion
}
