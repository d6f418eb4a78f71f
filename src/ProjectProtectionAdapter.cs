/*
 * Reads and writes project protection settings as XML: an active flag, a password and a view
 * permission. ReadXml scans the child elements up to the matching end tag and fills a new
 * ProjectProtection. WriteXml always writes all three when Value is set. The password passes
 * through SStringHelper in both directions: Initialize is applied to the text read, and Decode to
 * the value before it is written.
 */
using System;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Common.CommonHelper;
using JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class ProjectProtectionAdapter : SerializerAdapterBase<ProjectProtection>
    {
        #region Constructor

        public ProjectProtectionAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region Methods

        public override void ReadXml(XmlReader reader)
        {
            var value = new ProjectProtection();

            if (!reader.IsEmptyElement)
            {
                string currentName = reader.Name;

                while (!reader.EOF && (reader.Name != currentName || reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Active":
                                {
                                    value.Active = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                    break;
                                }

                            case "Password":
                                {
                                    // The file text is not assigned directly but goes through
                                    // SStringHelper.Initialize, while WriteXml uses
                                    // SStringHelper.Decode for the reverse step. A change to
                                    // either conversion therefore needs a matching change to the
                                    // other, or saved passwords will not load back the same way.
                                    value.Password = SStringHelper.Initialize(ReadWriteXmlHelper.ReadString(reader));
                                    break;
                                }

                                case "CanView":
                                {
                                    value.CanView = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                    break;
                                }

                            default:
                                {
                                    // An unknown element moves the reader one node forward, so the
                                    // loop goes on into that element's children.
                                    reader.Read();
                                    break;
                                }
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
                // An empty element leaves every setting at the values set by the ProjectProtection
                // constructor.
                reader.Read();
            }

            Value = value;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // The elements are written in a fixed order, but ReadXml matches them by name and
                // accepts them in any order.
                ReadWriteXmlHelper.WriteBoolean(writer, "Active", Value.Active);
                ReadWriteXmlHelper.WriteString(writer, "Password", SStringHelper.Decode(Value.Password));

                ReadWriteXmlHelper.WriteBoolean(writer, "CanView", Value.CanView);
            }
        }

        #endregion
    }
}
