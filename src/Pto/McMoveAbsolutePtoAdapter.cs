/*
 * Reads and writes a McMoveAbsolutePto as XML, leaving the fields it shares with other Pto blocks
 * to MotherClassAdapterServices and handling its six own parameters through ReadWriteXmlHelper.
 * ReadXml builds a new object from the child elements and stores it in Value. WriteXml emits the
 * shared fields, then Position, Velocity, Acceleration, Deceleration, JerkRatio and BufferMode.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Pto
{
internal class McMoveAbsolutePtoAdapter : SerializerAdapterBase<McMoveAbsolutePto>
{
public McMoveAbsolutePtoAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
: base(provider, managementLevelService, version, isMetadata)
{
}
public override void ReadXml(XmlReader reader)
{
var result = new McMoveAbsolutePto();
// For an empty element the reader only steps past it, and Value becomes a freshly constructed
// object with default parameters.
if (!reader.IsEmptyElement)
{
var elementName = reader.Name;
// Stops on the end tag bearing the recorded name without consuming it. The loop can only end
// because each branch, including the called helpers, moves the reader forward.
while (!reader.EOF && !(reader.Name == elementName && (reader.NodeType == XmlNodeType.EndElement)))
{
if (reader.NodeType == XmlNodeType.Element)
{
switch (reader.Name)
{
case "Position":
// The existing Position is handed to the helper. Anything returned that is not
// FbParameterElementBase<int> becomes null through the as cast.
result.Position = ReadWriteXmlHelper.ReadFbParameterObject(reader, SerializerProvider, CurrentVersion, IsMetadata, result.Position) as FbParameterElementBase<int>;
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
// Every other element name is given to the shared reader together with the same result object.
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
// Value is assigned on both paths, so an empty element still replaces any previous Value.
Value = result;
}
public override void WriteXml(XmlWriter writer)
{
if (Value != null)
{
// ReadXml matches children by name, so this adapter does not need this write order to read them
// back.
MotherClassAdapterServices.PtoFunctionBlockBaseXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);
ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Position", Value.Position);
// For projects older than SoMAV330, the limit is widened to Int32.MaxValue (2147483647) in the
// saved copy only; the live object's limit is restored after each write.
var velocityMaxValue = Value.Velocity.MaxValue;
// At or above the SoMAV330 version, the ternary assigns the limit its own value and leaves it
// unchanged. Example: a limit of 50000 is saved as Int32.MaxValue for an older target, then set
// back to 50000.
Value.Velocity.MaxValue = CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.SoMAV330) ? Int32.MaxValue : Value.Velocity.MaxValue;
ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Velocity", Value.Velocity);
// Without this restore, one save for an older version would leave Int32.MaxValue on the object for
// every later save and edit.
Value.Velocity.MaxValue = velocityMaxValue;
var accelerationMaxValue = Value.Acceleration.MaxValue;
Value.Acceleration.MaxValue = CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.SoMAV330) ? Int32.MaxValue : Value.Acceleration.MaxValue;
ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Acceleration", Value.Acceleration);
Value.Acceleration.MaxValue = accelerationMaxValue;
var decelerationMaxValue = Value.Deceleration.MaxValue;
Value.Deceleration.MaxValue = CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.SoMAV330) ? Int32.MaxValue : Value.Deceleration.MaxValue;
ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Deceleration", Value.Deceleration);
Value.Deceleration.MaxValue = decelerationMaxValue;
// JerkRatio and BufferMode are written with no version-dependent limit change.
ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "JerkRatio", Value.JerkRatio);
ReadWriteXmlHelper.WriteFbParameterObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "BufferMode", Value.BufferMode);
}
}
}
}
