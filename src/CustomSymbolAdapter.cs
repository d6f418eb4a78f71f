/*
 * Reads and writes a CustomSymbol by handing all of its data to MotherClassAdapterServices, the
 * shared reader and writer for PLC object base data. ReadXml keeps the child walk used by the
 * other adapters but routes every child element to BasePlcObjectXmlReader, which fills the fresh
 * object in place.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class CustomSymbolAdapter : SerializerAdapterBase<CustomSymbol>
    {
        public CustomSymbolAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var obj = new CustomSymbol();
            if (!reader.IsEmptyElement)
            {
                string baseElementName = reader.Name;
                while (!reader.EOF)
                {
                    if (reader.Name == baseElementName && reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            default:
                                // Every child element goes to the shared reader with obj, whatever
                                // its name; that call has to move the reader on, because continue
                                // below skips the loop's own Read.
                                MotherClassAdapterServices.BasePlcObjectXmlReader(reader, this.SerializerProvider, this.CurrentVersion, this.IsMetadata, obj);
                                break;
                        }
                        continue;
                    }
                    reader.Read();
                }
            }
            else
            {
                reader.Read();
            }
            this.Value = obj;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // With no Value, no children are written.
            if (this.Value == null)
            {
                return;
            }
            MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, this.SerializerProvider, this.ManagementLevelService, this.CurrentVersion, this.IsMetadata, this.Value, true);
        }
    }
}
