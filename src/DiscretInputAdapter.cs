/*
 * Maps a DiscretInput to and from XML. ReadXml walks the child elements of the current element,
 * fills the input-specific fields by name, hands every other element to the shared base-object
 * reader, and then publishes the result through Value. WriteXml first emits the base-object
 * elements, then only those input fields that differ from fixed values. It adds DIFiltering and
 * DILatch only for versions at or above management level 26. Both methods use the provider,
 * version and metadata flag given to the constructor.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    /// <summary>
    /// Serializer adapter for ObjetPlc_DiscretInput class.
    /// </summary>
    internal class DiscretInputAdapter : SerializerAdapterBase<DiscretInput>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the DiscretInputAdapter class.
        /// </summary>
        /// <param name="provider">Serializer provider.</param>
        /// <param name="managementLevelService">ManagementLevelService.</param>
        /// <param name="version">Version to be managed.</param>
        /// <param name="isMetadata">Flag to indicate if the serializer applies to metadata or not.</param>
        public DiscretInputAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region ReadXml

        /// <summary>
        /// Reading of ObjetPlc_DiscretInput XML node.
        /// </summary>
        /// <param name="reader">Xml Reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            // The object is built locally and stored in Value only at the end, so an exception
            // while reading leaves the previous Value in place.
            var value = new DiscretInput();

            // A self-closing element has no children; the else branch steps past it, and Value
            // gets a DiscretInput holding only its constructor's values.
            if (!reader.IsEmptyElement)
            {
                // The parent's name is captured so the loop can stop at its matching end tag;
                // every branch must move the reader forward, or the loop would meet the same node
                // again.
                string nodeName = reader.Name;
                // The EOF test also ends the loop when the input runs out before the closing tag.
                while (!reader.EOF && !(reader.Name == nodeName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Filtering":
                                // ReadStructObject receives the current Filtering as its starting
                                // value; the writer stores this field as the enum's ToString text.
                                value.Filtering = ReadWriteXmlHelper.ReadStructObject(reader, value.Filtering, null);
                                break;
                            case "Latched":
                                value.Latched = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "RunStop":
                                value.RunStop = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "Deactivation":
                                value.Deactivation = ReadWriteXmlHelper.ReadStructObject(reader, value.Deactivation, null);
                                break;
                            case "Priority":
                                // A missing Priority element leaves the constructor's value in
                                // place, which matters because the writer omits Priority when it
                                // is 7.
                                value.Priority = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "SubroutineNumber":
                                value.SubroutineNumber = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "DIFiltering":
                                value.DIFiltering = ReadWriteXmlHelper.ReadEnum(reader, DIFilterings.FADI);
                                break;
                            case "DILatch":
                                value.DILatch = ReadWriteXmlHelper.ReadEnum(reader, DILatch.DLAT);
                                break;
                            default:
                                // For unknown elements, we use Base adapter to fulfill the base class value holders.
                                MotherClassAdapterServices.BasePlcObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, value);
                                break;
                        }
                    }
                    else
                    {
                        // Text, whitespace and end tags of children are stepped over one node at a
                        // time.
                        reader.Read();
                    }
                }
            }
            else
            {
                reader.Read();
            }

            Value = value;
        }

        #endregion

        #region WriteXml

        /// <summary>
        /// Writing of ObjetPlc_DiscretInput XML node.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Base-object elements are written before any input field, so the input fields
                // always follow them in the output.
                MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value, true);

                // Fields equal to FA, false, Deactivation or 7 are left out; reading back then
                // keeps the DiscretInput constructor's values, so these fields round-trip only if
                // the constructor starts with those same values.
                if (Value.Filtering != Filterings.FA)
                {
                    ReadWriteXmlHelper.WriteString(writer, "Filtering", Value.Filtering.ToString());
                }

                if (Value.Latched)
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "Latched", Value.Latched);
                }

                if (Value.RunStop)
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "RunStop", Value.RunStop);
                }

                if (Value.Deactivation != TriggerEventTypeEnum.Deactivation)
                {
                    ReadWriteXmlHelper.WriteString(writer, "Deactivation", Value.Deactivation.ToString());
                }

                if (Value.Priority != 7)
                {
                    ReadWriteXmlHelper.WriteInteger(writer, "Priority", Value.Priority);
                }

                // SubroutineNumber is written unconditionally, whatever it holds.
                ReadWriteXmlHelper.WriteString(writer, "SubroutineNumber", Value.SubroutineNumber);

                // Older project versions get no DIFiltering or DILatch elements, while ReadXml
                // accepts them at any version.
                if (CurrentVersion >= ManagementLevelService.GetProjectVersion(ManagementLevel.ManagementLevel26))
                {
                    ReadWriteXmlHelper.WriteEnum(writer, "DIFiltering", Value.DIFiltering);
                    ReadWriteXmlHelper.WriteEnum(writer, "DILatch", Value.DILatch);
                }
            }
        }
        #endregion
    }
}
