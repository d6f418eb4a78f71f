/*
 * Serializes a nested user function entry, which pairs a user function POU with an insertion order
 * value. ReadXml walks the child elements of the current node and fills a new entry by element
 * name; WriteXml emits the same two elements, so a written entry reads back with both values.
 */
using System.Xml;

using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class NestedUdfAdapter : SerializerAdapterBase<NestedUdf>
    {
        /// <summary>
        /// Builder
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="managementLevelService"></param>
        /// <param name="version"></param>
        /// <param name="isMetadata"></param>
        public NestedUdfAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// read xml
        /// </summary>
        /// <param name="reader"></param>
        public override void ReadXml(XmlReader reader)
        {
            // Created before the check for content, so an empty element still yields an entry with
            // default values instead of null.
            var nestedUdf = new NestedUdf();

            //reader must be a "element"
            if (!reader.IsEmptyElement)
            {
                string nodeName = reader.Name;

                // Ends on the outer node's closing tag or at end of stream, leaving the reader on
                // that tag; each case must carry the reader past its own element, since only
                // non-element nodes are stepped over here.
                while (!(reader.Name == nodeName && reader.NodeType == XmlNodeType.EndElement) && !reader.EOF)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "UserFunctionPou":
                                {
                                    // The entry's current POU, as the NestedUdf constructor left
                                    // it, is passed as the instance to fill; the result is cast
                                    // with as, so a result of another type sets the POU to null.
                                    nestedUdf.UserFunctionPou = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, nestedUdf.UserFunctionPou, typeof(UserFunctionPou)) as UserFunctionPou;
                                    break;
                                }

                            case "InsertionOrder":
                                {
                                    nestedUdf.InsertionOrder = ReadWriteXmlHelper.ReadInteger(reader);
                                    break;
                                }

                            default:
                                {
                                    // An unlisted element moves forward by one node, so its
                                    // children are then visited by this loop.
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
                reader.Read();
            }

            Value = nestedUdf;
            return;
        }

        public override void WriteXml(XmlWriter writer)
        {
            ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "UserFunctionPou", Value.UserFunctionPou);
            ReadWriteXmlHelper.WriteInteger(writer, "InsertionOrder", Value.InsertionOrder);
        }
    }
}
