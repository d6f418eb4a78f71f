/*
 * Reads and writes the application protection settings: two on/off flags, each with a password. On
 * reading, the password text is wrapped through SStringHelper.Initialize before it is stored. On
 * writing, Decode is called on the stored password to produce the text. The Download pair is
 * written only outside metadata; the reader accepts it either way.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Common.CommonHelper;
using JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class ApplicationProtectionAdapter : SerializerAdapterBase<ApplicationProtection>
    {
        #region Constructor

        public ApplicationProtectionAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }

        #endregion

        #region IXmlSerializable Membres

        public override void ReadXml(XmlReader reader)
        {
            ApplicationProtection applicationProtection = new ApplicationProtection();
            if (reader.IsEmptyElement == false)
            {
                string name = reader.Name;
                // The loop stops on the matching end tag without consuming it. Unknown elements,
                // including the wrapper's own start tag on the first pass, fall through to the
                // default branch.
                while ((reader.EOF == false) && ((reader.Name != name) || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Active":
                                applicationProtection.Active = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "Password":
                                // The string read from XML is passed through
                                // SStringHelper.Initialize rather than stored as read. WriteXml
                                // calls Decode on the same property, so the two steps have to stay
                                // paired.
                                applicationProtection.Password = SStringHelper.Initialize(ReadWriteXmlHelper.ReadString(reader));
                                break;
                            case "DownloadActive":
                                applicationProtection.DownloadActive = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "DownloadPassword":
                                applicationProtection.DownloadPassword = SStringHelper.Initialize(ReadWriteXmlHelper.ReadString(reader));
                                break;
                            // Unrecognized elements advance by one node only. Any text inside them
                            // is then skipped by the else branch below.
                            default:
                                reader.Read();
                                break;
                        }
                    }
                    else
                        reader.Read();
                }
            }
            else
                reader.Read();

            // When DownloadActive and DownloadPassword are missing, for example in metadata
            // output, they keep the values of a new ApplicationProtection.
            Value = applicationProtection;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteBoolean(writer, "Active", Value.Active);
                // Password.Decode is called whenever Value is not null. The Password property
                // therefore has to be set before writing, which ReadXml does whenever the element
                // is present.
                ReadWriteXmlHelper.WriteString(writer, "Password", Value.Password.Decode());
                // Metadata output carries only Active and Password. The DownloadActive and
                // DownloadPassword elements are left out.
                if (IsMetadata == false)
                {
                                ReadWriteXmlHelper.WriteBoolean(writer, "DownloadActive", Value.DownloadActive);
                    ReadWriteXmlHelper.WriteString(writer, "DownloadPassword", Value.DownloadPassword.Decode());
                }
            }
        }

        #endregion
    }
}
