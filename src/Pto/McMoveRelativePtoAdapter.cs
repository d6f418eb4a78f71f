/*
 * Converts a McMoveRelativePto to and from XML. MotherClassAdapterServices covers the fields
 * common to Pto blocks, and ReadWriteXmlHelper handles Distance, Velocity, Acceleration,
 * Deceleration, JerkRatio and BufferMode. ReadXml assembles a new object and publishes it through
 * Value. WriteXml writes from Value and temporarily lifts the motion limits when the target
 * version is below SoMAV330.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Pto
{
internal class McMoveRelativePtoAdapter : SerializerAdapterBase<McMoveRelativePto>
{
public McMoveRelativePtoAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
: base(provider, managementLevelService, version, isMetadata)
{
}
public override void ReadXml(XmlReader reader)
{
var result = new McMoveRelativePto();
// An element with no children is simply stepped over, which yields a default McMoveRelativePto.
if (!reader.IsEmptyElement)
{
var elementName = reader.Name;
// The opening tag's name is the stop marker. The matching end tag ends the loop but remains the
// reader's current node.
while (!reader.EOF && !(reader.Name == elementName && (reader.NodeType == XmlNodeType.EndElement)))
{
if (reader.NodeType == XmlNodeType.Element)
{
switch (reader.Name)
{
case "Distance":
// Passing result.Distance gives the helper the object already on the new block. A returned object
// of another type leaves Distance null through the as cast.
result.Distance = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, result.Distance) as FbParameterElementBase<int>;
break;
case "Velocity":
result.Velocity = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, result.Velocity) as FbParameterElementBase<int>;
break;
case "Acceleration":
result.Acceleration = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, result.Acceleration) as FbParameterElementBase<int>;
break;
case "Deceleration":
result.Deceleration = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, result.Deceleration) as FbParameterElementBase<int>;
break;
case "JerkRatio":
result.JerkRatio = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, result.JerkRatio) as FbParameterElementBase<int>;
break;
case "BufferMode":
result.BufferMode = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, result.BufferMode) as FbParameterElementBase<BufferMode>;
break;
default:
// Names not listed above fall through to the common reader. It must advance the reader, or this
// loop would not end.
MotherClassAdapterServices.PtoFunctionBlockBaseXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, result);
break;
}
}
else
{
// Only elements are dispatched; other node kinds are skipped one Read at a time.
reader.Read();
}
}
}
else
{
reader.Read();
}
// Value is set even when the element was empty, replacing whatever the adapter held before.
Value = result;
}
public override void WriteXml(XmlWriter writer)
{
// Nothing at all is written when Value is null.
if (Value != null)
{
MotherClassAdapterServices.PtoFunctionBlockBaseXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);
ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Distance", Value.Distance);
// Older project versions get Int32.MaxValue as the limit. The model object keeps its own limit,
// restored after each write.
var velocityMaxValue = Value.Velocity.MaxValue;
// Example: with a target below SoMAV330 and a Velocity limit of 20000, the file gets
// Int32.MaxValue. Otherwise the property is reassigned to itself.
Value.Velocity.MaxValue = CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.SoMAV330) ? Int32.MaxValue : Value.Velocity.MaxValue;
ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Velocity", Value.Velocity);
// The restore must come straight after the write, because the object has to end with its original
// limits once all three blocks have run.
Value.Velocity.MaxValue = velocityMaxValue;
var accelerationMaxValue = Value.Acceleration.MaxValue;
Value.Acceleration.MaxValue = CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.SoMAV330) ? Int32.MaxValue : Value.Acceleration.MaxValue;
ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Acceleration", Value.Acceleration);
Value.Acceleration.MaxValue = accelerationMaxValue;
var decelerationMaxValue = Value.Deceleration.MaxValue;
Value.Deceleration.MaxValue = CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.SoMAV330) ? Int32.MaxValue : Value.Deceleration.MaxValue;
ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Deceleration", Value.Deceleration);
Value.Deceleration.MaxValue = decelerationMaxValue;
// JerkRatio and BufferMode carry no version-dependent limit change.
ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "JerkRatio", Value.JerkRatio);
ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "BufferMode", Value.BufferMode);
}
}
}
}
