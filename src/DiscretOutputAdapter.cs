using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    /// <summary>
    /// Serializer adapter for ObjetPlc_DiscretOutput class.
    /// </summary>
    internal class DiscretOutputAdapter : SerializerAdapterBase<DiscretOutput>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the DiscretOutputAdapter class.
        /// </summary>
        /// <param name="provider">Serializer provider.</param>
        /// <param name="managementLevelService">ManagementLevelService.</param>
        /// <param name="version">Version to be managed.</param>
        /// <param name="isMetadata">Flag to indicate if the serializer applies to metadata or not.</param>
        public DiscretOutputAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region ReadXml

        /// <summary>
        /// Reading of ObjetPlc_DiscretOutput XML node.
        /// </summary>
        /// <param name="reader">Xml Reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            // A new instance per call, so any field that is absent from the XML keeps the entity
            // default.
            var value = new DiscretOutput();

            // A self-closing element has no end tag to stop the loop on, so it is handled in the
            // else branch.
            if (!reader.IsEmptyElement)
            {
                var nodeName = reader.Name;
                // The loop stops at this node's own end tag, or at end of file when the input is
                // cut short.
                while (!reader.EOF && !(reader.Name == nodeName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Status":
                                value.Status = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "FallbackValue":
                                value.FallbackValue = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            // Anything that is neither Status nor FallbackValue is handed to the
                            // base PLC object reader.
                            default:
                                // For unknown elements, we use Base adapter to fulfill the base class value holders.
                                MotherClassAdapterServices.BasePlcObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, value);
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

            Value = value;
        }
        #endregion

        #region WriteXml
        /// <summary>
        /// Writing of ObjetPlc_DiscretOutput XML node.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Base fields are written first, then the two flags, and each flag only when it is
                // true.
                MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value, true);

                // A false flag is left out; the reader then falls back to false, so the value
                // still round-trips.
                if (Value.Status)
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "Status", Value.Status);
                }

                if (Value.FallbackValue)
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "FallbackValue", Value.FallbackValue);
                }
            }
        }
        #endregion
    }
}
