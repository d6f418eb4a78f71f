/*
 * Reads and writes a NetworkObject, whose only own element is FallbackValue; all other content
 * goes through the shared base PLC object reader and writer.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.Network;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
	[ExcludeFromCodeCoverage]
	internal class NetworkObjectAdapter : SerializerAdapterBase<NetworkObject>
	{
		#region constructor

		public NetworkObjectAdapter(ITypeSerializerProvider provider, IManagementLevelService projectModelProvider, Version version, bool isMetadata)
			: base(provider, projectModelProvider, version, isMetadata)
		{
			
		}
		
		#endregion

		#region protected Methods
		public override void ReadXml(XmlReader reader)
		{
			var value = new NetworkObject();
			if (!reader.IsEmptyElement)
			{
				string rootNodeName = reader.Name;
				while (!reader.EOF && (reader.Name != rootNodeName || reader.NodeType != XmlNodeType.EndElement))
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						switch (reader.Name)
						{
							case "FallbackValue":
								// Parsed with the 16-bit integer reader, while WriteXml emits it
								// with WriteInteger.
								value.FallbackValue = ReadWriteXmlHelper.ReadInteger16(reader);
								break;
							default:
								MotherClassAdapterServices.BasePlcObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, value);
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
			// Value is replaced only after the whole element is consumed, so an exception mid-read
			// leaves the previous Value in place.
			Value = value;
		}

		public override void WriteXml(XmlWriter writer)
		{
			if (Value != null)
			{
				MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value);

                // FallbackValue is omitted when it is zero or when writing metadata. For example,
                // 5 in a project file is written and 0 is not, and a file without the element
                // leaves the constructor's value after reading.
                if (Value.FallbackValue != 0 && !IsMetadata)
                    ReadWriteXmlHelper.WriteInteger(writer, "FallbackValue", Value.FallbackValue);
            }
		}
		#endregion
	}
}
