/*
 * Applies the nested user function layout to a user function block POU: ReadXml fills a new entry
 * from the UserFunctionBlockPou and InsertionOrder child elements, and WriteXml writes those two
 * elements back under the same names.
 */
using System.Xml;

using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;


namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
	internal class NestedUdfbAdapter : SerializerAdapterBase<NestedUdfb>
    {
        public NestedUdfbAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            // Built before the empty-element check, so an empty element yields a default entry and
            // one Read moves past it.
            var element = new NestedUdfb();

            //reader must be a "element"
            if (!reader.IsEmptyElement)
            {
                string nodeName = reader.Name;

                // Stops on the outer closing tag or at end of stream and leaves the reader on that
                // tag; the ReadObject and ReadInteger calls must each move past their element for
                // the loop to progress.
                while (!(reader.Name == nodeName && reader.NodeType == XmlNodeType.EndElement) && !reader.EOF)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "UserFunctionBlockPou":
                                {
                                    // The entry's existing POU value is handed over as the
                                    // instance to fill, and the as cast turns a result of another
                                    // type into null.
                                    element.UserFunctionBlockPou = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, element.UserFunctionBlockPou, typeof(UserFunctionBlockPou)) as UserFunctionBlockPou;
                                    break;
                                }

                            case "InsertionOrder":
                                {
                                    element.InsertionOrder = ReadWriteXmlHelper.ReadInteger(reader);
                                    break;
                                }

                            default:
                                {
                                    // An unlisted element is stepped into rather than skipped
                                    // whole, so its children pass through this loop.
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

            Value = element;
            return;
        }

        public override void WriteXml(XmlWriter writer)
        {
            ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "UserFunctionBlockPou", Value.UserFunctionBlockPou);
            ReadWriteXmlHelper.WriteInteger(writer, "InsertionOrder", Value.InsertionOrder);
        }
    }
}
