/*
 * Serializes a TemporaryVariable as an integer Index and a string Name. ReadXml collects the two
 * children by name into a new object until the wrapper's end tag and stores it in the base Value.
 * WriteXml writes Index then Name, though reading accepts either order.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    /// <summary>
    /// Xml serialization/deserialization adapter for TemporaryVariable
    /// </summary>
    internal class TemporaryVariableAdapter : SerializerAdapterBase<TemporaryVariable>
    {
        public TemporaryVariableAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }

        public override void ReadXml(XmlReader reader)
        {
            // Starting from a new object means a missing Index or Name keeps the constructor
            // value.
            TemporaryVariable tmpObj = new TemporaryVariable();
            if (!reader.IsEmptyElement)
            {
                String name = reader.Name;
                while (reader.Name != name || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Index":
                            // default(int), zero, is the fallback passed for Index.
                            tmpObj.Index = ReadWriteXmlHelper.ReadInteger(reader, default(int));
                            break;
                            case "Name":
                            // Like the other cases this ends with break, so ReadString must leave
                            // the reader beyond the Name element for the loop to progress.
                            tmpObj.Name = ReadWriteXmlHelper.ReadString(reader);
                            break;
                            default:
                            reader.Read();
                            continue;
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
                // A self-closing wrapper is stepped over with one Read, and no child is examined.
                reader.Read();
            }
            // Value is set on every path, empty wrapper included.
            Value = tmpObj;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Nothing is written for a null Value, so no Index or Name element appears.
                ReadWriteXmlHelper.WriteInteger(writer, @"Index", Value.Index);
                ReadWriteXmlHelper.WriteString(writer, @"Name", Value.Name);
            }
        }
    }
}
