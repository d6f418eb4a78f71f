/*
 * Converts a display application object (KP_Application) to XML child elements and back. ReadXml
 * walks the children of the current element and sends each known element name to a
 * ReadWriteXmlHelper reader. Nested zones, the screen file and the alarm, page and action
 * collections go to the serializer provider, together with the current version and the metadata
 * flag. Unrecognised nodes are stepped over. WriteXml emits the same elements in a fixed order,
 * but filters the page collection first, and the finished object is passed back through the Value
 * property of SerializerAdapterBase.
 */
using System.Collections.ObjectModel;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.NavigationStuffActionFile.Enum;
using JaldeMex.Automation.SoMachineBasic.Entities.Display.ScreenDefinitionFile;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class DisplayConfigurationAdapter : SerializerAdapterBase<KP_Application>
    {
        #region Constructor

        public DisplayConfigurationAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata) : base(provider, managementLevelService, version, isMetadata)
        {
            
        }

        #endregion
        #region SerializerAdapterBase overriden members
        public override void ReadXml(XmlReader reader)
        {
            // A new object is built on every call, so any field whose element is missing keeps the
            // value KP_Application sets on construction.
            var displayConfig = new KP_Application();
            // A self-closing element has no children and no end tag, so the loop below would never
            // reach a matching EndElement. The else branch handles that case.
            if (reader.IsEmptyElement == false)
            {
                // The outer element's name is captured so the loop stops at its own closing tag
                // and not at a child's closing tag.
                string elementName = reader.Name;
                // The loop relies on each helper call leaving the reader past the element it read.
                // On exit the reader sits on the closing tag, not after it.
                while (!(reader.Name == elementName && reader.NodeType == XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Children are matched by name, so their order does not matter on reading.
                        // WriteXml uses a different order from the one in this switch.
                        switch (reader.Name)
                        {
                            #region DisplayConfigurationAdapter Properties

                            
                            case "Version":
                                // The second argument to each scalar reader is the default handed
                                // to the helper, here 0.
                                displayConfig.Version = ReadWriteXmlHelper.ReadUnsignedInteger(reader, 0);
                                break; 
                            case "Language":
                                displayConfig.Language = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "MonitoringZone":
                                // Nested objects are delegated through the serializer provider.
                                // The current field value and the expected type KP_Zone are passed
                                // in, and the result is cast with as, so a result of another type
                                // leaves the field null.
                                displayConfig.MonitoringZone = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata,
                                                                                       displayConfig.MonitoringZone, typeof(KP_Zone)) as KP_Zone;
                                break; 
                            case "AlarmZone":
                                displayConfig.AlarmZone = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata,
                                                                                       displayConfig.AlarmZone, typeof(KP_Zone)) as KP_Zone;
                                break;
                            case "AlarmHistoryZone":
                                displayConfig.AlarmHistoryZone = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata,
                                                                                       displayConfig.AlarmHistoryZone, typeof(KP_Zone)) as KP_Zone;
                                break;
                            
                            case "ScreenDefinitionFile":
                                displayConfig.ScreenDefinitionFile = ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata,
                                                                                       displayConfig.ScreenDefinitionFile, typeof(ScreenFile)) as ScreenFile;
                                break;

                            case "DateFormat":
                                // DDMMMYYYY here, and H24 below, are the defaults handed to the
                                // enum reader for these elements.
                                displayConfig.DateFormat = ReadWriteXmlHelper.ReadEnum(reader,DateFormat.DDMMMYYYY);
                                break;
                            
                            case "TimeFormat":
                                displayConfig.TimeFormat = ReadWriteXmlHelper.ReadEnum(reader, TimeFormat.H24);
                                break;
                            
                            case "AlarmBits":
                                // Collections are filled in place: the helper receives the
                                // existing AlarmBits collection instead of returning a new one, so
                                // nothing is assigned here.
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata,
                                                                                    displayConfig.AlarmBits, typeof (KP_Alarm));
                                break;
                            case "Pages":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata,
                                                                                    displayConfig.Pages, typeof (KP_Page));
                                break;
                            case "Actions":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata,
                                                                                    displayConfig.Actions, typeof (KP_Action));
                                break;
                            case "Password":
                                displayConfig.Password = ReadWriteXmlHelper.ReadUnsignedShort(reader, 0);
                                break;
                            case "IsSetupAppProtected":
                                displayConfig.IsSetupAppProtected = ReadWriteXmlHelper.ReadBoolean(reader, false);
                                break;
                            case "F1Key":
                                displayConfig.F1Key = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "F2Key":
                                displayConfig.F2Key = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "HomePageIndex":
                                // The value is read as an unsigned short and narrowed to byte by
                                // the cast. MultilingualSupport below is handled the same way, and
                                // both are written back through WriteUnsignedShort.
                                displayConfig.HomePageIndex =(byte)ReadWriteXmlHelper.ReadUnsignedShort(reader, 0);
                                break;
                            case "MultilingualSupport":
                                displayConfig.MultilingualSupport = (byte)ReadWriteXmlHelper.ReadUnsignedShort(reader, 0);
                                break;

                            #endregion
                            default:
                                // An unknown element only advances the reader by one node, so the
                                // reader moves into that element's children, and the loop then
                                // scans them like any other node.
                                reader.Read();
                                break;
                        }
                    }
                    else
                    {
                        // Text, whitespace, comments and the closing tags of children are stepped
                        // over one node at a time.
                        reader.Read();
                    }
                }
            }
            else
            {
                // Moves past the self-closing element. The result is the unchanged new
                // KP_Application.
                reader.Read();
            }
            Value = displayConfig;
        }

        public override void WriteXml(XmlWriter writer)
        {
            // A null Value writes no elements at all.
            if (Value != null)
            {
                #region Anything else to write in display configuration

                // Scalars and nested objects are written every time, with no element skipped for
                // holding a default value.
                ReadWriteXmlHelper.WriteUnsignedInteger(writer, "Version", Value.Version);
                ReadWriteXmlHelper.WriteString(writer, "Language", Value.Language);
                ReadWriteXmlHelper.WriteUnsignedShort(writer, "Password", Value.Password);
                ReadWriteXmlHelper.WriteBoolean(writer, "IsSetupAppProtected", Value.IsSetupAppProtected);
                ReadWriteXmlHelper.WriteString(writer, "F1Key", Value.F1Key);
                ReadWriteXmlHelper.WriteString(writer, "F2Key", Value.F2Key);

                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "MonitoringZone", Value.MonitoringZone);
                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "AlarmZone", Value.AlarmZone);
                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "AlarmHistoryZone", Value.AlarmHistoryZone);
                ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "ScreenDefinitionFile", Value.ScreenDefinitionFile);
                ReadWriteXmlHelper.WriteEnum(writer, "DateFormat", Value.DateFormat);
                ReadWriteXmlHelper.WriteEnum(writer, "TimeFormat", Value.TimeFormat);
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "AlarmBits", Value.AlarmBits);
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Actions", Value.Actions);
 
                ReadWriteXmlHelper.WriteUnsignedShort(writer, "HomePageIndex", Value.HomePageIndex);
                ReadWriteXmlHelper.WriteUnsignedShort(writer, "MultilingualSupport", Value.MultilingualSupport);

                // Pages are copied into a temporary collection, so saving never changes
                // Value.Pages itself.
                ObservableCollection<KP_Page> pages = new ObservableCollection<KP_Page>();
                foreach (KP_Page kpPage in Value.Pages)
                {
                    // Names that begin with D# are left out, except the two exact names D#AlmV and
                    // D#HomeP. For example, Main and D#HomeP are written, while D#Temp is not.
                    if (!kpPage.Name.StartsWith("D#") || kpPage.Name == "D#AlmV" || kpPage.Name == "D#HomeP")
                    {
                        pages.Add(kpPage);
                    }
                }
                // Pages is written last, after HomePageIndex and MultilingualSupport, under the
                // same element name that ReadXml matches.
                ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Pages", pages);


                #endregion

            }
        }
        #endregion
    }

}
