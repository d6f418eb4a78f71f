/*
 * Reads and writes ModemConfigurations, whose only serialized content here is a list of
 * SerialLineConfigurationEntity items under a ModemConfigurationEntities element. ReadXml walks
 * the children of the current element and passes that one element to the collection helper with
 * the serializer provider, version and metadata flag. It then stores the new object in Value.
 * WriteXml gives the same context back to the helper when it writes the list.
 */
#region Using Directives

using System.Xml;

using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SerialLine;
using JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

#endregion

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    /// <summary>
    /// Adapter for <see cref="ModemConfigurations"/> type
    /// </summary>
    internal class ModemConfigurationsAdapter :
        SerializerAdapterBase<ModemConfigurations>
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="provider">Serializer provider</param>
        /// <param name="managementLevelService">Management level service</param>
        /// <param name="version">Current version</param>
        /// <param name="isMetadata">Indicates whether object is metadata or Automation-like element</param>
        public ModemConfigurationsAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #region Methods

        /// <summary>
        /// Reads XML for this type
        /// </summary>
        /// <param name="reader">XML reader</param>
        public override void ReadXml(XmlReader reader)
        {
            ModemConfigurations obj = new ModemConfigurations();

            if (!reader.IsEmptyElement)
            {
                string startTag = reader.Name;

                // The loop ends at end of file or on the closing tag named like the starting
                // element, and leaves that tag unread. Any other node, including text and
                // whitespace, is consumed one Read at a time.
                while (!reader.EOF && (reader.Name != startTag || reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "ModemConfigurationEntities":
                                // Passing obj.ModemConfigurationEntities lets the helper work on
                                // the collection the new object already owns. The type argument
                                // names the expected item type.
                                ReadWriteXmlHelper.ReadObjectCollection<SerialLineConfigurationEntity>(reader, SerializerProvider, CurrentVersion, IsMetadata, obj.ModemConfigurationEntities, typeof(SerialLineConfigurationEntity));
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
                // An empty element gives a ModemConfigurations that holds only what its
                // constructor sets up.
                reader.Read();
            }

            Value = obj;
        }

        /// <summary>
        /// Writes XML for this type
        /// </summary>
        /// <param name="writer">XML writer</param>
        public override void WriteXml(XmlWriter writer)
        {
            // A null Value writes nothing. Otherwise the helper is called even when the collection
            // is empty.
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "ModemConfigurationEntities", Value.ModemConfigurationEntities);
            }
        }
        #endregion
    }
}
