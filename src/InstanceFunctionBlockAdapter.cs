/*
 * Turns an instance function block into XML and back. Reading hands the stream to a nested reader
 * object that walks the child elements of the current node and fills a fresh InstanceFunctionBlock
 * by element name; any name it does not list goes to the shared base PLC object reader. Writing
 * emits the base PLC object elements first, then this type's five fields under the same names the
 * reader matches, so their order on disk does not affect reading.
 */
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.UserDefineFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class InstanceFunctionBlockAdapter : SerializerAdapterBase<InstanceFunctionBlock>
    {
        /// <summary>
        /// Element name for the indexed user function object; both ReadProperty and WriteXml use
        /// this constant, so changing it renames the element for reading and writing at once.
        /// </summary>
        private const string InternalObjectNodeName = "IndexedUserFunctionObject";

        /// <summary>
        /// builder
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="managementLevelService"></param>
        /// <param name="version"></param>
        /// <param name="isMetadata"></param>
        public InstanceFunctionBlockAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #region Xml reader

        #region Member

        /// <summary>
        /// Holds the parsing state for a single read; the adapter builds a new instance on every
        /// ReadXml call, so the cursor and node name are never carried over between reads.
        /// </summary>
        private class LocalFunctionBlockReader
        {
            /// <summary>
            /// Replaced with a new block at the start of every ReadXml, so an empty element still
            /// produces a block with default values rather than null.
            /// </summary>
            public InstanceFunctionBlock Value { get; private set; }

            private readonly ITypeSerializerProvider _serializerProvider;
            private readonly System.Version _currentVersion;
            private readonly bool _isMetadata;

            private XmlReader _reader;
            private string _nodeName;

            #endregion

            #region Constructors
            /// <summary>
            /// builder
            /// </summary>
            /// <param name="serializerProvider"></param>
            public LocalFunctionBlockReader(ITypeSerializerProvider serializerProvider, System.Version currentVersion, bool isMetadata)
            {
                _serializerProvider = serializerProvider;
                _currentVersion = currentVersion;
                _isMetadata = isMetadata;
            }
            #endregion

            #region Methods

            public void ReadXml(XmlReader reader)
            {
                Value = new InstanceFunctionBlock();

                // An empty element has no children and no closing tag, so one Read steps past it
                // and the read is finished without entering the loop.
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
                // Each Element branch must leave the reader past that element, because this loop
                // only advances the reader itself on non-element nodes. The loop ends at end of
                // stream or on the outer node's closing tag, and it leaves the reader resting on
                // that tag rather than past it, unlike the empty-element path.
                while (!EndOfNode())
                {
                    if (_reader.NodeType == XmlNodeType.Element)
                    {
                        ReadProperty();
                    }
                    else
                    {
                        _reader.Read();
                    }
                }
            }

            private bool EndOfNode()
            {
                // Not use _reader.IsEmptyElement !!!

                if (_reader.EOF)
                {
                    return true;
                }

                return (_reader.NodeType == XmlNodeType.EndElement && _reader.Name == _nodeName);
            }

            private void ReadProperty()
            {
                switch (_reader.Name)
                {
                    case "InstanceAddress":
                        {
                            Value.InstanceAddress = ReadWriteXmlHelper.ReadString(_reader);
                            break;
                        }

                    case "InstanceIndex":
                        {
                            Value.InstanceIndex = ReadWriteXmlHelper.ReadInteger(_reader);
                            break;
                        }

                    case "TemplateAddress":
                        {
                            Value.TemplateAddress = ReadWriteXmlHelper.ReadString(_reader);
                            break;
                        }

                    case "Type":
                        {
                            Value.Type = ReadWriteXmlHelper.ReadEnum<JaldeMex.Automation.SoMachineBasic.Entities.Program.ProgramElementTypes>(_reader, JaldeMex.Automation.SoMachineBasic.Entities.Program.ProgramElementTypes.Unknown);
                            break;
                        }

                    case InternalObjectNodeName:
                        {
                            // A new UserFunctionWordObject is passed as the instance to fill, and
                            // the result is cast with as, so a result of another type leaves the
                            // property null.
                            Value.IndexedUserFunctionObject = ReadWriteXmlHelper.ReadObject(_reader, _serializerProvider, _currentVersion, _isMetadata, new UserFunctionWordObject(), typeof(UserFunctionWordObject)) as UserFunctionWordObject;
                            break;
                        }

                    default:
                        {
                            // Every other element name, such as those written by
                            // BasePlcObjectXmlWriter, goes to the shared base reader together with
                            // Value, so inherited and own elements are read against the one
                            // object.
                            MotherClassAdapterServices.BasePlcObjectXmlReader(_reader, _serializerProvider, _currentVersion, _isMetadata, Value);
                            break;
                        }
                }
            }
           
            #endregion
        }

        /// <summary>
        /// Read Xml
        /// </summary>
        /// <param name="reader"></param>
        public override void ReadXml(XmlReader reader)
        {
            var functionReader = new LocalFunctionBlockReader(SerializerProvider, CurrentVersion, IsMetadata);
            functionReader.ReadXml(reader);

            Value = functionReader.Value;
        }

        #endregion

        #region XmlWriter

        /// <summary>
        /// Write Xml
        /// algorithm : 1. write base properties, 2. write object properties
        /// </summary>
        /// <param name="writer"></param>
        public override void WriteXml(XmlWriter writer)
        {
            // no need try catch here

            if(Value ==null)
            {
                // Writing nothing for a null block means that reading the output back gives a
                // default-valued block, since ReadXml always creates one.
                return;
            }

            // write object elements
            MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value, false);
           
            // These five names must match the case labels in ReadProperty; the reader dispatches
            // by name, so placing them after the base elements is not needed for reading.
            ReadWriteXmlHelper.WriteString(writer, "InstanceAddress", Value.InstanceAddress);
            ReadWriteXmlHelper.WriteInteger(writer, "InstanceIndex", Value.InstanceIndex);
            ReadWriteXmlHelper.WriteString(writer, "TemplateAddress", Value.TemplateAddress);
            ReadWriteXmlHelper.WriteEnum(writer, "Type", Value.Type);
            ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, InternalObjectNodeName, Value.IndexedUserFunctionObject);
        }

        #endregion
    }
}
