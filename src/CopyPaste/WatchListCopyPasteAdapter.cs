/*
 * Reads and writes the XML form of a watch-list copy/paste payload. ReadXml builds a new
 * WatchListCopyPaste from the children of the current element and stores it in Value. WriteXml
 * emits the shared copy/paste fields and then a WatchListEntities collection.
 * MotherClassAdapterServices handles the fields common to every program copy/paste payload in both
 * directions, so this adapter handles only the entity list.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.CopyPaste;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

// ReSharper disable once CheckNamespace
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.CopyPaste
{
	/// <summary>
	/// Watch List Copy/Paste Adapter
	/// </summary>  
	internal class WatchListCopyPasteAdapter : SerializerAdapterBase<WatchListCopyPaste>
	{
		public WatchListCopyPasteAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
			: base(provider, managementLevelService, version, isMetadata)
		{
		}

		public override void ReadXml(XmlReader reader)
		{
			var watchListCopyPaste = new WatchListCopyPaste();
			// A self-closing element has no children, so one Read steps past it and Value gets an
			// empty payload.
			if (!reader.IsEmptyElement)
			{
				var topName = reader.Name;

				// topName holds the wrapper element's name. The loop ends at its matching end tag,
				// which is left unconsumed, or at end of input. Every branch must move the reader
				// forward, or the loop would repeat on the same node.
				while (!reader.EOF && (reader.Name != topName || reader.NodeType != XmlNodeType.EndElement))
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						switch (reader.Name)
						{
							case "WatchListEntities":
								ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, watchListCopyPaste.WatchListEntities, typeof(WatchListEntity));
								break;
							default:
								// Any element not named above is passed on as a shared copy/paste
								// field.
								MotherClassAdapterServices.ProgramCopyPasteXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, watchListCopyPaste);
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

			Value = watchListCopyPaste;
		}

		public override void WriteXml(XmlWriter writer)
		{
			if (Value != null)
			{
				// Shared fields are written first, then the entity list. The reader's switch
				// accepts the two in either order.
				MotherClassAdapterServices.ProgramCopyPasteXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);
				ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "WatchListEntities", Value.WatchListEntities);
			}
		}
	}
}
