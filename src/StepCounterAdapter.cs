namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;

    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

    /// <summary>
    /// A class encapsulating the XML serialization methods for the StepCounter instance
    /// </summary>
    internal class StepCounterAdapter : SerializerAdapterBase<StepCounter>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the step counter Adapter class.
        /// </summary>
        /// <param name="provider">The serializer provider instance.</param>
        /// <param name="managementLevelService">The management level service instance</param>
        /// <param name="version">The project version to deserialize with the instance</param>
        /// <param name="isMetadata">Flag indicating whether or not to serialize/deserialize the metadata</param>
        public StepCounterAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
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
            // A fresh counter is filled on each read; missing StepSymbols leaves its collection as
            // the constructor created it.
            StepCounter stepCounterInstance = new StepCounter();

            if (!reader.IsEmptyElement)
            {
                var elementName = reader.Name;

                while (!reader.EOF && (reader.Name != elementName || reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "StepSymbols":
                                // Symbols are added into the existing StepSymbols collection
                                // rather than assigning a new one.
                                reader.ReadObjectArray<string>(SerializerProvider, CurrentVersion, IsMetadata, stepCounterInstance.StepSymbols, typeof(string));
                                break;
                            default:
                                // Every other element is passed to the shared PLC object reader,
                                // which must advance the reader or the loop never ends.
                                MotherClassAdapterServices.BasePlcObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, stepCounterInstance);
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

            // Value is assigned after the closing tag is reached.
            Value = stepCounterInstance;
        }

        /// <summary>
        /// Serializes an instance of T into XML
        /// </summary>
        /// <param name="writer">Reference containing the serialized XML</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Base PLC object fields are written first and StepSymbols last; the reader
                // accepts either order because it switches on names.
                MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value, false);
                writer.WriteStringArray(SerializerProvider, CurrentVersion, "StepSymbols", Value.StepSymbols);
            }
        }
    }
   #endregion
}
