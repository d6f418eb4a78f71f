/*
 * Reads and writes a single WatchListItemEntity as Address, IsTraced and an optional
 * ValueRepresentation element, leaving the last one out for older metadata targets.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
	internal class WatchListItemEntityAdapter : SerializerAdapterBase<WatchListItemEntity>
	{
		public WatchListItemEntityAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
			: base(provider, managementLevelService, version, isMetadata)
		{
		}

		public override void ReadXml(XmlReader reader)
		{
			var watchListItem = new WatchListItemEntity();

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
							case "Address":
								watchListItem.Address = ReadWriteXmlHelper.ReadString(reader);
								break;
							case "IsTraced":
								// IsTraced falls back to false through the helper's default
								// argument, and an item with no IsTraced element keeps whatever
								// the new entity starts with.
								watchListItem.IsTraced = ReadWriteXmlHelper.ReadBoolean(reader,false);
						        break;
							case "ValueRepresentation":
							    // ValueRepresentationKnown is set only when the element is
							    // present, which lets callers tell a stored representation from
							    // one that was never written.
							    watchListItem.ValueRepresentationKnown = true;
                                watchListItem.ValueRepresentation = ReadWriteXmlHelper.ReadEnum<ValueRepresentationTypeEnum>(reader, ValueRepresentationTypeEnum.Default);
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

			Value = watchListItem;
		}

		public override void WriteXml(XmlWriter writer)
		{
			if (Value != null)
			{
                ReadWriteXmlHelper.WriteString(writer, "Address", Value.Address);
			    ReadWriteXmlHelper.WriteBoolean(writer, "IsTraced", Value.IsTraced);
                // The comparison is strict: with IsMetadata true and CurrentVersion equal to the
                // TargetResourceModificationV2 project version, ValueRepresentation is omitted, so
                // ReadXml does not set ValueRepresentationKnown for that item.
                if(CurrentVersion > ManagementLevelService.GetProjectVersion(ManagementLevel.TargetResourceModificationV2) || !IsMetadata)
                {
                    ReadWriteXmlHelper.WriteEnum(writer, "ValueRepresentation", Value.ValueRepresentation);
                }
			}
		}
	}
}
