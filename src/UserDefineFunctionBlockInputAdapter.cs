/*
 * Serialises one input pin of a user-defined function block as two child elements, Index and Name.
 * ReadXml fills a new UserDefineFunctionBlockInput from whichever of these children it finds and
 * ignores any other element. WriteXml emits the two children in that order and writes nothing when
 * Value is null.
 */
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

// ReSharper disable once CheckNamespace
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
	internal class UserDefineFunctionBlockInputAdapter: SerializerAdapterBase<UserDefineFunctionBlockInput>
	{
		public UserDefineFunctionBlockInputAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
			: base(provider, managementLevelService, version, isMetadata)
		{
		}

		public override void ReadXml(XmlReader reader)
		{
			// If a child is missing, the matching property keeps the value the constructor gave
			// it.
			var userDefineFunctionBlockInput = new UserDefineFunctionBlockInput();

			if (!reader.IsEmptyElement)
			{
				// Reading stops at this element's own end tag or at EOF. The reader is left on
				// that end tag.
				var topName = reader.Name;

				while (!reader.EOF && (reader.Name != topName || reader.NodeType != XmlNodeType.EndElement))
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						switch (reader.Name)
						{
							case "Index":
								// Reads the pin's position. The second argument, 0, is passed to
								// ReadInteger along with the reader.
								userDefineFunctionBlockInput.Index = ReadWriteXmlHelper.ReadInteger(reader, 0);
								break;
							case "Name":
								userDefineFunctionBlockInput.Name = ReadWriteXmlHelper.ReadString(reader);
								break;
							default:
								// An unknown child gets one Read. That steps onto its content, and
								// the loop then skips that content node by node.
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
				// A self-closing element gives an input that keeps its default index and name.
				reader.Read();
			}

			Value = userDefineFunctionBlockInput;
		}

		public override void WriteXml(XmlWriter writer)
		{
			if (Value != null)
			{
				// Index is written before Name, but the reader accepts them in any order.
				ReadWriteXmlHelper.WriteInteger(writer, "Index", Value.Index);
				ReadWriteXmlHelper.WriteString(writer, "Name", Value.Name);
			}
		}
	}
}
