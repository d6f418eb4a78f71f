/*
 * Reads and writes a McReadAxisErrorPto. Both directions go entirely through the shared Pto
 * helpers, with the new object published through Value.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Pto
{
internal class McReadAxisErrorPtoAdapter : SerializerAdapterBase<McReadAxisErrorPto>
{
public McReadAxisErrorPtoAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
: base(provider, managementLevelService, version, isMetadata)
{
}
public override void ReadXml(XmlReader reader)
{
var result = new McReadAxisErrorPto();
if (!reader.IsEmptyElement)
{
var elementName = reader.Name;
// The loop stops on the recorded end tag and does not consume it.
while (!reader.EOF && !(reader.Name == elementName && (reader.NodeType == XmlNodeType.EndElement)))
{
if (reader.NodeType == XmlNodeType.Element)
{
// The single default case sends every element to the shared reader, which has to move the reader
// forward for the loop to finish.
switch (reader.Name)
{
default:
MotherClassAdapterServices.PtoFunctionBlockBaseXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, result);
break;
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
Value = result;
}
public override void WriteXml(XmlWriter writer)
{
// With a null Value nothing is written.
if (Value != null)
{
MotherClassAdapterServices.PtoFunctionBlockBaseXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);
}
}
}
}
