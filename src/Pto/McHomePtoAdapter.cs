/*
 * Converts an McHomePto to and from XML as the shared PTO function block base plus nine homing
 * parameter objects. ReadXml matches each child element name to one parameter and falls back to
 * the shared base reader for any other name, then publishes the object through Value. WriteXml
 * writes the base part and then the parameters in a fixed order. For four of the Int32 parameters,
 * the write path compares the target version with the AxisTrajectoryChanges level; for older
 * versions it lifts the parameter's maximum for that one write and restores it straight after.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Pto
{
    using System;
    using System.Xml;
    using Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
    using Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Pto;
    using Automation.SoMachineBasic.PersistenceLayer.Helpers;

    /// <summary>
    /// Serialize/Deserialize McHomePto
    /// </summary>
    internal class McHomePtoAdapter : SerializerAdapterBase<McHomePto>
    {
        /// <summary>
        /// Initializes a new instance of the McHomePtoAdapter class.
        /// </summary>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">managementLevelService</param>
        /// <param name="version">version</param>
        /// <param name="isMetadata">isMetadata</param>
        public McHomePtoAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// De-serialize partial elements of MotherClassPtoFunctionBlock
        /// </summary>
        /// <param name="reader">Input reader</param>
        public override void ReadXml(XmlReader reader)
        {
            var value = new McHomePto();
            // An empty element is consumed with one Read, and every parameter keeps the value a
            // new McHomePto gives it.
            if (!reader.IsEmptyElement)
            {
                // The opening name is kept so the loop stops on this element's own end tag rather
                // than a child's.
                string outerElement = reader.Name;
                // Each helper below must advance the reader past its element; otherwise the loop
                // would read the same node again and never reach the end tag.
                while (!reader.EOF && !(reader.Name == outerElement && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            // Mode and Direction are held in enum-typed parameter elements,
                            // HomeMode and Direction; the other seven use Int32.
                            case "Mode":
                                value.Mode = ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value.Mode) as FbParameterElementBase<HomeMode>;
                                break;
                            // Each case passes the current parameter object in as the one to fill.
                            // The as cast turns a returned object of any other element type into
                            // null.
                            case "Position":
                                value.Position = ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value.Position) as FbParameterElementBase<Int32>;
                                break;
                            case "Direction":
                                value.Direction = ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value.Direction) as FbParameterElementBase<Direction>;
                                break;
                            // No version check happens on read; the limit adjustment for the
                            // velocity and ramp values exists only on the write side.
                            case "HighVelocity":
                                value.HighVelocity = ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value.HighVelocity) as FbParameterElementBase<Int32>;
                                break;
                            case "LowVelocity":
                                value.LowVelocity = ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value.LowVelocity) as FbParameterElementBase<Int32>;
                                break;
                            case "Acceleration":
                                value.Acceleration = ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value.Acceleration) as FbParameterElementBase<Int32>;
                                break;
                            case "Deceleration":
                                value.Deceleration = ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value.Deceleration) as FbParameterElementBase<Int32>;
                                break;
                            // JerkRatio and Offset are Int32 like the speeds, but they are never
                            // widened when written.
                            case "JerkRatio":
                                value.JerkRatio = ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value.JerkRatio) as FbParameterElementBase<Int32>;
                                break;
                            case "Offset":
                                value.Offset = ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value.Offset) as FbParameterElementBase<Int32>;
                                break;
                            // Any other name, including the base block's elements, goes to the
                            // shared base reader, which must consume it.
                            default:
                                MotherClassAdapterServices.PtoFunctionBlockBaseXmlReader(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value);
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

            // The object is stored only after the whole element has been read.
            this.Value = value;
        }

        /// <summary>
        /// Serialize partial elements of MotherClassPtoFunctionBlock
        /// </summary>
        /// <param name="writer">XmlWriter </param>
        public override void WriteXml(XmlWriter writer)
        {
            //// xml data map
            if (Value != null)
            {
                // The base part is written first, so the file lists base elements ahead of the
                // homing parameters, in the order of the calls below.
                MotherClassAdapterServices.PtoFunctionBlockBaseXmlWriter(
                    writer, this.SerializerProvider, ManagementLevelService, this.CurrentVersion, this.IsMetadata, Value);
                // Mode, Position and Direction are written with their stored limits regardless of
                // version.
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Mode", Value.Mode);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Position", Value.Position);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Direction", Value.Direction);
                // For projects older than the AxisTrajectoryChanges level, the speed limits are
                // widened to Int32.MaxValue while they are written. The live parameter objects get
                // their own limits back after each write.
                var highVelocityMaxValue = Value.HighVelocity.MaxValue;
                // HighVelocity must be non-null, since its MaxValue is read directly. Example:
                // with CurrentVersion below the AxisTrajectoryChanges version, a limit of 100000
                // is written as 2147483647 and then set back to 100000. At or above that version,
                // the limit is reassigned unchanged.
                Value.HighVelocity.MaxValue = this.CurrentVersion < this.ManagementLevelService.GetProjectVersion(Common.CommonCore.ManagementLevel.ManagementLevel.AxisTrajectoryChanges) ? Int32.MaxValue : Value.HighVelocity.MaxValue;
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "HighVelocity", Value.HighVelocity);
                // The restore must come before the next parameter, so that each saved limit
                // belongs to its own object.
                Value.HighVelocity.MaxValue = highVelocityMaxValue;
                var lowVelocityMaxValue = Value.LowVelocity.MaxValue;
                // LowVelocity follows the same save, widen, write and restore steps, with its own
                // saved limit.
                Value.LowVelocity.MaxValue = this.CurrentVersion < this.ManagementLevelService.GetProjectVersion(Common.CommonCore.ManagementLevel.ManagementLevel.AxisTrajectoryChanges) ? Int32.MaxValue : Value.LowVelocity.MaxValue;
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "LowVelocity", Value.LowVelocity);
                Value.LowVelocity.MaxValue = lowVelocityMaxValue;
                var accelerationMaxValue = Value.Acceleration.MaxValue;
                // GetProjectVersion is asked again for the same level on each of these four
                // parameters, so every comparison uses the same threshold.
                Value.Acceleration.MaxValue = this.CurrentVersion < this.ManagementLevelService.GetProjectVersion(Common.CommonCore.ManagementLevel.ManagementLevel.AxisTrajectoryChanges) ? Int32.MaxValue : Value.Acceleration.MaxValue;
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Acceleration", Value.Acceleration);
                Value.Acceleration.MaxValue = accelerationMaxValue;
                var decelerationMaxValue = Value.Deceleration.MaxValue;
                // Deceleration is the last parameter to be widened; its original limit is back in
                // place before JerkRatio is written.
                Value.Deceleration.MaxValue = this.CurrentVersion < this.ManagementLevelService.GetProjectVersion(Common.CommonCore.ManagementLevel.ManagementLevel.AxisTrajectoryChanges) ? Int32.MaxValue : Value.Deceleration.MaxValue;
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Deceleration", Value.Deceleration);
                Value.Deceleration.MaxValue = decelerationMaxValue;
                // JerkRatio and Offset close the element and keep their stored limits.
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "JerkRatio", Value.JerkRatio);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Offset", Value.Offset);
            }
        }
    }
}
