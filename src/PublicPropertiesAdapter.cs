/*
 * Serializes PublicProperties as three nested child objects: UserInformations, CompanyInformations
 * and ProjectInformations. ReadXml walks the children of the current element, hands each known
 * child to ReadWriteXmlHelper.ReadObject along with its expected type, and stores the new instance
 * in Value. WriteXml writes the three objects with WriteObject under the same element names, so
 * the two methods must keep the same names.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    #region Using directives

    using System;
    using System.Xml;

    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.ProjectProperties;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Entities;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

    #endregion Using directives

    /// <summary>
    /// Adapts PublicProperties for the shared serializer base. Value is the object that is read
    /// into or written out.
    /// </summary>
    internal class PublicPropertiesAdapter : SerializerAdapterBase<PublicProperties>
    {
        #region Constructors

        /// <summary>
        /// Hands the provider, management level service, version and metadata flag to the base
        /// class; nothing else is set up.
        /// </summary>
        public PublicPropertiesAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion Constructors

        #region Methods

        public override void ReadXml(XmlReader reader)
        {
            // Each read begins from a new PublicProperties, so a section that is absent keeps its
            // initial value.
            var instance = new PublicProperties();

            if (!reader.IsEmptyElement)
            {
                // The loop stops on the end tag with this name and leaves the reader on it without
                // reading past.
                var elementName = reader.Name;
                while (!reader.EOF)
                {
                    if ((reader.Name == elementName) && (reader.NodeType == XmlNodeType.EndElement))
                    {
                        break;
                    }

                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "UserInformations":
                                // ReadObject receives the current value and the target type. The
                                // as cast yields null if the returned object is of another type.
                                instance.UserInformations = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, instance.UserInformations, typeof(UserInformations)) as UserInformations;
                                break;

                            case "CompanyInformations":
                                instance.CompanyInformations = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, instance.CompanyInformations, typeof(CompanyInformations)) as CompanyInformations;
                                break;

                            case "ProjectInformations":
                                instance.ProjectInformations = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, instance.ProjectInformations, typeof(ProjectInformations)) as ProjectInformations;
                                break;

                            default:
                                // Unrecognised elements, including the wrapper start tag on the
                                // first pass, advance the reader by a single node.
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
                // A self-closing element contains no sections, so one Read moves past it.
                reader.Read();
            }

            this.Value = instance;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // A null Value writes none of the three sections.
            if (this.Value != null)
            {
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "UserInformations", this.Value.UserInformations);
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "CompanyInformations", this.Value.CompanyInformations);
                // Sections are written in a fixed order, but ReadXml matches them by name, so the
                // order in which they are read back does not matter.
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "ProjectInformations", this.Value.ProjectInformations);
            }
        }

        #endregion Methods
    }
}
