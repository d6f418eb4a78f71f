/*
 * Reads and writes a generic enum-typed function block parameter element as XML, handing every
 * child element to the shared base-element reader and writer in MotherClassAdapterServices.
 * Reading fills the instance in ValueBase when one is supplied, otherwise a new one, and publishes
 * it through Value.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.ElementBase
{
    internal class FbParameterElementEnumTypeAdapter<T> : SerializerAdapterBase<FbParameterElementEnumType<T>>
    {
        public FbParameterElementEnumTypeAdapter(ITypeSerializerProvider provider,IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            // Reusing ValueBase lets a caller supply the instance to populate instead of a fresh
            // one.
            var fbParameterElement = this.ValueBase ?? new FbParameterElementEnumType<T>();

            if (!reader.IsEmptyElement)
            {
                var endTagName = reader.Name;

                // Loops until the end tag named like the opening element; that end tag is left in
                // place for the caller to consume.
                while (!(reader.EOF) &&
                    !((reader.Name.Equals(endTagName)) && (reader.NodeType == XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            // No child name is mapped here, so every element, the opening one
                            // included, goes to the base reader, which must advance the reader or
                            // this loop would see the same node forever.
                            default:
                                MotherClassAdapterServices.FbParameterElementBaseXmlReader<T>(reader, this.SerializerProvider, this.ManagementLevelService, this.CurrentVersion, this.IsMetadata, fbParameterElement);
                                break;
                        }
                    }
                    else
                    {
                        reader.Read();
                    }
                }
            }
            else //Empty tag
            {
                reader.Read();
            }

            this.Value = fbParameterElement;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // With no Value, nothing at all is written.
            if (this.Value != null)
                MotherClassAdapterServices.FbParameterElementBaseXmlWriter(writer, this.SerializerProvider, this.ManagementLevelService, this.CurrentVersion, this.IsMetadata, this.Value);
        }
    }
}
