/*
 * Reads and writes a Counter function block as XML. Reading creates an empty Counter, walks the
 * child nodes of the current element and hands each child element to the shared counter reader in
 * MotherClassAdapterServices. Writing passes the stored Value and the management level service to
 * the matching shared writer.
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
    internal class CounterFunctionBlockAdapter : SerializerAdapterBase<JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Counter>
    {
        public CounterFunctionBlockAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            // A new Counter is built on every read, so nothing from an earlier Value carries over,
            // and elements absent from the XML leave the Counter's initial values.
            var counter = new JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.Counter();

            if (!reader.IsEmptyElement)
            {
                string initialName = reader.Name;

                // Stops on the end tag named like the starting element, or at EOF, and leaves the
                // reader on that end tag. Each helper call must move the reader forward, or this
                // loop never ends.
                while (!(reader.Name == initialName && reader.NodeType == XmlNodeType.EndElement) && !reader.EOF)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        MotherClassAdapterServices.CounterBaseObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, counter);
                    }
                    else
                    {
                        reader.Read();
                    }
                }
            }
            else
            {
                // A self-closing element has no children, so one Read steps past it and the
                // Counter stays as created.
                reader.Read();
            }
            Value = counter;
        }
        
        public override void WriteXml(XmlWriter writer)
        {
            MotherClassAdapterServices.CounterBaseObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);
        }
    }
}
