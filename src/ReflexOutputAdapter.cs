/*
 * Reads and writes a reflex output's settings as XML: an unsigned index, an activation flag, three
 * comparison flags against S0 and S1, and an editable flag. ReadXml scans the child elements of
 * the current element by name until the matching end tag and fills a new ReflexOutput. WriteXml
 * writes the fields in the same order, but writes Editable only for project versions before the
 * one mapped from v3_6_0.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class ReflexOutputAdapter : SerializerAdapterBase<ReflexOutput>
    {
        #region Constructor

        public ReflexOutputAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region Methods

        public override void ReadXml(XmlReader reader)
        {
            // Elements absent from the file keep ReflexOutput's constructor values; this is what
            // happens to Editable when reading files written at v3_6_0 or later.
            ReflexOutput value = new ReflexOutput();

            if (!reader.IsEmptyElement)
            {
                // The loop ends on the end tag of this element and leaves the reader there for the
                // caller.
                string currentName = reader.Name;

                while (!reader.EOF && (reader.Name != currentName || reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Index":
                                value.Index = ReadWriteXmlHelper.ReadUnsignedInteger32(reader);
                                break;

                            case "Activated":
                                value.Activated = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;

                            case "LessThanS0":
                                value.LessThanS0 = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;

                            case "GreaterOrEqualThanS0":
                                value.GreaterOrEqualThanS0 = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;

                            case "GreaterOrEqualThanS1":
                                value.GreaterOrEqualThanS1 = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;

                            case "Editable":
                                value.Editable = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;

                            default:
                                // An unknown element advances the reader a single node, so the
                                // loop continues through that element's content.
                                reader.Read();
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
                // For an empty element the reader moves past it, and the returned object holds
                // only constructor values.
                reader.Read();
            }

            Value = value;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Every field except Editable is written unconditionally, even when it is false or
                // zero.
                ReadWriteXmlHelper.WriteUnsignedInteger32(writer, "Index", Value.Index);
                ReadWriteXmlHelper.WriteBoolean(writer, "Activated", Value.Activated);
                ReadWriteXmlHelper.WriteBoolean(writer, "LessThanS0", Value.LessThanS0);
                ReadWriteXmlHelper.WriteBoolean(writer, "GreaterOrEqualThanS0", Value.GreaterOrEqualThanS0);
                ReadWriteXmlHelper.WriteBoolean(writer, "GreaterOrEqualThanS1", Value.GreaterOrEqualThanS1);

                // For v3_6_0 and later, Editable is dropped from the file, although ReadXml still
                // accepts it when present.
                if (CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.v3_6_0))
                {
                    ReadWriteXmlHelper.WriteBoolean(writer, "Editable", Value.Editable);
                }
            }
        }

        #endregion
    }
}
