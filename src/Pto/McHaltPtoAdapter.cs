/*
 * Converts an McHaltPto to and from XML as the shared PTO function block base plus three parameter
 * objects: Deceleration, JerkRatio and BufferMode. ReadXml walks the children of the current
 * element, sends those three names to the parameter reader and sends everything else to the shared
 * base reader, then publishes the new object through Value. WriteXml emits the base part first and
 * then the three parameters in a fixed order. The Deceleration limit is temporarily adjusted
 * according to how the target version compares with the AxisTrajectoryChanges level.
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
    /// Serialize/Deserialize McHaltPto
    /// </summary>
    internal class McHaltPtoAdapter : SerializerAdapterBase<McHaltPto>
    {
        /// <summary>
        /// Initializes a new instance of the McHaltPtoAdapter class.
        /// </summary>
        /// <param name="provider">provider</param>
        /// <param name="managementLevelService">managementLevelService</param>
        /// <param name="version">version</param>
        /// <param name="isMetadata">isMetadata</param>
        public McHaltPtoAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// De-serialize partial elements of MotherClassPtoFunctionBlock
        /// </summary>
        /// <param name="reader">Input reader</param>
        public override void ReadXml(XmlReader reader)
        {
            var value = new McHaltPto();
            // An empty element is consumed with one Read, and all parameters keep the values a new
            // McHaltPto starts with.
            if (!reader.IsEmptyElement)
            {
                string outerElement = reader.Name;
                // The loop ends at the end tag matching the opening name; the helpers called in
                // each case must advance the reader, or the same node would be read again.
                while (!reader.EOF && !(reader.Name == outerElement && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            // The existing parameter object is passed in as the one to fill.
                            // Because the result is cast with as, a returned object of another
                            // element type leaves the property null.
                            case "Deceleration":
                                value.Deceleration = ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value.Deceleration) as FbParameterElementBase<Int32>;
                                break;
                            case "JerkRatio":
                                value.JerkRatio = ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value.JerkRatio) as FbParameterElementBase<Int32>;
                                break;
                            // BufferMode is held in an enum-typed parameter element, unlike the
                            // two Int32 ones above.
                            case "BufferMode":
                                value.BufferMode = ReadWriteXmlHelper.ReadFbParameterObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, value.BufferMode) as FbParameterElementBase<BufferMode>;
                                break;
                            // Unmatched names, including the base block's own elements, go to the
                            // shared base reader.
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

            // The object is published only after the whole element has been consumed.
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
                // The base part is written before the own elements, so the output order is base,
                // Deceleration, JerkRatio, BufferMode.
                MotherClassAdapterServices.PtoFunctionBlockBaseXmlWriter(
                    writer, this.SerializerProvider, this.ManagementLevelService, this.CurrentVersion, this.IsMetadata, this.Value);
                // Older project formats get the Deceleration maximum widened to Int32.MaxValue
                // while it is written. The original maximum is restored afterwards, so the
                // in-memory object keeps its own limit.
                var decelerationMaxValue = Value.Deceleration.MaxValue;
                // Value.Deceleration must be non-null, since its MaxValue is read without a check.
                // Example: if CurrentVersion is below the version returned for
                // AxisTrajectoryChanges, MaxValue becomes 2147483647. At or above that version,
                // the same value is assigned back, so nothing changes.
                Value.Deceleration.MaxValue = this.CurrentVersion < this.ManagementLevelService.GetProjectVersion(Common.CommonCore.ManagementLevel.ManagementLevel.AxisTrajectoryChanges) ? Int32.MaxValue : Value.Deceleration.MaxValue;
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Deceleration", Value.Deceleration);
                Value.Deceleration.MaxValue = decelerationMaxValue;
                // JerkRatio and BufferMode are written with their limits untouched, whatever the
                // version.
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "JerkRatio", Value.JerkRatio);
                ReadWriteXmlHelper.WriteFbParameterObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "BufferMode", Value.BufferMode);
            }
        }
    }
}
