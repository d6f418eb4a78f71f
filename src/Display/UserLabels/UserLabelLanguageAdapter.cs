/*
 * Serializes one user label language as a flat set of child elements: a code, a name and three
 * flags. ReadXml fills a new UserLabelLanguage field by field as it meets each named element and
 * then publishes it through Value. WriteXml always writes the code and the name, but writes each
 * flag only when it is true. The element names are kept in shared constants so that the read
 * switch and the write calls stay in step.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Display.UserLabelsInterfaces;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.UserLabels;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display.UserLabels
{
    internal class UserLabelLanguageAdapter : SerializerAdapterBase<UserLabelLanguage>
    {
        #region constants
        /// <summary>
        /// Element names shared by ReadXml and WriteXml; renaming one changes both the written
        /// format and what is recognised on read, so data written under the old name would fall to
        /// the default branch and that field would not load.
        /// </summary>
        public const string LanguageCodeXmlNodeName = "Code";
        public const string LanguageNameXmlNodeName = "Name";

        public const string IsReferenceLanguageXmlNodeName = "IsReferenceLanguage";
        public const string IsResolvedLanguageXmlNodeName = "IsResolvedLanguage";
        public const string IsActivatedXmlNodeName = "IsActivated";
        #endregion 
        #region constructor
        public UserLabelLanguageAdapter(ITypeSerializerProvider provider,
                                                     IManagementLevelService managementLevelService,
                                                     Version version,
                                                     bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }
        #endregion 

        #region ISerializerAdapter Members

        /// <summary>
        /// Method allowing deserialization of user label language type
        /// </summary>
        /// <param name="reader">The reader giving the user label language Object Xml content.</param>
        public override void ReadXml(XmlReader reader)
        {
            var value = new UserLabelLanguage();

            if (!reader.IsEmptyElement)
            {
                string rootNodeName = reader.Name;
                // Stops on the end tag of the starting element and leaves the reader there;
                // non-element nodes such as text or whitespace only advance the reader.
                while (!(reader.Name == rootNodeName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case LanguageCodeXmlNodeName:
                                // English is the fallback value handed to the enum reader for this
                                // element.
                                value.Code = ReadWriteXmlHelper.ReadEnum<UserLabelLanguageCode>(reader, UserLabelLanguageCode.English);
                                break;
                            case LanguageNameXmlNodeName:
                                value.Name = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case IsReferenceLanguageXmlNodeName:
                                // A repeated flag element overwrites the earlier value, and the
                                // same holds for repeats of any other recognised element.
                                value.IsReferenceLanguage = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case IsResolvedLanguageXmlNodeName:
                                value.IsResolvedLanguage = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case IsActivatedXmlNodeName:
                                value.IsActivated = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            default:
                                
                                // Reached first by the root's own start tag, which this Read steps
                                // into, and then by any unrecognised child, which this Read steps
                                // into or over.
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
        /// Method allowing serialization of user label language type
        /// </summary>
        /// <param name="writer">The writer which will receive the user label language Object Xml content.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteEnum(writer, LanguageCodeXmlNodeName, Value.Code);
                ReadWriteXmlHelper.WriteString(writer, LanguageNameXmlNodeName, Value.Name);

                // False flags are left out; reading them back as false relies on a new
                // UserLabelLanguage starting with these flags false, because a missing element
                // leaves the property as constructed.
                if (Value.IsReferenceLanguage)
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, IsReferenceLanguageXmlNodeName, Value.IsReferenceLanguage);
                }

                if (Value.IsResolvedLanguage)
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, IsResolvedLanguageXmlNodeName, Value.IsResolvedLanguage);
                }

                if (Value.IsActivated)
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, IsActivatedXmlNodeName, Value.IsActivated);
                }


            }
        }
        #endregion
    }
}
