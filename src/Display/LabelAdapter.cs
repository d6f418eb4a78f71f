/*
 * Reads and writes a Label as XML with one string child, Name. The read loop collects children
 * until the wrapper's closing tag and then places the new Label in the base Value. The write side
 * emits the Name element only when Value is set.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    /// <summary>
    /// Xml serialization/deserialization adapter for Label
    /// </summary>
    internal class LabelAdapter : SerializerAdapterBase<Label>
    {
        public LabelAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }

        public override void ReadXml(XmlReader reader)
        {
            Label tmpObj = new Label();
            if (!reader.IsEmptyElement)
            {
                // The wrapper's element name is kept so the loop can recognise its matching end
                // tag and stop there without consuming it.
                String name = reader.Name;
                while (reader.Name != name || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Name":
                            // The case ends in break rather than Read, so ReadString has to
                            // advance past the element for the loop to move on.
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
                // For an empty wrapper one Read steps over it and the Label keeps its constructor
                // Name.
                reader.Read();
            }
            Value = tmpObj;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteString(writer, @"Name", Value.Name);
            }
        }
    }
}
