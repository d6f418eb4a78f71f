using System;
using System.Xml;

using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.CopyPaste
{
    /// <summary>
    /// XmlAdapter for MastPous Copy / Paste entity.
    /// </summary>
    internal class MastPouCopyPasteAdapter : SerializerAdapterBase<MastPouCopyPaste>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the MastPouCopyPasteAdapter type.
        /// </summary>
        /// <param name="provider"> Type serializer provider </param>
        /// <param name="managementLevelService"> Management Level service </param>
        /// <param name="version"> Current project version </param>
        /// <param name="isMetadata"> Indicates if metadata must be generated </param>
        public MastPouCopyPasteAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) 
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
            // Created up front so the three collections are ready to fill and the shared fields
            // have a target.
            MastPouCopyPaste value = new MastPouCopyPaste();

            // A self-closing element yields a bundle whose three collections stay empty.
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
                            // FirstPous and LastPous share the item type but are kept apart by
                            // element name, so swapping the names would move units between the two
                            // lists.
                            case "FirstPous":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, value.FirstPous, typeof(IlLadderPou));
                                break;

                            case "GrafcetPous":
                                // Items are added to the existing collection, so a repeated
                                // element adds to it instead of replacing it.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, value.GrafcetPous, typeof(GrafcetPou));
                                break;

                            case "LastPous":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, value.LastPous, typeof(IlLadderPou));
                                break;

                            default:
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

                // Written in the order first, Grafcet, last; the reader matches by name, so the
                // order is for readability of the file, not for parsing.
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "FirstPous", this.Value.FirstPous);
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "GrafcetPous", this.Value.GrafcetPous);
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "LastPous", this.Value.LastPous);
            }
        }

        #endregion
    }
}
