/*
 * Serializes a user label translation as one Mnemonic child followed by one element per language.
 * Each language element is named by the string form of a UserLabelLanguageCode and holds the
 * translated text. ReadXml builds a new UserLabelTranslation, hands the mnemonic to the object
 * reader, and matches every other element name against the language codes through StringEnum.
 * WriteXml produces the same shape from Value.
 */
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Display.UserLabelsInterfaces;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.UserLabels;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display.UserLabels
{
    internal class UserLabelTranslationAdapter : SerializerAdapterBase<UserLabelTranslation>
    {
        #region constructor
        public UserLabelTranslationAdapter(ITypeSerializerProvider provider,
                                                     IManagementLevelService managementLevelService,
                                                     Version version,
                                                     bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }
        #endregion 

        #region ISerializerAdapter Members

        /// <summary>
        /// Method allowing deserialization of user label translation type
        /// </summary>
        /// <param name="reader">The reader giving the user label translation Object Xml content.</param>
        public override void ReadXml(XmlReader reader)
        {
            var value = new UserLabelTranslation();

            if (!reader.IsEmptyElement)
            {
                string rootNodeName = reader.Name;
                while (!(reader.Name == rootNodeName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Mnemonic":
                                // The new object's current Mnemonic is passed to the reader and
                                // the result is cast with as, so a result that is not a
                                // UserLabelMnemonic ends up as null.
                                value.Mnemonic = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, value.Mnemonic, typeof (UserLabelMnemonic)) as UserLabelMnemonic;
                                break;
                            default:
                                // Language elements have no fixed names: the element name itself
                                // is the key, checked against the string values defined on
                                // UserLabelLanguageCode.
                                if (StringEnum.IsStringDefined(typeof (UserLabelLanguageCode), reader.Name))
                                {

                                    // For example, an element named after a code's string value
                                    // stores its text under the parsed code, and a later element
                                    // with the same name writes to that same key again.
                                    var code = (UserLabelLanguageCode)StringEnum.Parse(typeof(UserLabelLanguageCode), reader.Name);
                                    //note here we do not need to make a reader.ReadElementString            
                                    value.TranslationValues[code] = ReadWriteXmlHelper.ReadString(reader);
                                }
                                else
                                {
                                    // Names that are not language codes are stepped into or over
                                    // with a single Read.
                                    reader.Read();
                                }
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
        /// Method allowing serialization of user label translation type
        /// </summary>
        /// <param name="writer">The writer which will receive the user label translation Object Xml content.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Mnemonic", Value.Mnemonic);

                foreach (var keyValuePair in Value.TranslationValues)
                {
                    // The name comes from GetStringValue, the counterpart of the IsStringDefined
                    // and Parse calls in ReadXml, so each written entry is recognised again on
                    // read.
                    ReadWriteXmlHelper.WriteString(writer, StringEnum.GetStringValue(keyValuePair.Key), keyValuePair.Value);
                }
            }
        }
        #endregion

    }
}
