/*
 * Reads and writes a McReadParameterPto. ReadWriteXmlHelper handles its one specific parameter,
 * ParameterNumber, and MotherClassAdapterServices handles the fields shared by Pto blocks. ReadXml
 * fills a new object and stores it in Value. WriteXml emits the shared fields first, then
 * ParameterNumber.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Pto
{
internal class McReadParameterPtoAdapter : SerializerAdapterBase<McReadParameterPto>
{
public McReadParameterPtoAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
: base(provider, managementLevelService, version, isMetadata)
{
}
public override void ReadXml(XmlReader reader)
{
var result = new McReadParameterPto();
if (!reader.IsEmptyElement)
{
var elementName = reader.Name;
while (!reader.EOF && !(reader.Name == elementName && (reader.NodeType == XmlNodeType.EndElement)))
{
if (reader.NodeType == XmlNodeType.Element)
{
switch (reader.Name)
{
case "ParameterNumber":
// ParameterNumber is typed FbParameterElementBase<PtoParameter>. A returned object of another type
// becomes null through the as cast.
result.ParameterNumber = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, result.ParameterNumber) as FbParameterElementBase<PtoParameter>;
break;
default:
// All other names go to the shared reader with the same result object, and that reader must
// advance the reader.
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
// Value is replaced even when the element was empty.
Value = result;
}
public override void WriteXml(XmlWriter writer)
{
if (Value != null)
{
MotherClassAdapterServices.PtoFunctionBlockBaseXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);
// ParameterNumber is written after the shared fields and has no version-dependent adjustment.
ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "ParameterNumber", Value.ParameterNumber);
}
}
}
}
