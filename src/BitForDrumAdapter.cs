/*
 * Serializes a single drum-controller bit: an unsigned index, a collection of Step objects and an
 * Outputs string. Steps are read and written through the provider's collection helpers, so each
 * Step uses its own registered adapter. Outputs is optional in the XML, because the writer omits
 * it when it is empty.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class BitForDrumAdapter : SerializerAdapterBase<BitForDrum>
    {
        #region Constructor

        public BitForDrumAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata) { }

        #endregion

        #region IXmlSerializable Membres

        public override void ReadXml(XmlReader reader)
        {
            BitForDrum bitForDrum = new BitForDrum();
            // Steps is cleared before reading, so the collection afterwards holds only the steps
            // found in the XML. Any entries the constructor adds are dropped.
            bitForDrum.Steps.Clear();
            if (reader.IsEmptyElement == false)
            {
                string name = reader.Name;
                while ((reader.EOF == false) && ((reader.Name != name) || (reader.NodeType != XmlNodeType.EndElement)))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Index":
                                bitForDrum.Index = ReadWriteXmlHelper.ReadUnsignedInteger32(reader, 0);
                                break;
                            case "Steps":
                                // The collection helper fills bitForDrum.Steps in place with
                                // objects of type Step, instead of returning a new collection.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, bitForDrum.Steps, typeof(Step));
                                break;
                            case "Outputs":
                                bitForDrum.Outputs = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            default:
                                // The first pass lands here on the wrapper's start tag, and this
                                // single Read steps inside it.
                                reader.Read();
                                break;
                        }
                    }
                    else
                        reader.Read();
                }
            }
            else
                reader.Read();

            // If Outputs was absent, it keeps the value that a new BitForDrum starts with.
            Value = bitForDrum;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                ReadWriteXmlHelper.WriteUnsignedInteger32(writer, "Index", Value.Index);
                // Steps is always written, even when empty, so the reader's Steps branch can run
                // against it.
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Steps", Value.Steps);
                // Avoid tag <Outputs></Outputs> when string is empty. It's failed when deserializing.
                if (!string.IsNullOrEmpty(Value.Outputs))
                {
                    ReadWriteXmlHelper.WriteString(writer, "Outputs", Value.Outputs);
                }

            }
        }

        #endregion
    }
}
