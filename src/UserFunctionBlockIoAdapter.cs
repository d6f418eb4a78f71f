/*
 * Maps a user function block IO entry (an index and a name) to and from XML. ReadXml collects the
 * Index and Name children of the current element into a fresh UserFunctionBlockIo and ignores
 * other elements. WriteXml emits those two children only when Value is set. Because both elements
 * are found by name, their order in the input does not matter.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.UserDefineFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

// ReSharper disable once CheckNamespace
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
	/// <summary>
	/// UserFunctionBlock IO Attribute management
	/// </summary>
	internal class UserFunctionBlockIoAdapter : SerializerAdapterBase<UserFunctionBlockIo>
	{
		public UserFunctionBlockIoAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
			: base(provider, managementLevelService, version, isMetadata)
		{

		}

		public override void ReadXml(XmlReader reader)
		{
			// A new instance is built on every read, so any earlier Value is replaced and never
			// changed in place.
			var userFunctionblockIo = new UserFunctionBlockIo();
			if (!reader.IsEmptyElement)
			{
				// topName marks the element being read. Iteration ends on its end tag, which is
				// not consumed, or at end of input.
				var topName = reader.Name;

				while (!reader.EOF && (reader.Name != topName || reader.NodeType != XmlNodeType.EndElement))
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						switch (reader.Name)
						{
							case "Index":
								// Reads the integer index of the IO entry, passing 0 as the second
								// argument to ReadInteger.
								userFunctionblockIo.Index = ReadWriteXmlHelper.ReadInteger(reader, 0);
								break;
							case "Name":
								userFunctionblockIo.Name = ReadWriteXmlHelper.ReadString(reader);
								break;
							default:
								// Unrecognised elements are skipped by advancing one node at a
								// time, not by skipping the whole subtree at once.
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
				// For a self-closing element, one Read is enough to get past it, and the new entry
				// keeps its defaults.
				reader.Read();
			}

			Value = userFunctionblockIo;
		}

		public override void WriteXml(XmlWriter writer)
		{
			if (Value != null)
			{
				// The names Index and Name here must match the case labels in ReadXml for a round
				// trip to work.
				ReadWriteXmlHelper.WriteInteger(writer, "Index", Value.Index);
				ReadWriteXmlHelper.WriteString(writer, "Name", Value.Name);
			}
		}
	}
}
