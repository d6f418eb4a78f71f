/*
 * Serializes a TemplateFunctionBlock to and from XML. WriteXml first writes the fields shared by
 * PLC objects through MotherClassAdapterServices, then the addresses, the Type, the embedded
 * function block and the input, output and extension lists. ReadXml hands the work to a private
 * reader object created per call. That reader walks the child elements, dispatches each by name
 * and sends names it does not know to the shared base-object reader.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.Program;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class TemplateFunctionBlockAdapter : SerializerAdapterBase<TemplateFunctionBlock>
    {
        public TemplateFunctionBlockAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            // A new reader per call means no position or partial result carries over between
            // reads; Value is taken from it once its walk ends.
            var instance = new TemplateFunctionBlockReader(SerializerProvider, CurrentVersion, IsMetadata);
            instance.ReadXml(reader);
            Value = instance.Value;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // A null Value writes no child elements at all, not even the base PLC object fields.
            if (Value == null)
            {
                return;
            }

            // Base fields go first. On reading, an element whose name has a case in ReadProperty
            // is read by that case rather than by the base reader, so names shared with the base
            // fields would be taken by the template cases.
            MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value, false);

            ReadWriteXmlHelper.WriteString(writer, "RootAddress", Value.RootAddress);
            ReadWriteXmlHelper.WriteString(writer, "TemplateAddress", Value.TemplateAddress);
            // Type is written before InternalBaseObject because the reader chooses how to read the
            // embedded block from the Type it has already set. In the other order, the block would
            // be read against the Type of a newly created TemplateFunctionBlock.
            ReadWriteXmlHelper.WriteEnum(writer, "Type", Value.Type);

            if (Value.InternalFunctionBlock != null)
            {
                // Function blocks go through the collection writer wrapped in a one-item list,
                // matching the reader, which reads a collection for most types and keeps its first
                // entry. Other objects are written directly.
                if (Value.InternalFunctionBlock is IFunctionBlock)
                {
                    ReadWriteXmlHelper.WriteFunctionBlocksCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "InternalBaseObject", new List<IFunctionBlock>() { Value.InternalFunctionBlock as IFunctionBlock });
                }
                else
                {
                    ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "InternalBaseObject", Value.InternalFunctionBlock);
                }
            }

            ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "IndexedUserFunctionObject", Value.IndexedUserFunctionObject);
            ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Inputs", Value.Inputs);
            ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Outputs", Value.Outputs);
            ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "ExtensionsWord", Value.ExtensionsWord);
            ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "ExtensionsDoubleWord", Value.ExtensionsDoubleWord);
        }

        #region Helper Class
        /// <summary>
        /// Keeps the reader and the start element's name in fields so that ReadElement, EndOfNode
        /// and ReadProperty share them without passing them along. These fields are set only when
        /// the element has content.
        /// </summary>
        private class TemplateFunctionBlockReader
        {
            private readonly ITypeSerializerProvider _serializerProvider;
            private readonly Version _currentVersion;
            private readonly bool _isMetadata;

            private XmlReader _reader;
            private string _nodeName;

            public TemplateFunctionBlock Value { get; private set; }

            public TemplateFunctionBlockReader(ITypeSerializerProvider serializerProvider, Version currentVersion, bool isMetadata)
            {
                _serializerProvider = serializerProvider;
                _currentVersion = currentVersion;
                _isMetadata = isMetadata;
            }

            public void ReadXml(XmlReader reader)
            {
                // Value is replaced before the empty check, so an empty element still yields a
                // fresh TemplateFunctionBlock, and the reader is moved past that element.
                Value = new TemplateFunctionBlock();
                if (reader.IsEmptyElement)
                {
                    reader.Read();
                    return;
                }

                _reader = reader;
                _nodeName = _reader.Name;

                ReadElement();
            }

            private void ReadElement()
            {
                // The walk stops on the matching end tag and leaves it unread for the caller.
                while (!EndOfNode())
                {
                    if (_reader.NodeType == XmlNodeType.Element)
                    {
                        // There is no Read after ReadProperty, so every case there must move the
                        // reader past the element it handled, or this loop would see the same
                        // element again.
                        ReadProperty();
                        continue;
                    }

                    _reader.Read();
                }
            }

            private bool EndOfNode()
            {
                if (_reader.EOF)
                {
                    return true;
                }

                // A closing tag with a different name, from a child element, does not end the
                // walk.
                return _reader.NodeType == XmlNodeType.EndElement && _reader.Name == _nodeName;
            }

            private void ReadProperty()
            {
                switch (_reader.Name)
                {
                    case "RootAddress":
                        Value.RootAddress = ReadWriteXmlHelper.ReadString(_reader);
                        break;

                    case "TemplateAddress":
                        Value.TemplateAddress = ReadWriteXmlHelper.ReadString(_reader);
                        break;

                    case "Type":
                        Value.Type = ReadWriteXmlHelper.ReadEnum(_reader, ProgramElementTypes.Unknown);
                        break;

                    case "IndexedUserFunctionObject":
                        Value.IndexedUserFunctionObject = ReadWriteXmlHelper.ReadObject(
                            _reader,
                            _serializerProvider,
                            _currentVersion,
                            _isMetadata,
                            new UserFunctionWordObject(),
                            typeof(UserFunctionWordObject)) as UserFunctionWordObject;
                        break;

                    case "Inputs":
                        // These four lists are read with string as the element type, into the
                        // lists owned by Value.
                        ReadWriteXmlHelper.ReadObjectCollection(_reader, _serializerProvider, _currentVersion, _isMetadata, Value.Inputs, typeof(string));
                        break;

                    case "Outputs":
                        ReadWriteXmlHelper.ReadObjectCollection(_reader, _serializerProvider, _currentVersion, _isMetadata, Value.Outputs, typeof(string));
                        break;

                    case "ExtensionsWord":
                        ReadWriteXmlHelper.ReadObjectCollection(_reader, _serializerProvider, _currentVersion, _isMetadata, Value.ExtensionsWord, typeof(string));
                        break;

                    case "ExtensionsDoubleWord":
                        ReadWriteXmlHelper.ReadObjectCollection(_reader, _serializerProvider, _currentVersion, _isMetadata, Value.ExtensionsDoubleWord, typeof(string));
                        break;

                    case "InternalBaseObject":
                        // Value.Type holds whatever the Type element set earlier in this walk. If
                        // Type has not yet been read, the switch sees the value the new
                        // TemplateFunctionBlock was created with.
                        switch (Value.Type)
                        {
                            case ProgramElementTypes.Timer:
                                // For Timer and Counter the embedded object is read as a single
                                // TimerTM or Counter, with the current InternalFunctionBlock
                                // handed to the helper.
                                Value.InternalFunctionBlock = ReadWriteXmlHelper.ReadObject(
                                    _reader,
                                    _serializerProvider,
                                    _currentVersion,
                                    _isMetadata,
                                    Value.InternalFunctionBlock,
                                    typeof(TimerTM)) as TimerTM;
                                break;
                            case ProgramElementTypes.Counter:
                                Value.InternalFunctionBlock = ReadWriteXmlHelper.ReadObject(
                                    _reader,
                                    _serializerProvider,
                                    _currentVersion,
                                    _isMetadata,
                                    Value.InternalFunctionBlock,
                                    typeof(Counter)) as Counter;
                                break;
                            case ProgramElementTypes.AutoTuningPid:
                            case ProgramElementTypes.AutoTuningPidI:
                            case ProgramElementTypes.AutoTuningPidB:
                            case ProgramElementTypes.DropPin1AxisAuxiliariesTM3MappingAxisTM3Template:
                            case ProgramElementTypes.ScalingFunctionBlock:
                            case ProgramElementTypes.ArraySum:
                            case ProgramElementTypes.RampFunctionBlock:
                            case ProgramElementTypes.Conveyor:
                            case ProgramElementTypes.ConveyorControl:
                            case ProgramElementTypes.TimerTm:
                            case ProgramElementTypes.CounterTm:
                            case ProgramElementTypes.SchCamCcw:
                            case ProgramElementTypes.SchCamCw:
                            case ProgramElementTypes.FeedAxis:
                            case ProgramElementTypes.Palletizer:
                            case ProgramElementTypes.UpDownCounter:
                            case ProgramElementTypes.E3StatusBits:
                            case ProgramElementTypes.E3StatusBitsAddress:
                            case ProgramElementTypes.ApGetHandlingStatus:
                            case ProgramElementTypes.ApGetHandlingErrorId:
                            case ProgramElementTypes.ApGetHandlingInfo:
                                {
                                    // These types are read as a function block collection, the
                                    // form WriteXml uses for IFunctionBlock values, and only entry
                                    // 0 is kept. A one-item list yields its block; an empty one
                                    // makes the index throw ArgumentOutOfRangeException.
                                    var internalFunctionBlocks = new List<IFunctionBlock>();
                                    ReadWriteXmlHelper.ReadFunctionBlockCollection(_reader, _serializerProvider, _currentVersion, _isMetadata, internalFunctionBlocks);
                                    Value.InternalFunctionBlock = internalFunctionBlocks[0] as BasePlcObject;
                                }

                                break;
                            default:
                                // Any other Type stops the whole read with an exception, so a new
                                // type stored as InternalBaseObject needs a case here.
                                throw new Exception("Unsupported ProgramElementTypes");
                        }

                        break;

                    default:
                        // Names with no case above are handed to the base PLC object reader
                        // together with Value, so it fills the shared fields on the same instance.
                        MotherClassAdapterServices.BasePlcObjectXmlReader(_reader, _serializerProvider, _currentVersion, _isMetadata, Value);
                        break;
                }
            }
        }
        #endregion
    }
}
