/*
 * Reads and writes a register function block, adding one element, Type, to the ones the shared PLC
 * object reader and writer handle. Type is read through ReadStructObject, with the register's
 * current type as the existing value. It is written only when it differs from R_TRIG, and only
 * when the save is not a metadata save at version 1.5.0 or later that asks only for symbol and
 * comment.
 */
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Enums;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class RegisterBlockAdapter : SerializerAdapterBase<Register>
    {
        #region Constructor

        public RegisterBlockAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata)
        {
            
        }

        #endregion
        #region SerializerAdapterBase overriden members
        public override void ReadXml(XmlReader reader)
        {
            // A new register is built before the empty-element check, so a self-closing element
            // still yields a register with constructor values.
            Register register = new Register();
            if (reader.IsEmptyElement == false)
            {
                string elementName = reader.Name;
                // The loop ends at the register's own closing tag or at end of input, and leaves
                // the reader on that tag.
                while (!reader.EOF && !(reader.Name == elementName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Type":
                                // The generic argument fixes the target as RegisterTypeEnum. The
                                // register's current type is passed in as the existing value.
                                register.Type = ReadWriteXmlHelper.ReadStructObject<RegisterTypeEnum>(reader, register.Type, null);
                                break;
                            
                            default:
                                // Every element other than Type, including the shared fields, is
                                // handled by the common reader.
                                MotherClassAdapterServices.BasePlcObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, register);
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
            Value = register;
        }

        public override void WriteXml(XmlWriter writer)
        {
            MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value, false);
            if (Value != null)
            {
                // The Type element is skipped for metadata at project version 1.5.0 or later when
                // OnlyAddSymbolAndComment is true.
                if (!IsMetadata || CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.V_1_5_0) || !Value.OnlyAddSymbolAndComment())
                {
                    // R_TRIG is never written. On reading, a missing Type leaves the value a new
                    // Register starts with.
                    if (Value.Type != RegisterTypeEnum.R_TRIG)
                    {
                        ReadWriteXmlHelper.WriteString(writer, "Type", Value.Type.ToString());
                    }
                }
            }
        }
        #endregion

    }

}
