/*
 * Converts a DeviceMetadata to and from XML child elements. Each analog, digital, counter,
 * pulse-train and network I/O entry gets its own element, and the device name and input/output
 * module values get one each. ReadXml walks the children of the current element and routes each
 * one by tag name to a typed read through ReadWriteXmlHelper. The results are collected into a
 * fresh DeviceMetadata that becomes Value. WriteXml emits the same tags from Value, but skips the
 * status and network groups when the version checks against the management level service fail.
 * Both directions pass the serializer provider, current version and metadata flag held by the base
 * class to every helper call.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Metadatas
{
    using System;
    using System.Linq;
    using System.Xml;

    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.Metadatas;
    using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network;

    /// <summary>
    /// A XML document adapter class to save/load specific device obejct into/from a specific XML document.
    /// </summary>
    internal class DeviceMetadataAdapter : SerializerAdapterBase<DeviceMetadata>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceMetadataAdapter"/> class.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="managementLevelService">The service to retrieve version number relative to a management level.</param>
        /// <param name="version">The version number.</param>
        /// <param name="isMetadata">if set to <c>true</c> [is metadata].</param>
        public DeviceMetadataAdapter(
            ITypeSerializerProvider provider, 
            IManagementLevelService managementLevelService, 
            Version version, 
            bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        /// <summary>
        /// Reads the XML.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            // A new object is filled and only assigned to Value at the end, so Value is replaced
            // even when the element is empty or no child is recognised.
            var buffer = new DeviceMetadata();
            // An empty element such as <Device/> has no content and no end tag, so the loop below
            // would never meet a matching end element; that case just steps past it.
            if (!reader.IsEmptyElement)
            {
                // The reader sits on the wrapping start element here, and its name identifies the
                // end element that stops the loop.
                var stopName = reader.Name;
                // Each pass either hands a recognised child to a helper read or advances one node,
                // and reaching EOF also ends the loop.
                while (!reader.EOF)
                {
                    // Breaks while still positioned on the closing tag, leaving that node for the
                    // caller to consume.
                    if (reader.Name == stopName && reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    // The wrapping start element is visited first; with a name outside the cases
                    // it falls to default, which moves into its content. Non-element nodes such as
                    // text, whitespace and nested end tags go to the else branch.
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Tag names are matched case-sensitively, and the same type can appear
                        // under several tags, so the tag alone decides which list receives the
                        // object.
                        switch (reader.Name)
                        {
                            case "IW":
                                // ReadObject is given null as the existing object plus the
                                // expected type; a null result or one of another type is dropped
                                // by the as cast and the check below.
                                var analogInput = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(AnalogIO)) as AnalogIO;

                                if (analogInput != null)
                                {
                                    buffer.AnalogInput.Add(analogInput);
                                }

                                break;

                            case "IWS":
                                // Inputs and outputs share the AnalogIoStatus type, so only the
                                // tag separates IWS entries from QWS entries.
                                var analogInputStatus = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(AnalogIoStatus)) as AnalogIoStatus;

                                if (analogInputStatus != null)
                                {
                                    buffer.AnalogInputStatus.Add(analogInputStatus);
                                }

                                break;

                            case "QW":
                                var analogOutput = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(AnalogIO)) as AnalogIO;

                                if (analogOutput != null)
                                {
                                    buffer.AnalogOutput.Add(analogOutput);
                                }

                                break;

                            case "QWS":
                                var analogOutputStatus = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(AnalogIoStatus)) as AnalogIoStatus;
                                if (analogOutputStatus != null)
                                {
                                    buffer.AnalogOutputStatus.Add(analogOutputStatus);
                                }
                                break;

                            case "I":
                                var digitalInput = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.DiscretInput)) as JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.DiscretInput;

                                if (digitalInput != null)
                                {
                                    buffer.DigitalInputs.Add(digitalInput);
                                }

                                break;

                            case "Q":
                                var digitalOutput = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.DiscretOutput)) as JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.DiscretOutput;

                                if (digitalOutput != null)
                                {
                                    buffer.DigitalOutputs.Add(digitalOutput);
                                }

                               break;

                            case "HSC":
                               // Counters and pulse-train outputs follow the same read-cast-add
                               // pattern as the I/O lists, each collected into its own list.
                               var highSpeedCounte = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.HighSpeedCounter)) as JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.HighSpeedCounter;

                               if (highSpeedCounte != null)
                               {
                                    buffer.HighSpeedCounters.Add(highSpeedCounte);
                               }

                               break;

                            case "PTO":
                               var pulseTrainOutput = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.PulseTrainOutput)) as JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.PulseTrainOutput;

                               if (pulseTrainOutput != null)
                               {
                                    buffer.PulseTrainOutputs.Add(pulseTrainOutput);
                               }

                               break;

                            case "IWE":
                                // Network entries are read as NetworkObject and their address text
                                // is rewritten to use the tag name. For example, an address of MW5
                                // read under IWE becomes IWE5. Replace changes every occurrence of
                                // MW in the string, not only a leading one.
                                var networkInputTemp1 = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(NetworkObject)) as NetworkObject;

                                if (networkInputTemp1 != null)
                                {
                                    networkInputTemp1.Address = networkInputTemp1.Address.Replace("MW", "IWE");
                                    buffer.InputAssemblys.Add(networkInputTemp1);
                                }

                                break;

                            case "QWE":
                                var networkOutputTemp1 = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(NetworkObject)) as NetworkObject;

                                if (networkOutputTemp1 != null)
                                {
                                    networkOutputTemp1.Address = networkOutputTemp1.Address.Replace("MW", "QWE");
                                    buffer.OutputAssemblys.Add(networkOutputTemp1);
                                }
                                break;

                            case "QWM":
                                // QWM entries go to InputRegisters and IWM entries go to
                                // HoldingRegisters; WriteXml uses the same pairing, so a save
                                // followed by a load keeps each list with its own tag.
                                var networkInputTemp2 = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(NetworkObject)) as NetworkObject;

                                if (networkInputTemp2 != null)
                                {
                                    networkInputTemp2.Address = networkInputTemp2.Address.Replace("MW", "QWM");
                                    buffer.InputRegisters.Add(networkInputTemp2);
                                }

                                break;

                            case "IWM":
                                var networkOutputTemp2 = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, null, typeof(NetworkObject)) as NetworkObject;

                                if (networkOutputTemp2 != null)
                                {
                                    networkOutputTemp2.Address = networkOutputTemp2.Address.Replace("MW", "IWM");
                                    buffer.HoldingRegisters.Add(networkOutputTemp2);
                                }

                                break;

                            case "InputModule":
                                // Unlike the list cases, the current property value is handed to
                                // ReadObject as the existing object and the result overwrites the
                                // property, so a later duplicate tag replaces an earlier one.
                                buffer.InputModule = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, buffer.InputModule, typeof(Common.CommonCore.DynamiqueEnumType)) as Common.CommonCore.DynamiqueEnumType;
                                break;

                            case "OutputModule":
                                buffer.OutputModule = ReadWriteXmlHelper.ReadObject(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, buffer.OutputModule, typeof(Common.CommonCore.DynamiqueEnumType)) as Common.CommonCore.DynamiqueEnumType;
                                break;

                            case "Name":
                                // Name is read as plain text; a repeated Name element overwrites
                                // the previous value.
                                buffer.Name = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            default:
                                // Unknown elements are skipped one node at a time, so their
                                // children are still visited by later passes of the loop.
                                reader.Read();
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
                // Advances past the self-closing element so the caller continues from the next
                // node.
                reader.Read();
            }

            this.Value = buffer as DeviceMetadata;
        }

        /// <summary>
        /// Writes the XML.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // With no Value nothing is written, not even Name or the modules.
            if (this.Value != null)
            {
                foreach (var analogInput in this.Value.AnalogInput)
                {
                    // Each entry becomes its own element named by the tag passed here, and an
                    // empty list writes nothing for that tag.
                    ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "IW", analogInput);
                }

                // Analog input status entries are written only when CurrentVersion reaches the
                // catalog version for the analog I/O monitoring level. If that level mapped to
                // 2.0, a write at 1.5 would omit the IWS tags while a write at 2.0 would include
                // them.
                if (this.CurrentVersion >= this.ManagementLevelService.GetCatalogVersionFromMntLevel(ManagementLevel.IoMapping_AnalogIoMonitoring))
                {
                    foreach (var analogInputStatus in this.Value.AnalogInputStatus)
                    {
                        ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "IWS", analogInputStatus);
                    }
                }

                // This order is only the write order; ReadXml dispatches by name, so it accepts
                // the elements in any order.
                foreach (var analogOutput in this.Value.AnalogOutput)
                {
                    ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "QW", analogOutput);
                }

                // The same catalog-version check gates the QWS entries, so input and output status
                // are always written or omitted together.
                if (this.CurrentVersion >= this.ManagementLevelService.GetCatalogVersionFromMntLevel(ManagementLevel.IoMapping_AnalogIoMonitoring))
                {
                    foreach (var analogOutputStatus in this.Value.AnalogOutputStatus)
                    {
                        ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "QWS", analogOutputStatus);
                    }
                }

                foreach (var digitalInput in this.Value.DigitalInputs)
                {
                    ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "I", digitalInput);
                }

                foreach (var digitalOutput in this.Value.DigitalOutputs)
                {
                    ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "Q", digitalOutput);
                }

                foreach (var highSpeedCounter in this.Value.HighSpeedCounters)
                {
                    ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "HSC", highSpeedCounter);
                }

                foreach (var pulseTrainOutput in this.Value.PulseTrainOutputs)
                {
                    ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "PTO", pulseTrainOutput);
                }

                // Project files always carry the network groups. In metadata mode they are written
                // only when CurrentVersion is strictly above the project version for the same
                // level, which is looked up with GetProjectVersion rather than the catalog lookup
                // used for the status groups. An equal version omits them.
                if (this.IsMetadata == false || (this.IsMetadata && this.CurrentVersion > this.ManagementLevelService.GetProjectVersion(ManagementLevel.IoMapping_AnalogIoMonitoring)))
                {
                    foreach (var networkInput in this.Value.InputAssemblys)
                    {
                        ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "IWE", networkInput);
                    }

                    foreach (var networkOutput in this.Value.OutputAssemblys)
                    {
                        ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "QWE", networkOutput);
                    }

                    foreach (var networkInput in this.Value.InputRegisters)
                    {
                        // InputRegisters are written under QWM, matching the QWM case in ReadXml
                        // that fills the same list.
                        ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "QWM", networkInput);
                    }

                    foreach (var networkOutput in this.Value.HoldingRegisters)
                    {
                        ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "IWM", networkOutput);
                    }
                }


                // Name and both module values come last and are written without any version gate.
                ReadWriteXmlHelper.WriteString(writer, "Name", this.Value.Name);
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "InputModule", this.Value.InputModule);
                ReadWriteXmlHelper.WriteObject(writer, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, "OutputModule", this.Value.OutputModule);
            }
        }
    }
}
