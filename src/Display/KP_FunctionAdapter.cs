/*
 * Serializes a KP_Function as a FunctionType enum named FunctionId plus a Parameters collection of
 * IDataObject items. The collection is filled in place on the new object's existing Parameters
 * property rather than assigned. It is written back with the matching collection helper using the
 * same provider, version and metadata flag.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Display
{
    /// <summary>
    /// Xml serialization/deserialization adapter for KP_Function
    /// </summary>
    internal class KP_FunctionAdapter : SerializerAdapterBase<KP_Function>
    {
        public KP_FunctionAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }

        public override void ReadXml(XmlReader reader)
        {
            KP_Function tmpObj = new KP_Function();
            if (!reader.IsEmptyElement)
            {
                String name = reader.Name;
                while (reader.Name != name || reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "FunctionId":
                            // FunctionType.NavClear is the fallback handed to ReadEnum for this
                            // element.
                            tmpObj.FunctionId = ReadWriteXmlHelper.ReadEnum<FunctionType>(reader, FunctionType.NavClear);
                            break;
                            case "Parameters":
                            // No assignment happens here: the helper receives tmpObj.Parameters
                            // itself, so KP_Function has to create that collection when
                            // constructed. If the Parameters element occurs twice, both calls
                            // receive the same collection.
                            ReadWriteXmlHelper.ReadIDataObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, tmpObj.Parameters);
                            break;
                            default:
                            reader.Read();
                            continue;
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
                // With a self-closing wrapper the function keeps its constructor FunctionId and an
                // untouched Parameters collection.
                reader.Read();
            }
            Value = tmpObj;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteEnum(writer, @"FunctionId", Value.FunctionId);
                // The collection is written under the element name Parameters, which ReadXml
                // matches to refill it.
                ReadWriteXmlHelper.WriteIDataObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, @"Parameters", Value.Parameters);
            }
        }
    }
}
