/*
 * Reads and writes an IlLadderPou stored under a ProgramOrganizationUnits element. ReadXml passes
 * every child element to the shared program-organization-unit reader, which fills a new object;
 * WriteXml passes Value to the shared IL/ladder writer.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.IlLadder;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class IlLadderPouAdapter : SerializerAdapterBase<IlLadderPou>
    {
        public IlLadderPouAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata):base(provider,managementLevelService,version, isMetadata)
        {
            // The empty-element test and the loop's end test both match this name, so ReadXml
            // expects the reader to start on an element with exactly this name.
            XmlNodeName = "ProgramOrganizationUnits";
        }


        public override void ReadXml(XmlReader reader)
        {
            var readValue = new IlLadderPou();

            // An empty element has no closing tag to stop at, so a single Read moves past it.
            if (reader.NodeType == XmlNodeType.Element && reader.Name == XmlNodeName && reader.IsEmptyElement)
            {
                reader.Read();
                Value = readValue;
                return;
            }

            // Stops only at the closing ProgramOrganizationUnits tag.
            while (!reader.EOF && !(reader.Name == XmlNodeName && reader.NodeType == XmlNodeType.EndElement))
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        default:
                            // Every child element goes to the shared reader, and the loop relies
                            // on that call moving the reader forward.
                            MotherClassAdapterServices.ProgramOrganizationUnitsXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, readValue);
                            break;
                    }
                }
                else
                {
                    reader.Read();
                }
            }

            // The reader is left on the closing tag, and Value is set only after the whole loop
            // has finished.
            Value = readValue;
        }

        public override void WriteXml(XmlWriter writer)
        {
            MotherClassAdapterServices.IlLadderPouXmlWriter(writer, SerializerProvider,CurrentVersion,IsMetadata, Value);
        }
    }
}
