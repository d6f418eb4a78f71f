/*
 * Reads and writes an AND fork as XML in two phases. ReadXml creates the fork and registers it
 * with the link manager under its stored Id, but keeps its neighbours only as Guids. BuildLinks
 * later turns those Guids into element references. LinkManager must be set before any call, and
 * ReadXml must run before BuildLinks, which dereferences Value. WriteXml emits the same child
 * names that ReadXml recognises: Id, one To per target, then an optional From.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Grafcet
{
	class GrafcetAndForkAdapter : SerializerAdapterBase<GrafcetAndFork>, IGrafcetElementAdapter
	{
		/// <summary>
		/// Target ids in document order, held as Guids because the targets may not have been read
		/// yet when this fork is parsed.
		/// </summary>
		private readonly List<Guid> _to;
		private Guid? _from;
		public GrafcetPersistenceLinkManager LinkManager { get; set; }


		public GrafcetAndForkAdapter(
			ITypeSerializerProvider provider,
			IManagementLevelService managementLevelService,
			Version version,
			bool isMetadata)
			: base(provider, managementLevelService, version, isMetadata)
		{
			_to = new List<Guid>();
		}

		public override void ReadXml(XmlReader reader)
		{
			if( LinkManager == null )
				throw new InvalidOperationException("LinkManager must be set before loading/saving object");

			var value = new GrafcetAndFork();

			if( !reader.IsEmptyElement )
			{
				var parentName = reader.Name;
				// Walks child nodes until this element's own end tag. Each branch must move the
				// reader forward for the loop to finish. Non-element nodes and unknown element
				// names are skipped one node at a time.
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
							// The fork is registered before its other fields are read, so other
							// adapters resolving this Guid in their BuildLinks get this same
							// instance. A malformed Guid makes Guid.Parse throw a FormatException.
							LinkManager.RegisterElement(Guid.Parse(ReadWriteXmlHelper.ReadString(reader)), value);
							break;
						case "To":
							_to.Add(Guid.Parse(ReadWriteXmlHelper.ReadString(reader)));
							break;
						case "From":
							_from = Guid.Parse(ReadWriteXmlHelper.ReadString(reader));
							break;
						default:
							reader.Read();
							break;
					}
				}
			}
			else
				reader.Read();

			Value = value;
		}

		public override void WriteXml(XmlWriter writer)
		{
			if( Value == null )
				return;

			ReadWriteXmlHelper.WriteString(writer, "Id",  Value.Id.ToString());
			foreach( var to in Value.To )
				ReadWriteXmlHelper.WriteString(writer, "To", to.Id.ToString());

			if( Value.From != null )
				ReadWriteXmlHelper.WriteString(writer, "From", Value.From.Id.ToString());
		}

		public void BuildLinks()
		{
			if( LinkManager == null )
				throw new InvalidOperationException("LinkManager must be set before loading/saving object");
			
			// Unresolved target ids are dropped silently; for example, three To ids with one
			// unknown leave Value.To with two entries. From, by contrast, takes whatever
			// GetElement returns.
			_to.ForEach(f =>
			{
				var element = LinkManager.GetElement(f);
				if (element != null)
					Value.To.Add(element);
			});
			
			if (_from != null)
				Value.From = LinkManager.GetElement(_from.Value);
		}
	}
}
