using System;
using System.Xml;

using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.CopyPaste
{
    /// <summary>
    /// XmlAdapter for UserFunctionPous Copy / Paste entity.
    /// </summary>
    internal class UserFunctionPouCopyPasteAdapter : SerializerAdapterBase<UserFunctionPouCopyPaste>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the UserFunctionPouCopyPasteAdapter type.
        /// </summary>
        /// <param name="provider"> Type serializer provider </param>
        /// <param name="managementLevelService"> Management Level service </param>
        /// <param name="version"> Current project version </param>
        /// <param name="isMetadata"> Indicates if metadata must be generated </param>
        public UserFunctionPouCopyPasteAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) 
            : base(provider, managementLevelService, version, isMetadata)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// This method is invoked by the XmlSerializer serializers which provided by SerializerProvider. 
        /// </summary>
        /// <param name="reader">XmlReader.</param>
        public override void ReadXml(XmlReader reader)
        {
            // Created up front so the collection is ready for ReadObjectCollection to fill and
            // shared fields have a target.
            UserFunctionPouCopyPaste value = new UserFunctionPouCopyPaste();

            // A self-closing element yields an empty bundle with no units.
            if (!reader.IsEmptyElement)
            {
                string parentNodeName = reader.Name;

                // Loop until the closing tag of the parent node appears.
                while (!reader.EOF && !(reader.Name == parentNodeName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "UserFunctionPous":
                                // Items are added to the existing collection instead of replacing
                                // it, so repeated UserFunctionPous elements add up.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, value.UserFunctionPous, typeof(UserFunctionPou));
                                break;

                            default:
                                // Any other element name goes to the shared program copy-paste
                                // reader.
                                MotherClassAdapterServices.ProgramCopyPasteXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, value);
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

            this.Value = value;
        }

        /// <summary>
        /// This method is invoked by the XmlSerializer serializers which provided by SerializerProvider. 
        /// </summary>
        /// <param name="writer">XmlWriter.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (this.Value != null)
            {
                MotherClassAdapterServices.ProgramCopyPasteXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, this.Value);

                // Written after the shared program fields; the collection is wrapped in a
                // UserFunctionPous element.
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "UserFunctionPous", this.Value.UserFunctionPous);
            }
        }

        #endregion
    }
}
