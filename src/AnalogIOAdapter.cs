/*
 * Reads and writes an analog I/O channel as XML, turning child elements into AnalogIO properties
 * and back again. Reading walks the children of the current element and matches each one by name.
 * Any unmatched element goes to the shared base-object reader. Writing emits the base-object
 * elements first and then the analog-specific ones. Whether FallbackValue and the
 * R1/R2/T1/T2/ChartCalculation group are written depends on CurrentVersion compared with the V115
 * and V120 project versions, and on IsMetadata.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class AnalogIOAdapter : SerializerAdapterBase<AnalogIO>
    {
        #region Constructor

        public AnalogIOAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }

        #endregion

        #region IXmlSerializable Membres

        public override void ReadXml(XmlReader reader)
        {
            // A new object is built on every call, so any property whose element is missing from
            // the XML keeps whatever value the AnalogIO constructor gives it.
            AnalogIO analogIo = new AnalogIO();
            if (reader.IsEmptyElement == false)
            {
                // The reader is expected to sit on the start tag of the wrapper element, and its
                // name marks where the loop must stop.
                string name = reader.Name;
                // The loop runs until the reader reaches the end tag with the wrapper's name, or
                // until input runs out. It stops on that end tag without consuming it. Each branch
                // must move the reader forward, or this loop never ends.
                while ((reader.EOF == false) && ((reader.Name != name) || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    // On the first pass the reader is still on the wrapper's own start tag. Its
                    // name matches no case here, so it goes to the default branch like any other
                    // unmatched element.
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Type":
                                // The current property value and the expected type go to the
                                // generic object reader. Because the result is cast with "as",
                                // anything that is not a DynamiqueEnumType ends up as null.
                                analogIo.Type = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, analogIo.Type, typeof(DynamiqueEnumType)) as DynamiqueEnumType;
                                break;
                            case "Scope":
                                analogIo.Scope = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, analogIo.Scope, typeof(DynamiqueEnumType)) as DynamiqueEnumType;
                                break;
                            case "Sampling":
                                analogIo.Sampling = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, analogIo.Sampling, typeof(DynamiqueEnumType)) as DynamiqueEnumType;
                                break;
                            case "Minimum":
                                analogIo.Minimum = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "Maximum":
                                analogIo.Maximum = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "FallbackValue":
                                // FallbackValue is read as a 16-bit integer, unlike Minimum and
                                // Maximum, which use ReadInteger.
                                analogIo.FallbackValue = ReadWriteXmlHelper.ReadInteger16(reader, 0);
                                break;
                            case "Units":
                                analogIo.Units = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "IsInput":
                                analogIo.IsInput = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "R":
                                analogIo.R = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "B":
                                analogIo.B = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "T":
                                analogIo.T = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "Activation":
                                analogIo.Activation = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "Reactivation":
                                analogIo.Reactivation = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "InputFilter":
                                analogIo.InputFilter = ReadWriteXmlHelper.ReadInteger(reader, 0);
                                break;
                            case "R1":
                                analogIo.R1 = ReadWriteXmlHelper.ReadDouble(reader, 0.0d);
                                break;
                            case "R2":
                                analogIo.R2 = ReadWriteXmlHelper.ReadDouble(reader, 0.0d);
                                break;
                            case "T1":
                                analogIo.T1 = ReadWriteXmlHelper.ReadDouble(reader, 0.0d);
                                break;
                            case "T2":
                                analogIo.T2 = ReadWriteXmlHelper.ReadDouble(reader, 0.0d);
                                break;
                            case "ChartCalculation":
                                analogIo.ChartCalculation = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            // Every element name not listed above is treated as part of the common
                            // PLC object and passed to the shared reader together with the object
                            // being filled.
                            default: // "BasePlcObject"
                                MotherClassAdapterServices.BasePlcObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, analogIo);
                                break;
                        }
                    }
                    else
                        reader.Read();
                }
            }
            else
                reader.Read();

            // Value is assigned only after the whole element has been consumed, so it is replaced
            // even when the element was empty.
            Value = analogIo;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // A null Value writes nothing at all, not even the base-object elements.
            if (Value != null)
            {
                // The common base-object elements come first. On reading, the default branch picks
                // them up wherever they appear.
                MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value, true);

                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Type", Value.Type);
                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Scope", Value.Scope);
                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "Sampling", Value.Sampling);
                ReadWriteXmlHelper.WriteInteger(writer, "Minimum", Value.Minimum);
                ReadWriteXmlHelper.WriteInteger(writer, "Maximum", Value.Maximum);

                // From V120 on, FallbackValue is written only for outputs, whatever its value.
                // Before V120 it is written for inputs and outputs alike, but only when it is
                // nonzero. For example, an input with FallbackValue 5 is written below V120 and
                // omitted at V120 or later, while an output with FallbackValue 0 is omitted below
                // V120 and written at V120 or later.
                if (CurrentVersion >= ManagementLevelService.GetProjectVersion(ManagementLevel.V120))
                {
                    if (!Value.IsInput)
                        ReadWriteXmlHelper.WriteInteger(writer, "FallbackValue", Value.FallbackValue);
                }
                else if (Value.FallbackValue != 0)
                    ReadWriteXmlHelper.WriteInteger(writer, "FallbackValue", Value.FallbackValue);

                ReadWriteXmlHelper.WriteString(writer, "Units", Value.Units);
                ReadWriteXmlHelper.WriteBoolean(writer, "IsInput", Value.IsInput);
                ReadWriteXmlHelper.WriteInteger(writer, "R", Value.R);
                ReadWriteXmlHelper.WriteInteger(writer, "B", Value.B);
                ReadWriteXmlHelper.WriteInteger(writer, "T", Value.T);
                ReadWriteXmlHelper.WriteInteger(writer, "Activation", Value.Activation);
                ReadWriteXmlHelper.WriteInteger(writer, "Reactivation", Value.Reactivation);
                ReadWriteXmlHelper.WriteInteger(writer, "InputFilter", Value.InputFilter);
                // These five elements are never written below V115. Between V115 and V120 they are
                // written only for non-metadata output; from V120 on they are written in both
                // cases. For example, metadata at V115 skips them, while a project file at V115
                // includes them.
                if (CurrentVersion >= ManagementLevelService.GetProjectVersion(ManagementLevel.V115))
                {
                    if (!IsMetadata || (CurrentVersion >= ManagementLevelService.GetProjectVersion(ManagementLevel.V120)))
                    {
                        ReadWriteXmlHelper.WriteDouble(writer, "R1", Value.R1);
                        ReadWriteXmlHelper.WriteDouble(writer, "R2", Value.R2);
                        ReadWriteXmlHelper.WriteDouble(writer, "T1", Value.T1);
                        ReadWriteXmlHelper.WriteDouble(writer, "T2", Value.T2);
                        ReadWriteXmlHelper.WriteBoolean(writer, "ChartCalculation", Value.ChartCalculation);
                    }
                }
            }
        }
        #endregion
    }
}
