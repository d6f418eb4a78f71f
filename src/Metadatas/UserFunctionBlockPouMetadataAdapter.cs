/*
 * Serializes UserFunctionBlockPouMetadata to and from XML. ReadXml fills a fresh instance from
 * child elements matched by name and then publishes it through Value. For nested lists it passes
 * ReadWriteXmlHelper the adapter's serializer provider, version and metadata flag. WriteXml emits
 * the fields in a fixed order and asks ManagementLevelService for the project version of named
 * levels, so TemplateFunctionBlocks, the plural input and output object lists and Depth appear
 * only for targets at or above those levels. The reader accepts both the plural lists and the
 * singular legacy elements, so either form loads into the same lists.
 */
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Metadatas;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Metadatas
{
    internal class UserFunctionBlockPouMetadataAdapter : SerializerAdapterBase<UserFunctionBlockPouMetadata>
    {
        public UserFunctionBlockPouMetadataAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Ends either on the closing tag of its start element, which it leaves unread, or just
        /// past an empty element after consuming it. Value is replaced in both cases, so an empty
        /// element yields a metadata object holding only its constructor defaults.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            var metadata = new UserFunctionBlockPouMetadata();

            if (!reader.IsEmptyElement)
            {
                string nodeName = reader.Name;
                // Each case relies on its helper moving the reader past the element it read,
                // because the loop does not advance after a match.
                while (!reader.EOF && !(reader.Name == nodeName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "SectionNumber":
                                // 0 is the fallback the helper is given for this integer;
                                // UdfbPouIndex and Depth below use the same fallback.
                                metadata.SectionNumber = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "Name":
                                metadata.Name = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            case "Description":
                                metadata.Description = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            case "Password":
                                metadata.Password = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            case "Comment":
                                metadata.Comment = ReadWriteXmlHelper.ReadString(reader);
                                break;

                            case "UserFunctionObjects":
                                // The helper receives the list owned by the new metadata, so
                                // entries land in that instance. The Type argument names what each
                                // entry is read as.
                                ReadWriteXmlHelper.ReadObjectCollection(
                                  reader,
                                  SerializerProvider,
                                  CurrentVersion,
                                  IsMetadata,
                                  metadata.UserFunctionObjects,
                                  typeof(UserFunctionObject));
                                break;

                            case "TemplateFunctionBlocks":
                                ReadWriteXmlHelper.ReadObjectCollection(
                                  reader,
                                  SerializerProvider,
                                  CurrentVersion,
                                  IsMetadata,
                                  metadata.TemplateFunctionBlocks,
                                  typeof(TemplateFunctionBlock));
                                break;

                            case "Outputs":
                                ReadWriteXmlHelper.ReadObjectCollection(
                                  reader,
                                  SerializerProvider,
                                  CurrentVersion,
                                  IsMetadata,
                                  metadata.Outputs,
                                  typeof(UserDefineFunctionBlockOutput));
                                break;

                            case "Inputs":
                                ReadWriteXmlHelper.ReadObjectCollection(
                                  reader,
                                  SerializerProvider,
                                  CurrentVersion,
                                  IsMetadata,
                                  metadata.Inputs,
                                  typeof(UserDefineFunctionBlockInput));
                                break;

                            // Each singular element adds one entry to the same list that the
                            // plural OutputObjects element fills, so a file holding both ends up
                            // with all of them combined.
                            case "OutputObject":
                                // use for v1.0 upgrade
                                metadata.OutputObjects.Add(
                                  ReadWriteXmlHelper.ReadObject(
                                    reader,
                                    SerializerProvider,
                                    CurrentVersion,
                                    IsMetadata,
                                    null,
                                    typeof(UserFunctionWordObject)) as UserFunctionWordObject);

                                break;

                            case "InputObject":
                                // use for v1.0 upgrade
                                metadata.InputObjects.Add(
                                  ReadWriteXmlHelper.ReadObject(
                                     reader,
                                     SerializerProvider,
                                     CurrentVersion,
                                     IsMetadata,
                                     null,
                                     typeof(UserFunctionWordObject)) as UserFunctionWordObject);
                                break;

                            // Reading accepts InputObjects and OutputObjects at any target
                            // version, even though WriteXml only emits them from the
                            // SoMachineBasic131 level up.
                            case "OutputObjects":
                                ReadWriteXmlHelper.ReadObjectCollection(
                                  reader,
                                  SerializerProvider,
                                  CurrentVersion,
                                  IsMetadata,
                                  metadata.OutputObjects,
                                  typeof(UserFunctionWordObject));
                                break;

                            case "InputObjects":
                                ReadWriteXmlHelper.ReadObjectCollection(
                                  reader,
                                  SerializerProvider,
                                  CurrentVersion,
                                  IsMetadata,
                                  metadata.InputObjects,
                                  typeof(UserFunctionWordObject));
                                break;

                            case "UdfbPouIndex":
                                metadata.UdfbPouIndex = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            case "Depth":
                                metadata.Depth = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;

                            // Elements with no case here are stepped over one node at a time, and
                            // their child nodes pass through this same loop.
                            default:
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

            Value = metadata;
        }

        /// <summary>
        /// Writes child elements only, with no enclosing element. The three version checks each
        /// compare CurrentVersion against one level's project version on its own, so each optional
        /// part depends only on its own threshold.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            ReadWriteXmlHelper.WriteInteger(writer, "SectionNumber", Value.SectionNumber);
            ReadWriteXmlHelper.WriteString(writer, "Name", Value.Name);
            ReadWriteXmlHelper.WriteString(writer, "Description", Value.Description);
            ReadWriteXmlHelper.WriteString(writer, "Password", Value.Password);
            ReadWriteXmlHelper.WriteString(writer, "Comment", Value.Comment);

            ReadWriteXmlHelper.WriteObjectCollection(
                writer,
                SerializerProvider,
                CurrentVersion,
                IsMetadata,
                "UserFunctionObjects",
                Value.UserFunctionObjects);

            // TemplateFunctionBlocks is written only from the SoMachineBasic16 level up. For lower
            // targets the list is not saved, and reading such a file leaves the list as the new
            // metadata creates it.
            if (CurrentVersion >= ManagementLevelService.GetProjectVersion(Common.CommonCore.ManagementLevel.ManagementLevel.SoMachineBasic16))
            {
                ReadWriteXmlHelper.WriteObjectCollection(
                            writer,
                            SerializerProvider,
                            CurrentVersion,
                            IsMetadata,
                            "TemplateFunctionBlocks",
                            Value.TemplateFunctionBlocks);
            }

            // Outputs and Inputs are written at every version, unlike the object lists after
            // UdfbPouIndex.
            ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Outputs", Value.Outputs);
            ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Inputs", Value.Inputs);
            ReadWriteXmlHelper.WriteInteger(writer, "UdfbPouIndex", Value.UdfbPouIndex);

            // Support multiple output in udfb since v1.3.1.0
            if (CurrentVersion >= ManagementLevelService.GetProjectVersion(Common.CommonCore.ManagementLevel.ManagementLevel.SoMachineBasic131))
            {
                // Written as collections here, which the reader's InputObjects and OutputObjects
                // cases load in either order.
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "InputObjects", Value.InputObjects);
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "OutputObjects", Value.OutputObjects);
            }
            else
            {
                // Older targets take only the first input and output object, and any others are
                // dropped. An empty collection writes nothing.
                if (Value.InputObjects.Count > 0)
                    ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "InputObject", Value.InputObjects[0]);
                // Example: with two output objects and a target below the SoMachineBasic131 level,
                // only OutputObjects[0] is written, as one OutputObject element. Reading it back
                // through the OutputObject case gives a list of one.
                if (Value.OutputObjects.Count > 0)
                    ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "OutputObject", Value.OutputObjects[0]);
            }

            // Depth shares the SoMachineBasic131 threshold with the plural object lists but is
            // written last. The order does not matter to ReadXml, which matches by name.
            if (CurrentVersion >= ManagementLevelService.GetProjectVersion(Common.CommonCore.ManagementLevel.ManagementLevel.SoMachineBasic131))
            {
                ReadWriteXmlHelper.WriteInteger(writer, "Depth", Value.Depth);
            }
        }
    }
}
