/*
 * Turns a bar graph entity into XML and back through five IDataObject-valued children (Title,
 * Value, Min, Unit, Max), using ReadWriteXmlHelper with the adapter's SerializerProvider,
 * CurrentVersion and IsMetadata. ReadXml builds a fresh object and matches children by element
 * name until it reaches the wrapper's closing tag, then publishes the object through the base
 * Value property. WriteXml emits the same five names. Because reading dispatches on names, the
 * write order (Unit before Min) does not have to match the read order.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    /// <summary>
    /// Xml serialization/deserialization adapter for BarGraph_VuMeter
    /// </summary>
    internal class BarGraphAdapter : SerializerAdapterBase<BarGraph_VuMeter>
    {
        public BarGraphAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }

        public override void ReadXml(XmlReader reader)
        {
            // A new instance is filled and only assigned to Value at the end, so properties with
            // no matching child keep whatever the constructor gives them.
            BarGraph_VuMeter tmpObj = new BarGraph_VuMeter();
            if (!reader.IsEmptyElement)
            {
                // The wrapper's name is captured so the loop can stop on its own end tag. For
                // <BarGraph><Min/></BarGraph> the loop ends on </BarGraph> without consuming it,
                // leaving the reader there for the caller.
                String name = reader.Name;
                while (reader.Name != name || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Title":
                            // The current property value and the expected IDataObject type go to
                            // the helper, and the as cast turns any result that is not an
                            // IDataObject into null. The case ends with break, not Read, so the
                            // helper call must move the reader forward or the loop would not
                            // progress.
                            tmpObj.Title = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, tmpObj.Title, typeof(IDataObject)) as IDataObject;
                            break;
                            case "Value":
                            tmpObj.Value = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, tmpObj.Value, typeof(IDataObject)) as IDataObject;
                            break;
                            case "Min":
                            tmpObj.Min = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, tmpObj.Min, typeof(IDataObject)) as IDataObject;
                            break;
                            case "Unit":
                            tmpObj.Unit = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, tmpObj.Unit, typeof(IDataObject)) as IDataObject;
                            break;
                            case "Max":
                            tmpObj.Max = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, tmpObj.Max, typeof(IDataObject)) as IDataObject;
                            break;
                            default:
                            // Read moves a single node, so an unrecognised element is entered
                            // rather than skipped, and the same loop walks its content node by
                            // node.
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
                // A self-closing wrapper has no end tag to wait for, so one Read moves past it and
                // every property keeps its constructor value.
                reader.Read();
            }
            Value = tmpObj;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // With a null Value no child element is written at all.
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteIDataObject(writer, SerializerProvider, CurrentVersion, IsMetadata, @"Title", Value.Title);
                ReadWriteXmlHelper.WriteIDataObject(writer, SerializerProvider, CurrentVersion, IsMetadata, @"Value", Value.Value);
                ReadWriteXmlHelper.WriteIDataObject(writer, SerializerProvider, CurrentVersion, IsMetadata, @"Unit", Value.Unit);
                ReadWriteXmlHelper.WriteIDataObject(writer, SerializerProvider, CurrentVersion, IsMetadata, @"Min", Value.Min);
                ReadWriteXmlHelper.WriteIDataObject(writer, SerializerProvider, CurrentVersion, IsMetadata, @"Max", Value.Max);
            }
        }
    }
}
