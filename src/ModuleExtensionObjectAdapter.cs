/*
 * Reads and writes a ModuleExtensionObject. IsOptionnal, DIOFunctionalMode and HoldupTime are
 * handled here, and every other element goes to the shared device-object reader. On write, the
 * device-object part comes first, and the mode and holdup fields are written only for project
 * versions new enough to carry them.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.DeviceEntities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.IOObjects.Enums;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using System.Xml;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
	[ExcludeFromCodeCoverage]
	internal class ModuleExtensionObjectAdapter : SerializerAdapterBase<ModuleExtensionObject>
	{
		#region Constructors

		public ModuleExtensionObjectAdapter(ITypeSerializerProvider provider, IManagementLevelService projectModelProvider, Version version, bool isMetadata)
			: base(provider, projectModelProvider, version, isMetadata)
		{

		}
		#endregion

		#region Protected Method

		public override void ReadXml(XmlReader reader)
		{
			var value = new ModuleExtensionObject();
			if (!reader.IsEmptyElement)
			{
				string rootNodeName = reader.Name;
				while (!reader.EOF && (reader.Name != rootNodeName || reader.NodeType != XmlNodeType.EndElement))
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						switch (reader.Name)
						{
							case "IsOptionnal":
								value.IsOptionnal = ReadWriteXmlHelper.ReadBoolean(reader, false);
								break;
							case "DIOFunctionalMode":
								// DIOFunctionalMode.BidirectionalMode is the fallback handed to
								// the enum reader.
								value.DIOFunctionalMode = ReadWriteXmlHelper.ReadEnum(reader, DIOFunctionalMode.BidirectionalMode);
								break;
							case "HoldupTime":
								value.HoldupTime = ReadWriteXmlHelper.ReadInteger(reader);
								break;
							default:
								// Unknown names, including inherited device fields, are handed to
								// the shared reader together with the IsQuickLoad flag. That
								// reader must advance the reader for this loop to progress.
								MotherClassAdapterServices.DeviceObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, value, IsQuickLoad);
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
			// A null Value writes nothing at all, not even the device-object part.
			if(Value != null)
			{
				MotherClassAdapterServices.DeviceObjectXmlWriter(writer, SerializerProvider, CurrentVersion, IsMetadata, Value);
				// Now It's time to write the attributes of this class
                ReadWriteXmlHelper.WriteBoolean(writer, "IsOptionnal", Value.IsOptionnal);
				// This is a version gate: if CurrentVersion is below the version mapped to
				// DIGIOMODULEANALOGHOLDUPMODIFICATION, both fields are dropped. Reading such a
				// file then leaves them at the constructor's values.
				if (CurrentVersion >= ManagementLevelService.GetProjectVersion(ManagementLevel.DIGIOMODULEANALOGHOLDUPMODIFICATION))
				{
					ReadWriteXmlHelper.WriteEnum(writer, "DIOFunctionalMode", Value.DIOFunctionalMode);
					ReadWriteXmlHelper.WriteInteger(writer, "HoldupTime", Value.HoldupTime);
				}
			}
			
		}
		#endregion
	}
}
