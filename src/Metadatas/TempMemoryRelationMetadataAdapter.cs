/*
 * Serializes the link between a section and rung and their temporary memory addresses, with the
 * address format chosen by project version. Before V1_1_3 the addresses are stored as one plain
 * string element; from V1_1_3 on they are stored as a collection of strings. ReadXml and WriteXml
 * both compare CurrentVersion with the same V1_1_3 project version, so the reader at a given
 * version expects the shape the writer at that version produces.
 */
#region usings

using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Metadatas;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

using System.Linq;
using System.Xml;
using Version = System.Version;

#endregion

// ReSharper disable once CheckNamespace
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Metadatas
{
    internal class TempMemoryRelationMetadataAdapter : SerializerAdapterBase<TempMemoryRelationMetadata>
    {
        #region Builders

        /// <summary>
        /// cn
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="managementLevelService"></param>
        /// <param name="version"></param>
        /// <param name="isMetadata"></param>
        public TempMemoryRelationMetadataAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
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
            // The new relation's TempMemoryAddress list must already exist, because both version
            // paths add into it rather than assign it.
            var relation = new TempMemoryRelationMetadata();

            #region Read Attributes

            // Read inner elements
            if (!reader.IsEmptyElement)
            {
                string nodeName = reader.Name;
                while (!(reader.Name == nodeName && reader.NodeType == XmlNodeType.EndElement) && !reader.EOF)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "TempMemoryAddress":
                                {
                                    // Old format: each TempMemoryAddress element appends one
                                    // string, so repeated elements build up the list one entry at
                                    // a time.
                                    if (CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.V1_1_3))
                                    {
                                        relation.TempMemoryAddress.Add(ReadWriteXmlHelper.ReadString(reader));
                                        break;
                                    }
                                    // New format: the collection helper fills the existing list in
                                    // place, with string passed as the item type.
                                    ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, relation.TempMemoryAddress, typeof(string));
                                    break;
                                }

                            case "SectionNumber":
                                {
                                    relation.SectionNumber = ReadWriteXmlHelper.ReadInteger(reader);
                                    break;
                                }

                            case "RungIndex":
                                {
                                    relation.RungIndex = ReadWriteXmlHelper.ReadInteger(reader);
                                    break;
                                }

                            default:
                                {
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
                // Empty element: one Read steps past it, and the relation keeps its constructed
                // defaults.
                reader.Read();
            }

            #endregion

            Value = relation;
        }

        /// <summary>
        /// Write xml
        /// </summary>
        /// <param name="writer"></param>
        public override void WriteXml(XmlWriter writer)
        {
            // The two integers are written before the addresses; the reader matches by name, so
            // this order does not matter when reading.
            ReadWriteXmlHelper.WriteInteger(writer, "SectionNumber", Value.SectionNumber);
            ReadWriteXmlHelper.WriteInteger(writer, "RungIndex", Value.RungIndex);
            // For old versions only the first address is kept: a list of two addresses is written
            // as one element, and reading it back gives a one-entry list. An empty list still
            // writes the element with a null value, and the early return skips the collection
            // form.
            if (CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.V1_1_3))
            {
                if (Value.TempMemoryAddress.Any())
                {
                    ReadWriteXmlHelper.WriteString(writer, "TempMemoryAddress", Value.TempMemoryAddress.First());
                }
                else
                {
                    ReadWriteXmlHelper.WriteString(writer, "TempMemoryAddress", null);
                }
                return;
            }
            ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "TempMemoryAddress", Value.TempMemoryAddress);
        }

        #endregion
    }
}
