/*
 * Reads and writes a FastCounter function block as XML. Reading builds an empty FastCounter, gives
 * every child element to the shared fast counter reader in MotherClassAdapterServices and skips
 * other node types one at a time. Writing passes the stored Value and the management level service
 * to the matching shared writer.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class FastCounterFunctionBlockAdapter : SerializerAdapterBase<JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.FastCounter>
    {
        public FastCounterFunctionBlockAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            // Built fresh on every read, so values from an earlier Value are never merged in.
            var fastCounter = new JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.FastCounter();

            if (!reader.IsEmptyElement)
            {
                string initialName = reader.Name;

                // Exits on the end tag named like the starting element, or at EOF, and leaves the
                // reader on that end tag for the caller to consume. The shared reader must advance
                // the reader on each call.
                while (!(reader.Name == initialName && reader.NodeType == XmlNodeType.EndElement) && !reader.EOF)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        MotherClassAdapterServices.FastCounterBaseObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, fastCounter);
                    }
                    else
                    {
                        reader.Read();
                    }
                }
            }
            else
            {
                // One Read steps past a self-closing element and leaves the FastCounter as
                // constructed.
                reader.Read();
            }
            Value = fastCounter;
        }
        
        public override void WriteXml(XmlWriter writer)
        {
            // The writer receives ManagementLevelService, which the reader call above does not.
            MotherClassAdapterServices.FastCounterBaseObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);
        }
    }
}
