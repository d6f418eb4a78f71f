/*
 * Reads and writes a MemoryBit entirely through the shared base PLC object routines, with the same
 * structure as the Grafcet step adapter. An empty switch sends each child element to
 * BasePlcObjectXmlReader, and WriteXml calls BasePlcObjectXmlWriter with the management level
 * service and a false flag when Value is not null.
 */
using System;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.SimpleObjects;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class MemoryBitAdapter : SerializerAdapterBase<MemoryBit>
    {
        public MemoryBitAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService,
            Version version,
            bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            // A new MemoryBit is created on every read; unlike the controller adapters, there is
            // no quick-load reuse here.
            var val = new MemoryBit();
            if (!reader.IsEmptyElement)
            {
                string wrapperElement = reader.Name;
                while (!reader.EOF && !(reader.Name == wrapperElement && reader.NodeType == System.Xml.XmlNodeType.EndElement))
                {
                    if (reader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            default:
                                MotherClassAdapterServices.BasePlcObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, val);
                                break;
                        }
                    }
                    else
                    {
                        // Text, whitespace and end tags between children are skipped so that the
                        // next element reaches the shared reader.
                        reader.Read();
                    }
                }
            }
            else
            {
                reader.Read();
            }
            Value = val;
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            if (Value != null)
            {
                MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value, false);
            }
        }
    }
}
