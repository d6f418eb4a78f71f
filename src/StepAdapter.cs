namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;

    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonHelper.Exceptions;
    using JaldeMex.Automation.SoMachineBasic.Entities;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

    /// <summary>
    /// A class encapsulating the XML serialization methods for the Step instance
    /// </summary>
    internal class StepAdapter : SerializerAdapterBase<Step>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the StepAdapter class.
        /// </summary>
        /// <param name="provider">The serializer provider instance.</param>
        /// <param name="managementLevelService">The management level service instance</param>
        /// <param name="version">The project version to deserialize with the instance</param>
        /// <param name="isMetadata">Flag indicating whether or not to serialize/deserialize the metadata</param>
        public StepAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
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
                // Missing elements keep the Step defaults, which the writer relies on to omit
                // default values.
                Step s = new Step();

                if (!reader.IsEmptyElement)
                {
                    var elementName = reader.Name;

                    // Loop until this element's own end tag; other nodes are consumed one Read at
                    // a time.
                    while (!reader.EOF && (reader.Name != elementName || reader.NodeType != XmlNodeType.EndElement))
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            switch (reader.Name)
                            {
                                case "Used":
                                    // A Used element that cannot be parsed falls back to false.
                                    s.Used = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                    break;
                                case "Available":
                                    s.Available = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                    break;
                                default:
                                    reader.Read();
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

                // Value is replaced only after the whole element has been consumed.
                Value = s;
        }

        /// <summary>
        /// Serializes an instance of T into XML
        /// </summary>
        /// <param name="writer">Reference containing the serialized XML</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Only true is written for Used, so the reader must default Used to false.
                if (Value.Used)
                {
                    writer.WriteBoolean("Used", Value.Used);
                }

                // Only false is written for Available, so a Step's default must have Available
                // true for a round trip to hold.
                if (!Value.Available)
                {
                    writer.WriteBoolean("Available", Value.Available);
                }
            }
        }

        #endregion
    }
}
