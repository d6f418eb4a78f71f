namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;

    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;

    /// <summary>
    /// A class encapsulating the XML serialization methods for a generic object
    /// </summary>
    /// <typeparam name="T">The type of the instance to serialize and deserialize</typeparam>
    internal class DefaultXmlSerializerAdapter<T> : SerializerAdapterBase<T>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the DefaultXmlSerializerAdapter class.
        /// </summary>
        /// <param name="provider">The serializer provider instance.</param>
        /// <param name="managementLevelService">The management level service instance</param>
        /// <param name="version">The project version to deserialize with the instance</param>
        /// <param name="isMetadata">Flag indicating whether or not to serialize/deserialize the metadata</param>
        public DefaultXmlSerializerAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the XML and deserialize it into an instance of T
        /// </summary>
        /// <param name="reader">Reference containing the XML to decode</param>
        public override void ReadXml(XmlReader reader)
        {
            // A type mismatch surfaces as InvalidOperationException; the catch retries with an
            // integer serializer for the types listed below, and leaves Value unset for any other
            // type.
            try
            {
                // Get the serializer for type T
                XmlSerializer xsSerializer = new XmlSerializer(typeof(T));

                // Deserializing an instance
                Value = (T)xsSerializer.Deserialize(reader);
            }
            catch (System.InvalidOperationException)
            {
                // DriveAxis may be stored as a bare integer; the int read is cast back to T, which
                // relies on T accepting that conversion.
                if (typeof(T) == typeof(JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Drive.DriveAxis))
                {
                    // Get the serializer for type T
                    XmlSerializer xsSerializer = new XmlSerializer(typeof(int));

                    // Deserializing an instance
                    Value = (T)xsSerializer.Deserialize(reader);
                }
                else if (typeof(T) == typeof(short))
                {
                    // A short may have been written as an int element, so it is read as int and
                    // narrowed in base 10.
                    XmlSerializer xsSerializer = new XmlSerializer(typeof(int));
                    // Convert.ToInt16 throws OverflowException when the stored int lies outside
                    // -32768..32767, e.g. 40000.
                    Value = (T)(object)Convert.ToInt16(xsSerializer.Deserialize(reader).ToString(), 10);
                }
            }
        }

        /// <summary>
        /// Serializes an instance of T into XML
        /// </summary>
        /// <param name="writer">Reference containing the serialized XML</param>
        public override void WriteXml(XmlWriter writer)
        {
            // Get the serializer for type T
            XmlSerializer xsSerializer = new XmlSerializer(typeof(T));

            // Serializing the instance
            xsSerializer.Serialize(writer, Value);
        }

        #endregion
    }
}
