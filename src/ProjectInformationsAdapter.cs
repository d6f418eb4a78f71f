/*
 * Reads and writes the project's name, description and photo as three string child elements.
 * ReadXml walks the child elements of the current element up to its matching end tag and copies
 * each known one into a new ProjectInformations. WriteXml writes all three in a fixed order
 * whenever Value is set.
 */
using System;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class ProjectInformationsAdapter : SerializerAdapterBase<ProjectInformations>
    {
        #region Constructor

        public ProjectInformationsAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region Methods

        public override void ReadXml(XmlReader reader)
        {
            // Any of the three elements that is missing from the file keeps whatever this
            // constructor gives it.
            var value = new ProjectInformations(false);

            if (!reader.IsEmptyElement)
            {
                // This name is kept so that the loop ends on this element's own end tag, where the
                // reader is then left.
                string currentName = reader.Name;

                while (!reader.EOF && (reader.Name != currentName || reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Name":
                                {
                                    value.Name = ReadWriteXmlHelper.ReadString(reader);
                                    break;
                                }

                            case "Description":
                                {
                                    value.Description = ReadWriteXmlHelper.ReadString(reader);
                                    break;
                                }

                            case "Photo":
                                {
                                    value.Photo = ReadWriteXmlHelper.ReadString(reader);
                                    break;
                                }

                            default:
                                {
                                    // An unknown element advances by one node only, so its
                                    // descendants are visited next, and a nested Name, Description
                                    // or Photo inside it would also be picked up.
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
                // For an empty element the reader steps past it and returns an object that holds
                // only constructor values.
                reader.Read();
            }

            Value = value;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // Nothing is written for a null Value, and the resulting empty element reads back as a
            // fresh ProjectInformations.
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteString(writer, "Name", Value.Name);
                ReadWriteXmlHelper.WriteString(writer, "Description", Value.Description);
                ReadWriteXmlHelper.WriteString(writer, "Photo", Value.Photo);
            }
        }

        #endregion
    }
}
