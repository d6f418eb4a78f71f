/*
 * Reads and writes five boolean flags, each stored as a child element named after its property.
 * ReadXml builds a new metadata object, walks the child elements of the current node and assigns
 * each flag whose element name it lists; anything else is stepped over one node at a time.
 * WriteXml always emits all five elements, so output from this adapter carries every flag.
 */
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Metadatas;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using Version = System.Version;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Metadatas
{
    internal class MultiOperandRangesMetadataAdapter : SerializerAdapterBase<MultiOperandRangesMetadata>
    {
        #region Builders

        /// <summary>
        /// cn
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="managementLevelService"></param>
        /// <param name="version"></param>
        /// <param name="isMetadata"></param>
        public MultiOperandRangesMetadataAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }


        #endregion

        #region Override Methods

        /// <summary>
        /// Read xml
        /// </summary>
        /// <param name="reader"></param>
        public override void ReadXml(XmlReader reader)
        {
            // Created up front so that an empty element, or one missing some flags, still yields
            // an object; any flag that is absent keeps whatever value the constructor gave it.
            MultiOperandRangesMetadata metaData = new MultiOperandRangesMetadata();

            #region Read Attributes

            // Read inner elements
            if (!reader.IsEmptyElement)
            {
                string nodeName = reader.Name;
                // Stops on the closing tag that shares the outer node's name or at end of stream;
                // the reader is left on that closing tag, not past it.
                while (!(reader.Name == nodeName && reader.NodeType == XmlNodeType.EndElement) && !reader.EOF)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Each listed case relies on ReadBoolean moving the reader past its
                        // element, because this loop only advances by itself on non-element nodes.
                        switch (reader.Name)
                        {
                            case "MultiFbAllowed":
                                {
                                    metaData.MultiFbAllowed = ReadWriteXmlHelper.ReadBoolean(reader);
                                    break;
                                }

                            case "MultiOperandInMastAndFreePouRangeAllowed":
                                {
                                    metaData.MultiOperandInMastAndFreePouRangeAllowed = ReadWriteXmlHelper.ReadBoolean(reader);
                                    break;
                                }

                            case "MultiOperandInFastPouRangeAllowed":
                                {
                                    metaData.MultiOperandInFastPouRangeAllowed = ReadWriteXmlHelper.ReadBoolean(reader);
                                    break;
                                }

                            case "MultiOperandInUdfPouRangeAllowed":
                                {
                                    metaData.MultiOperandInUdfPouRangeAllowed = ReadWriteXmlHelper.ReadBoolean(reader);
                                    break;
                                }

                            case "MultiOperandInUdfbPouRangeAllowed":
                                {
                                    metaData.MultiOperandInUdfbPouRangeAllowed = ReadWriteXmlHelper.ReadBoolean(reader);
                                    break;
                                }

                            default:
                                {
                                    // An unlisted element advances by a single node, which steps
                                    // into its content; its children are then visited by this same
                                    // loop, so a nested child carrying one of the names above
                                    // would be read as a flag too.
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
                // An empty element has no closing tag, so one Read moves past it and the object
                // keeps its constructed defaults.
                reader.Read();
            }

            #endregion

            Value = metaData;
        }

        /// <summary>
        /// Write xml
        /// </summary>
        /// <param name="writer"></param>
        public override void WriteXml(XmlWriter writer)
        {
            // These names must match the case labels in ReadXml exactly; the reader ignores
            // element order, so the sequence here does not affect reading.
            ReadWriteXmlHelper.WriteBoolean(writer, "MultiFbAllowed", Value.MultiFbAllowed);
            ReadWriteXmlHelper.WriteBoolean(writer, "MultiOperandInMastAndFreePouRangeAllowed", Value.MultiOperandInMastAndFreePouRangeAllowed);
            ReadWriteXmlHelper.WriteBoolean(writer, "MultiOperandInFastPouRangeAllowed", Value.MultiOperandInFastPouRangeAllowed);
            ReadWriteXmlHelper.WriteBoolean(writer, "MultiOperandInUdfPouRangeAllowed", Value.MultiOperandInUdfPouRangeAllowed);
            ReadWriteXmlHelper.WriteBoolean(writer, "MultiOperandInUdfbPouRangeAllowed", Value.MultiOperandInUdfbPouRangeAllowed);
        }

        #endregion
    }
}
