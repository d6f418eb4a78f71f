/*
 * Maps an ErrorValue to and from XML as four child elements: the strings Value, ErrorKey and
 * ParameterKey, and the IsRequired flag. ReadXml matches them by name in any order and skips other
 * nodes. WriteXml writes all four, in that order, whenever the adapter holds a value.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display.NavigationStuffActionFile
{
    /// <summary>
    /// Serializer adapter for ErrorValue class.
    /// </summary>
    internal class ErrorValueAdapter : SerializerAdapterBase<ErrorValue>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ErrorValueAdapter class.
        /// </summary>
        /// <param name="provider">Serializer provider.</param>
        /// <param name="managementLevelService">ManagementLevelService.</param>
        /// <param name="version">Version to be managed.</param>
        /// <param name="isMetadata">Flag to indicate if the serializer applies to metadata or not.</param>
        public ErrorValueAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region ReadXml

        /// <summary>
        /// Reading of ErrorValue XML node.
        /// </summary>
        /// <param name="reader">Xml Reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            var value = new ErrorValue();

            if (!reader.IsEmptyElement)
            {
                var nodeName = reader.Name;
                // The loop stops at the end tag named like the opening element, so every branch
                // must advance the reader.
                while (!(reader.Name == nodeName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Value":
                                // The XML element Value fills the ErrorValue's own Value property,
                                // not the adapter's Value, which is set only at the end.
                                value.Value = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "ErrorKey":
                                value.ErrorKey = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "ParameterKey":
                                value.ParameterKey = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "IsRequired":
                                // A missing IsRequired element leaves the constructor's value in
                                // place.
                                value.IsRequired = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            default:                                
                                // Skipping one node at a time lets children of unknown elements
                                // reach this switch as well.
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
                // A self-closing element is stepped past and yields a new ErrorValue.
                reader.Read();
            }

            // The assignment happens last, so an exception while reading leaves the previous
            // Value.
            Value = value;
        }
        #endregion

        #region WriteXml

        /// <summary>
        /// Writing of ErrorValue XML node.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteString(writer, "Value", Value.Value);
                ReadWriteXmlHelper.WriteString(writer, "ErrorKey", Value.ErrorKey);
                ReadWriteXmlHelper.WriteString(writer, "ParameterKey", Value.ParameterKey);
                // IsRequired is written even when false, so the element is present in every
                // written ErrorValue.
                ReadWriteXmlHelper.WriteBoolean(writer, "IsRequired", Value.IsRequired);
            }
        }
        #endregion
    }
}
