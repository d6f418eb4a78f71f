/*
 * Maps a user label mnemonic to a single Value child element that holds its text, and back.
 * ReadXml collects that text into a local string and builds the UserLabelMnemonic only at the end,
 * through its constructor, so the object is created once with its final text.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.UserLabels;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display.UserLabels
{
    internal class UserLabelMnemonicAdapter : SerializerAdapterBase<UserLabelMnemonic>
    {
        #region constructor
        public UserLabelMnemonicAdapter(ITypeSerializerProvider provider,
                                                     IManagementLevelService managementLevelService,
                                                     Version version,
                                                     bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }
        #endregion 

        #region ISerializerAdapter Members

        /// <summary>
        /// Method allowing deserialization of user label mnemonic type
        /// </summary>
        /// <param name="reader">The reader giving the user label mnemonic Object Xml content.</param>
        public override void ReadXml(XmlReader reader)
        {
            // Stays null when the element is empty or has no Value child, and the mnemonic is then
            // constructed from null.
            string mnemonic=null;

            if (!reader.IsEmptyElement)
            {
                string rootNodeName = reader.Name;
                while (!(reader.Name == rootNodeName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Value":
                                // If Value appears more than once, the last occurrence wins,
                                // because each read replaces the local string.
                                mnemonic = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            default:
                                
                                // Covers the root start tag and any other child; Read steps into
                                // or over it so that the loop can reach the Value element and the
                                // closing tag.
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

            Value = new UserLabelMnemonic(mnemonic);
        }

        /// <summary>
        /// Method allowing serialization of user label mnemonic type
        /// </summary>
        /// <param name="writer">The writer which will receive the user label mnemonic Object Xml content.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // The text is written unchanged, and ReadXml rebuilds the mnemonic from this same
                // string when the element is read back.
                ReadWriteXmlHelper.WriteString(writer, "Value", Value.Value);
            }
        }
        #endregion

    }
}
