/*
 * Converts an Image entity to XML and back through a single string child named Name. ReadXml scans
 * children until the wrapper's end tag and then hands the new object to the base Value property.
 * WriteXml emits that one element when Value is set.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    /// <summary>
    /// Xml serialization/deserialization adapter for Image
    /// </summary>
    internal class ImageAdapter : SerializerAdapterBase<Image>
    {
        public ImageAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }

        public override void ReadXml(XmlReader reader)
        {
            Image tmpObj = new Image();
            if (!reader.IsEmptyElement)
            {
                // Remembering the wrapper name lets the loop stop at its own end tag; the end tag
                // itself is not consumed here.
                String name = reader.Name;
                while (reader.Name != name || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Name":
                            // Only an element named exactly Name is taken, because switch string
                            // matching is case-sensitive, so name or NAME falls to the default
                            // branch.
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
                // An empty wrapper such as <Image/> is stepped over, and the Image keeps whatever
                // Name its constructor sets.
                reader.Read();
            }
            Value = tmpObj;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // WriteXml writes no wrapper of its own, only the Name child.
                ReadWriteXmlHelper.WriteString(writer, @"Name", Value.Name);
            }
        }
    }
}
