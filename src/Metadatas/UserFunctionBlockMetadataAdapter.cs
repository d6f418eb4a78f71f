/*
 * Serializes the metadata of a user-defined function block: its name, indexes, address, symbol,
 * comment and the lists of user function objects, inputs, outputs, their word objects and local
 * function block instances. ReadXml walks the child elements of the current node and fills a new
 * metadata object by element name, accepting both the old single InputObject and OutputObject
 * elements and the newer plural collections. WriteXml picks the output shape by comparing
 * CurrentVersion with two project versions, V1_1_3 and V1_2.
 */
using System.Xml;

using JaldeMex.Automation.SoMachineBasic.Entities.Metadatas;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.UserDefineFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
using Version = System.Version;

// ReSharper disable once CheckNamespace
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Metadatas
{
	internal class UserFunctionBlockMetadataAdapter : SerializerAdapterBase<UserFunctionBlockMetadata>
    {
        #region Builders

        /// <summary>
        /// cn
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="managementLevelService"></param>
        /// <param name="version"></param>
        /// <param name="isMetadata"></param>
        public UserFunctionBlockMetadataAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// read xml
        /// </summary>
        /// <param name="reader"></param>
        public override void ReadXml(XmlReader reader)
        {
            // All list properties are added into and never assigned, so the constructor must
            // create each of them.
            var pouMetaData = new UserFunctionBlockMetadata();

            #region Read Attributes

            // Read inner elements
            if (!reader.IsEmptyElement)
            {
                string nodeName = reader.Name;
                // The loop ends on the outer node's closing tag or at end of stream, leaving the
                // reader on that tag; each case below depends on its helper moving past its own
                // element.
                while (!(reader.Name == nodeName && reader.NodeType == XmlNodeType.EndElement) && !reader.EOF)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "UserDefineFunctionPouName":
                                {
                                    pouMetaData.UserDefineFunctionPouName = ReadWriteXmlHelper.ReadString(reader);
                                    break;
                                }

                            case "UserFunctionObjects":
                                {
                                    // The list properties are filled in place; the type argument
                                    // tells the collection helper which item type to build for
                                    // each child.
                                    ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, pouMetaData.UserFunctionObjects, typeof(UserFunctionObject));
                                    break;
                                }

                            case "Outputs":
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, pouMetaData.Outputs, typeof(UserDefineFunctionBlockOutput));
                                    break;
                                }

                            case "Inputs":
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, pouMetaData.Inputs, typeof(UserDefineFunctionBlockInput));
                                    break;
                                }

                            case "OutputObject":
                                {
                                    // Old format: each singular OutputObject appends one entry; no
                                    // seed instance is passed and the result is cast with as, so a
                                    // result of another type would add a null entry.
                                    pouMetaData.OutputObjects.Add(ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, null, typeof(UserFunctionWordObject)) as UserFunctionWordObject);
                                    break;
                                }

                            case "InputObject":
                                {
                                    pouMetaData.InputObjects.Add(ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, null, typeof(UserFunctionWordObject)) as UserFunctionWordObject);
                                    break;
                                }

                            case "OutputObjects":
                                {
                                    // Newer format: the plural element holds the whole list; a
                                    // file containing both forms would append both into the same
                                    // list.
                                    ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, pouMetaData.OutputObjects, typeof(UserFunctionWordObject));
                                    break;
                                }

                            case "InputObjects":
                                {
                                    ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, pouMetaData.InputObjects, typeof(UserFunctionWordObject));
                                    break;
                                }

                            case "LocalFBInternalObjects":
                                {
                                    // Each local instance is read as an InstanceFunctionBlock, the
                                    // type InstanceFunctionBlockAdapter handles. This case runs at
                                    // any version, although WriteXml only emits the element from
                                    // V1_2 on.
                                    ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, pouMetaData.LocalFBInternalObjects, typeof(InstanceFunctionBlock));
                                    break;
                                }

                            case "UdfbIndex":
                                {
                                    pouMetaData.UdfbIndex = ReadWriteXmlHelper.ReadInteger(reader);
                                    break;
                                }

                            case "Index":
                                {
                                    pouMetaData.Index = ReadWriteXmlHelper.ReadInteger(reader);
                                    break;
                                }

                            case "Address":
                                {
                                    pouMetaData.Address = ReadWriteXmlHelper.ReadString(reader);
                                    break;
                                }

                            case "Symbol":
                                {
                                    pouMetaData.Symbol = ReadWriteXmlHelper.ReadString(reader);
                                    break;
                                }

                            case "Comment":
                                {
                                    pouMetaData.Comment = ReadWriteXmlHelper.ReadString(reader);
                                    break;
                                }

                            default:
                                {
                                    // An unlisted element advances by one node only, so its
                                    // children are then seen by this loop.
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
                // An empty element is passed with one Read, and the result still goes through the
                // Comment default below.
                reader.Read();
            }

            #endregion

            // Files older than V1_1_3 that carry no Comment element get an empty string; for newer
            // versions a missing Comment stays null.
            if (pouMetaData.Comment == null && CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.V1_1_3))
            {
               pouMetaData.Comment = string.Empty;
            }

            Value = pouMetaData;
        }

        /// <summary>
        /// Write xml
        /// </summary>
        /// <param name="writer"></param>
        public override void WriteXml(XmlWriter writer)
        {
            // Elements shared by every version are written first; the version-specific object
            // elements follow.
            ReadWriteXmlHelper.WriteString(writer, "UserDefineFunctionPouName", Value.UserDefineFunctionPouName);

            ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "UserFunctionObjects", Value.UserFunctionObjects);
            ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Outputs", Value.Outputs);
            ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Inputs", Value.Inputs);

            ReadWriteXmlHelper.WriteInteger(writer, "UdfbIndex", Value.UdfbIndex);
            ReadWriteXmlHelper.WriteInteger(writer, "Index", Value.Index);
            ReadWriteXmlHelper.WriteString(writer, "Address", Value.Address);
            ReadWriteXmlHelper.WriteString(writer, "Symbol", Value.Symbol);
            ReadWriteXmlHelper.WriteString(writer, "Comment", Value.Comment);

            // Below V1_1_3 the singular element names are used, and the reader's OutputObject and
            // InputObject cases append each one back into its list.
            if (CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.V1_1_3))
            {
                // Only element 0 is written for old versions; an empty list writes nothing and any
                // extra entries are lost.
                if (Value.InputObjects.Count > 0)
                    ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "InputObject", Value.InputObjects[0]);
                if (Value.OutputObjects.Count > 0)
                    ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "OutputObject", Value.OutputObjects[0]);
            }
            else
            {
                // From V1_1_3 on the full input and output word object lists are written under the
                // plural names read by the InputObjects and OutputObjects cases.
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "InputObjects", Value.InputObjects);
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "OutputObjects", Value.OutputObjects);
            }

            // A separate, later threshold: a project version between V1_1_3 and V1_2 gets the
            // plural object lists but no LocalFBInternalObjects element, so those instances are
            // not written at that version.
            if (CurrentVersion >= ManagementLevelService.GetProjectVersion(ManagementLevel.V1_2))
            {
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "LocalFBInternalObjects", Value.LocalFBInternalObjects);
            }
        }

        #endregion
    }
}
