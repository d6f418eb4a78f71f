/*
 * Serializes a UserFunctionBlockPouCopyPaste object. It stores a collection of
 * UserFunctionBlockPou items alongside the fields shared by program copy-paste objects. Reading
 * sends the UserFunctionBlockPous element to the collection helper and every other element to the
 * shared copy-paste reader, both acting on one new instance that then becomes Value. Writing, for
 * a non-null Value, emits the shared copy-paste fields before the collection.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.CopyPaste
{
    /// <summary>
    /// Adapter bound to UserFunctionBlockPouCopyPaste, using inherited context for version and
    /// metadata mode.
    /// </summary>
    internal class UserFunctionBlockPouCopyPasteAdapter : SerializerAdapterBase<UserFunctionBlockPouCopyPaste>
    {
        public UserFunctionBlockPouCopyPasteAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var result = new UserFunctionBlockPouCopyPaste();
            //Gestion d'un objet vide
            if (!reader.IsEmptyElement)
            {
                //Lit l'intérieur de l'objet
                var currentElement = reader.Name;
                // Runs until the matching closing tag or end of input and leaves the reader on
                // that closing tag.
                while ((!reader.EOF) && ((reader.Name != currentElement) || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "UserFunctionBlockPous":
                                    // Nothing is assigned back to the property. The helper
                                    // receives the collection instance the new object already
                                    // holds, along with UserFunctionBlockPou as the item type, so
                                    // the read items end up in that instance.
                                    ReadWriteXmlHelper.ReadObjectCollection(reader,SerializerProvider,CurrentVersion, IsMetadata,result.UserFunctionBlockPous,typeof(UserFunctionBlockPou));
                                    break;
                            default:
                                    // Other element names, such as the common copy-paste fields,
                                    // are read into the same result.
                                    MotherClassAdapterServices.ProgramCopyPasteXmlReader(reader,SerializerProvider,CurrentVersion, IsMetadata,result);
                                    break;
                        }
                    }
                    else
                    {
                        // Non-element nodes are stepped over so the loop advances.
                        reader.Read();
                    }
                }
            }
            else
            {
                //Passe à la prochaine commande
                reader.Read();
            }
            // An empty element still yields a fresh instance with an untouched collection.
            Value = result;            
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Shared copy-paste fields come first, then the UserFunctionBlockPous collection.
                MotherClassAdapterServices.ProgramCopyPasteXmlWriter(writer, SerializerProvider,ManagementLevelService, CurrentVersion, IsMetadata, Value);
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "UserFunctionBlockPous", Value.UserFunctionBlockPous);
            }
        }
    }
}
