/*
 * Reads and writes a ShiftBitRegister as XML. ReadXml walks the child elements until the starting
 * element's end tag, reading LastWritenBit and BitSymbols itself and sending every other element
 * to the shared PLC-object reader before storing the result in Value. WriteXml writes the shared
 * fields first, then LastWritenBit unless this is metadata at the V2_0 project version or later,
 * and writes BitSymbols only for metadata.
 */
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    /// <summary>
    /// ShiftBitRegister adapter
    /// </summary>
    class ShiftBitRegisterAdapter : SerializerAdapterBase<ShiftBitRegister>
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="provider"><see cref="ITypeSerializerProvider"/></param>
        /// <param name="managementLevelService"><see cref="IManagementLevelService"/></param>
        /// <param name="version"><see cref="Version"/></param>
        /// <param name="isMetadata"><see cref="Boolean"/></param>
        public ShiftBitRegisterAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {

        }

        #endregion

        #region Public method

        /// <summary>
        /// Read the xml of the plcobject recuperate by the reader
        /// </summary>
        /// <param name="reader">XmlReader to read</param>
        public override void ReadXml(XmlReader reader)
        {
            // Value is replaced only once the whole element has been read.
            var newValue = new ShiftBitRegister();
            if (!reader.IsEmptyElement)
            {
                var currentElementName = reader.Name;
                // The loop stops on the starting element's end tag and leaves it unconsumed; each
                // read call below must advance the reader, or the loop would revisit the same
                // node.
                while (!reader.EOF && !(reader.Name == currentElementName && reader.NodeType != XmlNodeType.Whitespace && reader.NodeType != XmlNodeType.SignificantWhitespace && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            // The element name is the property name as spelt, "LastWritenBit";
                            // renaming the property changes the XML name.
                            case nameof(ShiftBitRegister.LastWritenBit):
                                newValue.LastWritenBit = reader.ReadInteger();
                                break;

                            case nameof(ShiftBitRegister.BitSymbols):
                                // The result is not assigned; the call is handed
                                // newValue.BitSymbols to fill, so it depends on that collection
                                // already existing on a new ShiftBitRegister.
                                reader.ReadObjectArray(SerializerProvider, CurrentVersion, IsMetadata, newValue.BitSymbols, typeof(string));
                                break;

                            default:
                                MotherClassAdapterServices.BasePlcObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, newValue);
                                break;
                        }
                    }
                    else
                    {
                        // Non-element nodes are skipped one at a time.
                        reader.Read();
                    }
                }
            }
            else
            {
                // A self-closing element is consumed and the register keeps its constructor
                // defaults.
                reader.Read();
            }

            Value = newValue;
        }

        /// <summary>
        /// Write the xml of the plcobject
        /// </summary>
        /// <param name="writer">XmlWriter to fill with xml element</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);

                // Non-metadata output always carries LastWritenBit. Metadata carries it only below
                // the V2_0 project version, so metadata written at V2_0 or later omits it and a
                // reader keeps the default.
                if (!IsMetadata || CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.V2_0))
                {
                    writer.WriteInteger(nameof(Value.LastWritenBit), Value.LastWritenBit);
                }
                // BitSymbols appear only in metadata output, so non-metadata files never carry
                // them.
                if (IsMetadata)
                {
                    writer.WriteStringArray(SerializerProvider, CurrentVersion, nameof(Value.BitSymbols), Value.BitSymbols);
                }
            }
        }

        #endregion
    }
}
