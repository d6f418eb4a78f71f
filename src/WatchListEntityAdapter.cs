/*
 * Reads and writes a WatchListEntity, a named list of watch items, in two XML shapes. One is a
 * plain Addresses list of strings; the other is a full WatchListItemEntities list whose items go
 * through SerializerProvider to their own adapter. ReadXml accepts either shape or both and turns
 * each address into an item. WriteXml picks the shape from CurrentVersion and IsMetadata.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    internal class WatchListEntityAdapter : SerializerAdapterBase<WatchListEntity>
    {
        public WatchListEntityAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
            : base(provider, managementLevelService, version, isMetadata)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            var watchListEntity = new WatchListEntity();
            // Addresses are gathered into this temporary list and converted only after the loop.
            // They are therefore appended after any items read from WatchListItemEntities,
            // whatever order the two elements had in the file.
            var items = new ObservableCollection<string>();

            // try to read xml file
            if (!reader.IsEmptyElement)
            {
                var element = reader.Name;
                while (!reader.EOF && (reader.Name != element || reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Name":
                                watchListEntity.Name = ReadWriteXmlHelper.ReadString(reader);
                                break;
                            case "Addresses":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, items,typeof(string));
                                break;
                            case "WatchListItemEntities":
                                ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, watchListEntity.WatchListItemEntities, typeof(WatchListItemEntity));
                                break;
                            default:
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
                reader.Read();
            }

            foreach (var item in items)
            {
                // Items built from bare addresses carry only Address, and their other fields keep
                // the WatchListItemEntity defaults. For example, a file with one
                // WatchListItemEntities entry and an Addresses list of two strings gives three
                // items, the full one first.
                watchListEntity.WatchListItemEntities.Add(new WatchListItemEntity(){Address=item});
            }

            Value = watchListEntity;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
            ReadWriteXmlHelper.WriteString(writer, "Name", Value.Name);
                // The address-only shape is written only for metadata whose CurrentVersion is
                // below the project version for TargetSupportWatchTable. In that case every other
                // item field is dropped and only each item's Address survives; any other
                // combination writes the full item entities.
                if(CurrentVersion < ManagementLevelService.GetProjectVersion(ManagementLevel.TargetSupportWatchTable) && IsMetadata)
                {
                    var addresses = new ObservableCollection<string>();
                    foreach (var item in Value.WatchListItemEntities)
                    {
                        addresses.Add(item.Address);
                    }
                    ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Addresses", addresses);
                }
                else
                {
                    ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "WatchListItemEntities", Value.WatchListItemEntities);
                }
            }
        }
    }
}
