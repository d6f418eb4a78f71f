/*
 * Serializes a single Grafcet step with its grid position, initial-step flag, nested step program
 * and single From and To neighbours. ReadXml fills a new step from child elements in any order and
 * registers it with LinkManager under its Id. Neighbour Guids are held back until BuildLinks
 * resolves them through the same manager. That call needs ReadXml to have run first so Value is
 * set. WriteXml writes every field, including From and To when they are non-null, under the names
 * ReadXml expects.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.Grafcet;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Grafcet
{
	class GrafcetNodeStepAdapter : SerializerAdapterBase<GrafcetNodeStep>, IGrafcetElementAdapter
	{
		/// <summary>
		/// Neighbour ids stay as Guids during reading because the elements they name may appear
		/// later in the document.
		/// </summary>
		private Guid? _from;
		private Guid? _to;
		public GrafcetPersistenceLinkManager LinkManager { get; set; }


		public GrafcetNodeStepAdapter(
			ITypeSerializerProvider provider,
			IManagementLevelService managementLevelService,
			Version version,
			bool isMetadata)
			: base(provider, managementLevelService, version, isMetadata)
		{
		}

		public override void ReadXml(XmlReader reader)
		{
			if( LinkManager == null )
				throw new InvalidOperationException("LinkManager must be set before loading/saving object");

			// Row and Column are overwritten below when their child elements are present;
			// otherwise the constructor arguments stand.
			var value = new GrafcetNodeStep(0, 0, 0);

			if( !reader.IsEmptyElement )
			{
				var parentName = reader.Name;
				// Consumes child nodes up to this step's end tag. Each case advances the reader,
				// or the loop would not terminate.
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
							// Registration happens as soon as the Id is read, so the object the
							// manager hands to other adapters is this step.
							LinkManager.RegisterElement(Guid.Parse(ReadWriteXmlHelper.ReadString(reader)), value);
							break;
						case "Row":
							value.Row = ReadWriteXmlHelper.ReadInteger(reader);
							break;
						case "Column":
							value.Column = ReadWriteXmlHelper.ReadInteger(reader);
							break;
						case "IsInitialStep":
							value.IsInitialStep = ReadWriteXmlHelper.ReadBoolean(reader);
							break;
						case "StepPou":
							// The nested program is deserialized through the serializer provider
							// with this adapter's version and metadata flag, then cast. The XML
							// name StepPou maps to the StepIlLadderPou property.
							value.StepIlLadderPou = (GrafcetStepPou) ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, null, typeof(GrafcetStepPou));
							break;
						case "From":
							_from = Guid.Parse(ReadWriteXmlHelper.ReadString(reader));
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

			Value = value;
		}

		public override void WriteXml(XmlWriter writer)
		{
			if( Value == null )
				return;

			ReadWriteXmlHelper.WriteString(writer, "Id",  Value.Id.ToString());
			ReadWriteXmlHelper.WriteInteger(writer, "Row",  Value.Row);
			ReadWriteXmlHelper.WriteInteger(writer, "Column",  Value.Column);
			ReadWriteXmlHelper.WriteBoolean(writer, "IsInitialStep",  Value.IsInitialStep);
			// Written through the same provider, version and metadata flag that ReadXml uses, so
			// the nested program round-trips under the StepPou name.
			ReadWriteXmlHelper.WriteObject(writer, SerializerProvider, CurrentVersion, IsMetadata, "StepPou", Value.StepIlLadderPou);
			
			if( Value.From != null )
				ReadWriteXmlHelper.WriteString(writer, "From", Value.From.Id.ToString());

			if( Value.To != null )
				ReadWriteXmlHelper.WriteString(writer, "To", Value.To.Id.ToString());
		}

		public void BuildLinks()
		{
			if( LinkManager == null )
				throw new InvalidOperationException("LinkManager must be set before loading/saving object");
			
			// Each neighbour is looked up only if its element was read, and the lookup result is
			// assigned as returned, even if the Guid was never registered.
			if (_from != null)
				Value.From = LinkManager.GetElement(_from.Value);

			if (_to != null)
				Value.To = LinkManager.GetElement(_to.Value);
		}
	}
}
