/*
 * Converts an FbParameterElementSimpleType<T> to and from XML without any element names of its
 * own. Every child element is handed to the shared reader in MotherClassAdapterServices, and
 * writing goes entirely through the shared writer. ReadXml fills the existing ValueBase instance
 * if there is one, otherwise a new instance, and sets Value to it. The management level service is
 * passed on in both directions, alongside the provider, version and metadata flag.
 */
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.ElementBase
{
    using System;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
    using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
    using System.Xml;

    internal class FbParameterElementSimpleTypeAdapter<T> : SerializerAdapterBase<FbParameterElementSimpleType<T>>
    {
        public FbParameterElementSimpleTypeAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            // When ValueBase is already set, the data read here is merged into that same object.
            FbParameterElementSimpleType<T> newValue = this.ValueBase ?? new FbParameterElementSimpleType<T>();

            if (!reader.IsEmptyElement)
            {
                var currentName = reader.Name;
                // Besides the wrapper's closing tag, reaching the end of the input also ends the
                // loop.
                while (!reader.EOF && ((reader.Name != currentName) || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            default:
                                // The switch has only a default branch, so all child elements go
                                // to the shared reader. It has to move the reader forward, or this
                                // loop would not progress.
                                MotherClassAdapterServices.FbParameterElementBaseXmlReader<T>(
                                reader,
                                this.SerializerProvider,
                                this.ManagementLevelService,
                                this.CurrentVersion,
                                this.IsMetadata,
                                newValue);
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

            this.Value = newValue;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // A null Value writes nothing.
            if (this.Value != null)
            {
                MotherClassAdapterServices.FbParameterElementBaseXmlWriter(
                    writer,
                    this.SerializerProvider,
                    this.ManagementLevelService,
                    this.CurrentVersion,
                    this.IsMetadata,
                    this.Value);
            }
        }
    }
}
