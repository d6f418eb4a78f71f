/*
 * Reads and writes a user labels configuration as XML made of two child collections, Languages and
 * Translations. ReadXml walks the children of the current element, hands each recognised
 * collection element to a ReadWriteXmlHelper collection reader that fills the matching list on a
 * fresh configuration, and then stores that object in Value. WriteXml emits the two collections
 * from Value, Languages first. Reading matches children by name, so input does not have to follow
 * the order WriteXml uses.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.UserLabels;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display.UserLabels
{
    internal class DisplayUserLabelsConfigurationAdapter : SerializerAdapterBase<DisplayUserLabelsConfiguration>
    {
        #region constructor
        public DisplayUserLabelsConfigurationAdapter(ITypeSerializerProvider provider,
                                                     IManagementLevelService managementLevelService,
                                                     Version version,
                                                     bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }
        #endregion 

        #region ISerializerAdapter Members

        /// <summary>
        /// Method allowing deserialization of user labels configuration type
        /// </summary>
        /// <param name="reader">The reader giving the user labels configuration Object Xml content.</param>
        public override void ReadXml(XmlReader reader)
        {
            var value = new DisplayUserLabelsConfiguration();

            // A self-closing element has no children, so the reader is moved past it and Value
            // becomes a freshly constructed configuration.
            if (!reader.IsEmptyElement)
            {
                string rootNodeName = reader.Name;
                // Loops until the reader stands on the end tag of the element it started on, and
                // leaves that end tag unread.
                while (!(reader.Name == rootNodeName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            // Languages go through a dedicated collection reader, while WriteXml
                            // emits them with the generic object-collection writer.
                            case "Languages":
                                ReadWriteXmlHelper.ReadUserLabelLanguagesCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, value.Languages);
                                break;
                            case "Translations":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, value.Translations, typeof(UserLabelTranslation));
                                break;
                            default:
                                // The root's own start tag and any unknown child land here, and a
                                // single Read steps into or past them so the loop keeps moving.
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

            Value = value;
        }

        /// <summary>
        /// Method allowing serialization of user labels configuration type
        /// </summary>
        /// <param name="writer">The writer which will receive the user labels configuration Object Xml content.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Languages", Value.Languages);
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Translations", Value.Translations);
            }
        }
        #endregion
    }
}
