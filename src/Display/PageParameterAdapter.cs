/*
 * Serializes a PageParameter as a single integer child named Index. ReadXml scans the wrapper's
 * children until its end tag, assigning Index when it appears, and stores the new object in the
 * base Value. WriteXml writes Index back only when Value is not null.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    /// <summary>
    /// Xml serialization/deserialization adapter for PageParameter
    /// </summary>
    internal class PageParameterAdapter : SerializerAdapterBase<PageParameter>
    {
        public PageParameterAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }

        public override void ReadXml(XmlReader reader)
        {
            // A fresh object is used so a missing Index leaves the constructor's value rather than
            // anything from a previous read.
            PageParameter tmpObj = new PageParameter();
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
                            // default(int), zero, is the fallback given to ReadInteger.
                            tmpObj.Index = ReadWriteXmlHelper.ReadInteger(reader, default(int));
                            break;
                            default:
                            // Unrecognised elements are passed over one node at a time, so the
                            // loop continues inside them until it meets the wrapper's end tag.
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
                reader.Read();
            }
            Value = tmpObj;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Index is written as an integer under the same name that ReadXml switches on.
                ReadWriteXmlHelper.WriteInteger(writer, @"Index", Value.Index);
            }
        }
    }
}
