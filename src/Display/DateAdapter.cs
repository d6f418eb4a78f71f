/*
 * Maps a DateSystem to and from XML as two enum child elements, DateFormat and TimeFormat. ReadXml
 * picks them out by name and skips everything else. WriteXml writes both whenever a value is set.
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
    /// Serializer adapter for DateSystem class.
    /// </summary>
    internal class DateAdapter : SerializerAdapterBase<DateSystem>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the DateAdapter class.
        /// </summary>
        /// <param name="provider">Serializer provider.</param>
        /// <param name="managementLevelService">ManagementLevelService.</param>
        /// <param name="version">Version to be managed.</param>
        /// <param name="isMetadata">Flag to indicate if the serializer applies to metadata or not.</param>
        public DateAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        #endregion

        #region ReadXml

        /// <summary>
        /// Reading of DateSystem XML node.
        /// </summary>
        /// <param name="reader">Xml Reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            var value = new DateSystem();

            if (!reader.IsEmptyElement)
            {
                var nodeName = reader.Name;
                // The loop ends at the end tag whose name was captured above; each branch must
                // move the reader on.
                while (!(reader.Name == nodeName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "DateFormat":
                                // EddMMMyy is passed to ReadEnum along with the reader; an absent
                                // DateFormat element leaves the DateSystem constructor's value
                                // instead.
                                value.DateFormat = ReadWriteXmlHelper.ReadEnum(reader, DateFormat.EddMMMyy);
                                break;
                            case "TimeFormat":
                                // TimeFormat is read independently of DateFormat, so either may
                                // appear first or be absent.
                                value.TimeFormat = ReadWriteXmlHelper.ReadEnum(reader, TimeFormat.ELocal);
                                break;
                            default:                                
                                // Unknown nodes are skipped singly, so their children are checked
                                // against these same names.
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
                // A self-closing element gives a DateSystem with constructor values only.
                reader.Read();
            }

            // Value is set only after the whole element has been consumed.
            Value = value;           
        }
        #endregion

        #region WriteXml

        /// <summary>
        /// Writing of DateSystem XML node.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // Both enums are written unconditionally, so the round trip does not depend on
                // constructor defaults.
                ReadWriteXmlHelper.WriteEnum(writer, "DateFormat", Value.DateFormat);
                ReadWriteXmlHelper.WriteEnum(writer, "TimeFormat", Value.TimeFormat);
            }
        }
        #endregion
    }
}
