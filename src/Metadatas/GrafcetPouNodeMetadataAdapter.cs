/*
 * Reads and writes a GrafcetNodePouMetadata as XML child elements, handling IsTransition, Row,
 * Column and Index itself. On read, every other element goes to MotherClassAdapterServices; on
 * write, the inherited POU metadata is written first through the same service. ReadXml builds a
 * fresh object and stores it in Value only after parsing ends, while WriteXml serializes whatever
 * Value holds.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Metadatas;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters.Metadatas
{
	[ExcludeFromCodeCoverage]
	internal class GrafcetPouNodeMetadataAdapter : SerializerAdapterBase<GrafcetNodePouMetadata>
	{
		public GrafcetPouNodeMetadataAdapter(ITypeSerializerProvider                 provider,
		                                       IManagementLevelService projectModelProvider,
		                                       Version                           version,
		                                       bool                              isMetadata)
			:base(provider, projectModelProvider, version, isMetadata)
		{
			
		}

		public override void ReadXml(XmlReader reader)
		{
			var value = new GrafcetNodePouMetadata();
			if (!reader.IsEmptyElement)
			{
				string rootNodeName = reader.Name;
				// Runs until the end tag named like the start element, and on exit the reader
				// rests on that end tag, not past it. Only non-element nodes are advanced here, so
				// each case relies on its helper to move the reader forward.
				while (!reader.EOF && (reader.Name != rootNodeName || reader.NodeType != XmlNodeType.EndElement))
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						switch (reader.Name)
						{
							case "IsTransition":
								value.IsTransition = ReadWriteXmlHelper.ReadBoolean(reader, false);
								break;
							case "Row":
								value.Row = ReadWriteXmlHelper.ReadInteger(reader);
								break;
							case "Column":
								value.Column = ReadWriteXmlHelper.ReadInteger(reader);
								break;
							case "Index":
								value.Index = ReadWriteXmlHelper.ReadInteger(reader);
								break;
							default:
								MotherClassAdapterServices.PouMetadataXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, value);
								break;
						}
					}
					else
					{
						// read the next xml node
						reader.Read();
					}
				}

			}
			else
			{
				// The cursor is on tha last tag of my class (ex: <Value></Value>) we need to go ahead to allow the mother class to finish to read
				reader.Read(); // This read is very important (WHY ???? )
			}
			Value = value;
		}

		public override void WriteXml(XmlWriter writer)
		{
			MotherClassAdapterServices.PouMetadataXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);

			// IsTransition is written only when true, so on read an absent element leaves the
			// property as the constructor set it.
			if (Value.IsTransition)
			{
				ReadWriteXmlHelper.WriteBoolean(writer, "IsTransition", Value.IsTransition);


			}
			ReadWriteXmlHelper.WriteInteger(writer, "Row", Value.Row);
			ReadWriteXmlHelper.WriteInteger(writer, "Column", Value.Column);
			// -1 suppresses Index: for example, Row 2, Column 3, Index -1 yields only the Row and
			// Column elements.
			if (Value.Index != -1)
			{
				ReadWriteXmlHelper.WriteInteger(writer, "Index", Value.Index);
			}

		}
	}
}
