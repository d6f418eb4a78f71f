/*
 * Persists an AND junction as XML: many incoming From links and at most one outgoing To link.
 * ReadXml builds the junction, registers it under its Id and records neighbour Guids. BuildLinks,
 * called afterwards with the same LinkManager, swaps those Guids for the registered element
 * objects. WriteXml writes Id, each From, then To when present, matching the names ReadXml reads
 * back.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Grafcet
{
	class GrafcetAndJunctionAdapter : SerializerAdapterBase<GrafcetAndJunction>, IGrafcetElementAdapter
	{
		/// <summary>
		/// Source ids gathered during ReadXml in document order, resolved into Value.From only when
		/// BuildLinks runs.
		/// </summary>
		private readonly List<Guid> _from;
		private Guid? _to;
		public GrafcetPersistenceLinkManager LinkManager { get; set; }


		public GrafcetAndJunctionAdapter(
			ITypeSerializerProvider provider,
			IManagementLevelService managementLevelService,
			Version version,
			bool isMetadata)
			: base(provider, managementLevelService, version, isMetadata)
		{
			_from = new List<Guid>();
		}

		public override void ReadXml(XmlReader reader)
		{
			if( LinkManager == null )
				throw new InvalidOperationException("LinkManager must be set before loading/saving object");

			var value = new GrafcetAndJunction();

			if( !reader.IsEmptyElement )
			{
				var parentName = reader.Name;
				// Stops at this element's closing tag or at end of input. Every case advances the
				// reader so the scan cannot stall on a node.
				while( !reader.EOF && !(reader.Name == parentName && reader.NodeType == XmlNodeType.EndElement) )
				{
					if( reader.NodeType != XmlNodeType.Element )
					{
						reader.Read();
						continue;
					}

					switch( reader.Name )
					{
						case "Id":
							// Registering the new instance here lets other elements that reference
							// this Guid link to it once all elements are read.
							LinkManager.RegisterElement(Guid.Parse(ReadWriteXmlHelper.ReadString(reader)), value);
							break;
						case "From":
							_from.Add(Guid.Parse(ReadWriteXmlHelper.ReadString(reader)));
							break;
						case "To":
							_to = Guid.Parse(ReadWriteXmlHelper.ReadString(reader));
							break;
						default:
							reader.Read();
							break;
					}
				}
			}
			else
				reader.Read();

			// An empty element still yields a junction, just without an Id registration or any
			// pending links.
			Value = value;
		}

		public override void WriteXml(XmlWriter writer)
		{
			if( Value == null )
				return;

			ReadWriteXmlHelper.WriteString(writer, "Id",  Value.Id.ToString());
			foreach( var to in Value.From )
				ReadWriteXmlHelper.WriteString(writer, "From", to.Id.ToString());

			if( Value.To != null )
				ReadWriteXmlHelper.WriteString(writer, "To", Value.To.Id.ToString());
		}

		public void BuildLinks()
		{
			if( LinkManager == null )
				throw new InvalidOperationException("LinkManager must be set before loading/saving object");
			
			// Any source id the manager cannot resolve is skipped; with two From ids and one
			// unknown, Value.From ends with one entry. The To link is assigned even if lookup
			// yields null.
			_from.ForEach(f =>
			{
				var element = LinkManager.GetElement(f);
				if (element != null)
					Value.From.Add(element);
			});
			
			if (_to != null)
				Value.To = LinkManager.GetElement(_to.Value);
		}
	}
}
