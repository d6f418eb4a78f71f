/*
 * Serializes an RTC function block as the shared function block fields plus six parameters: Day,
 * Month, Year, Hours, Minutes and Seconds. ReadXml fills a new RtcFunctionBlock by sending each of
 * the six parameter elements to the function block parameter reader and every other element to
 * MotherClassAdapterServices.FunctionBlockBaseXmlReader, then publishes the result through Value.
 * WriteXml mirrors this: it writes the base fields first and then the six parameters in a fixed
 * order.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    /// <summary>
    /// Adapter to serialize/deserialize a RTC.
    /// </summary>
    internal class RtcFunctionBlockAdapter : SerializerAdapterBase<RtcFunctionBlock>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RtcFunctionBlockAdapter"/> class.
        /// </summary>
        /// <param name="provider">Type Serializer Provider</param>
        /// <param name="managementLevelService">Management Level Service</param>
        /// <param name="version">Serialized Object Version</param>
        /// <param name="isMetadata">A boolean indicating whether the serialization concerns metadata or payload.</param>
        public RtcFunctionBlockAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }
        #endregion
        #region ISerializerAdapter implementation methods

        /// <summary>
        /// Method allowing deserialization of RTC type
        /// </summary>
        /// <param name="reader">The reader giving the RTC Object Xml content.</param>
        public override void ReadXml(XmlReader reader)
        {
            // Starts from a default-constructed block, so parameters absent from the XML keep
            // their constructed values and each reader call can receive the current parameter.
            RtcFunctionBlock filter = new RtcFunctionBlock();

            // For a self-closing element the reader is moved past it, and Value becomes the
            // default block unchanged.
            if (!reader.IsEmptyElement)
            {
                string rootNodeName = reader.Name;
                // Ends on the root end tag, which is left unread, or at the end of input;
                // non-element nodes are skipped one Read at a time.
                while (!reader.EOF && (reader.Name != rootNodeName || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Day":
                                // The existing Day parameter is handed to the reader and the
                                // returned object is cast with as, so a result that is not an
                                // FbParameterElementBase of int leaves Day null; the other five
                                // cases follow the same pattern.
                                filter.Day = (ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, filter.Day)) as FbParameterElementBase<int>;
                                break;
                            case "Month":
                                filter.Month = (ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, filter.Month)) as FbParameterElementBase<int>;
                                break;
                            case "Year":
                                filter.Year = (ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, filter.Year)) as FbParameterElementBase<int>;
                                break;
                            case "Hours":
                                filter.Hours = (ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, filter.Hours)) as FbParameterElementBase<int>;
                                break;
                            case "Minutes":
                                filter.Minutes = (ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, filter.Minutes)) as FbParameterElementBase<int>;
                                break;
                            case "Seconds":
                                filter.Seconds = (ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, filter.Seconds)) as FbParameterElementBase<int>;
                                break;
                            default:
                                // The root start tag and every element not listed above go to the
                                // base reader, and the loop depends on that reader moving forward,
                                // because this branch does not call Read itself.
                                MotherClassAdapterServices.FunctionBlockBaseXmlReader(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, filter);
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

            // Value is assigned only after the loop, so an exception while reading leaves the
            // previous Value in place.
            Value = filter;
        }

        /// <summary>
        /// Method allowing serialization of RTC type
        /// </summary>
        /// <param name="writer">The writer which will receive the RTC Object Xml content.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (this.Value != null)
            {
                // The base function block fields are written before the parameters and receive the
                // management level service, which the read side does not take.
                MotherClassAdapterServices.FunctionBlockBaseXmlWriter(writer, this.SerializerProvider, this.ManagementLevelService, this.CurrentVersion, this.IsMetadata, this.Value);

                // This order fixes only the element order in the output; ReadXml matches by name,
                // so reordering these lines still reads back the same values.
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Day", this.Value.Day);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Month", this.Value.Month);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Year", this.Value.Year);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Hours", this.Value.Hours);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Minutes", this.Value.Minutes);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Seconds", this.Value.Seconds);
            }
        }
        #endregion  // ISerializerAdapter implementation methods
    }
}
