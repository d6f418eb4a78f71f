/*
 * Maps a TemporaryStrVariable to and from XML as an integer Index and a string Name. ReadXml
 * matches the two child elements by name and skips other nodes. WriteXml writes Index, then Name,
 * whenever a value is set.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    /// <summary>
    /// Serializer adapter for TemporaryStrVariable class.
    /// </summary>
    internal class TemporaryStrVariableAdapter : SerializerAdapterBase<TemporaryStrVariable>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the TemporaryStrVariableAdapter class.
        /// </summary>
        /// <param name="provider">Serializer provider.</param>
        /// <param name="managementLevelService">ManagementLevelService.</param>
        /// <param name="version">Version to be managed.</param>
        /// <param name="isMetadata">Flag to indicate if the serializer applies to metadata or not.</param>
        public TemporaryStrVariableAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region ReadXml

        /// <summary>
        /// Reading of TemporaryStrVariable XML node.
        /// </summary>
        /// <param name="reader">Xml Reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            var value = new TemporaryStrVariable();

            if (!reader.IsEmptyElement)
            {
                var nodeName = reader.Name;
                // The loop ends at the end tag with the captured name, and each branch must
                // advance the reader to get there.
                while (!(reader.Name == nodeName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Index":
                                // An absent Index element leaves the TemporaryStrVariable
                                // constructor's value.
                                value.Index = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "Name":
                                value.Name = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            default:                                
                                // Unknown elements are skipped one node at a time, so their
                                // children still pass through this switch.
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
                // A self-closing element yields a TemporaryStrVariable with constructor values
                // only.
                reader.Read();
            }

            // Value is assigned only after the element has been fully read.
            Value = value;
        }
        #endregion

        #region WriteXml

        /// <summary>
        /// Writing of TemporaryStrVariable XML node.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Index is written even when it is 0, so reading back never falls to the
                // constructor value.
                ReadWriteXmlHelper.WriteInteger(writer, "Index", Value.Index);
                ReadWriteXmlHelper.WriteString(writer, "Name", Value.Name);
            }
        }
        #endregion
    }
}
