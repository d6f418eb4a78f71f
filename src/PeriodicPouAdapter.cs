using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
	[ExcludeFromCodeCoverage]
	internal class PeriodicPouAdapter : SerializerAdapterBase<PeriodicPou>
	{

		#region constructor
		public PeriodicPouAdapter(ITypeSerializerProvider provider, IManagementLevelService projectModelProvider, Version version, bool isMetadata)
			: base(provider, projectModelProvider, version, isMetadata)
		{
			XmlNodeName = "Subroutine";
		}
		#endregion

		#region protected methods

		public override void ReadXml(XmlReader reader)
		{
			var value = new PeriodicPou();
			if (!reader.IsEmptyElement)
			{
				string rootNodeName = reader.Name;
				while (!reader.EOF && (reader.Name != rootNodeName || reader.NodeType != XmlNodeType.EndElement))
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						switch (reader.Name)
						{
							default:
								// Every child goes to the subroutine reader, including the two
								// elements written below.
								MotherClassAdapterServices.SubroutineXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, value);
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
			if (Value != null)
			{
				MotherClassAdapterServices.SubroutineXmlWriter(writer, SerializerProvider, CurrentVersion, IsMetadata, Value);
				// A periodic unit is always saved with no linked event and as a fast task,
				// whatever the object holds.
				ReadWriteXmlHelper.WriteString(writer, "LinkedEvent", string.Empty);
				ReadWriteXmlHelper.WriteBoolean(writer,"IsFastTask",true);
            }
			
		}
		#endregion protected methods
	}
}
