/*
 * Serialises one output pin of a user-defined function block as two children, Index and Name.
 * ReadXml scans the current element's children into a new UserDefineFunctionBlockOutput, and
 * WriteXml writes the same two children back whenever Value is set. This mirrors the input-pin
 * adapter, with only the entity type changed.
 */
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

// ReSharper disable once CheckNamespace
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
	internal class UserDefineFunctionBlockOutputAdapter : SerializerAdapterBase<UserDefineFunctionBlockOutput>
	{
		public UserDefineFunctionBlockOutputAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
			: base(provider, managementLevelService, version, isMetadata)
		{
		}

		public override void ReadXml(XmlReader reader)
		{
			// Each property that has no matching child keeps its constructor value.
			var userDefineFunctionBlockOutput = new UserDefineFunctionBlockOutput();

			if (!reader.IsEmptyElement)
			{
				// The loop is bounded by the end tag whose name is held in topName, or by EOF.
				// Only element nodes are dispatched to the switch.
				var topName = reader.Name;

				while (!reader.EOF && (reader.Name != topName || reader.NodeType != XmlNodeType.EndElement))
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						switch (reader.Name)
						{
							case "Index":
								// Stores the output's position. This index is what ties the output
								// to its output object when the owning pou is read.
								userDefineFunctionBlockOutput.Index = ReadWriteXmlHelper.ReadInteger(reader, 0);
								break;
							case "Name":
								userDefineFunctionBlockOutput.Name = ReadWriteXmlHelper.ReadString(reader);
								break;
							default:
								// Other elements are not interpreted. A single Read advances past
								// the start tag, and the loop then walks through the rest of that
								// element.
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
				// An empty element still moves the reader forward, so the caller does not see the
				// same node again.
				reader.Read();
			}

			Value = userDefineFunctionBlockOutput;
		}

		public override void WriteXml(XmlWriter writer)
		{
			if (Value != null)
			{
				// A null Value produces an element with no children.
				ReadWriteXmlHelper.WriteInteger(writer, "Index", Value.Index);
				ReadWriteXmlHelper.WriteString(writer, "Name", Value.Name);
			}
		}
	}
}
