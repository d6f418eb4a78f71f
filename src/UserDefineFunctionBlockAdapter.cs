/*
 * Reads and writes a user-defined function block PLC object as XML. The block is created with the
 * management level that matches the catalog version current when reading starts. Its own pou-name
 * element is handled here, and every other unrecognised child goes to the shared base PLC-object
 * reader. On write, the shared PLC-object fields and the pou name are emitted only when the symbol
 * or comment differs from its default, or when the provider's WriteUsed flag is set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using CommonServiceLocator;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Common.CommonUtility.Cryptography;
using JaldeMex.Automation.SoMachineBasic.Entities;
using JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks.UserDefineFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

// ReSharper disable once CheckNamespace
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
	internal class UserDefineFunctionBlockAdapter : SerializerAdapterBase<UserDefineFunctionBlock>
	{
		/// <summary>
		/// Kept so that ReadXml can pick the management level for the current catalog version.
		/// </summary>
		private readonly IManagementLevelService _managementLevelService;
		public UserDefineFunctionBlockAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
			: base(provider, managementLevelService, version, isMetadata)
		{
			_managementLevelService = managementLevelService;
		}

		public override void ReadXml(XmlReader reader)
		{
			// The management level comes from whatever catalog version is current at read time,
			// not from CurrentVersion of the document being read.
			var userDefineFunctionBlock = new UserDefineFunctionBlock(_managementLevelService.GetManagementLevelFollowingCatalogVersion(_managementLevelService.CurrentCatalogVersion));

			// An empty element yields a block that has only its constructor defaults, after one
			// Read moves past it.
			if (!reader.IsEmptyElement)
			{
				var topName = reader.Name;

				// The loop runs until the end tag named topName, or until EOF if that tag never
				// appears. Nodes that are not elements, such as whitespace or text, are skipped
				// one Read at a time.
				while (!reader.EOF && (reader.Name != topName || reader.NodeType != XmlNodeType.EndElement))
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						switch (reader.Name)
						{
							case "UserFunctionObjects":
								ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, new List<UserFunctionObject>(), typeof(UserFunctionObject));
								break;
							case "Inputs":
								ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, new List<UserDefineFunctionBlockInput>(), typeof(UserDefineFunctionBlockInput));
								break;
							case "Outputs":
								ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, new List<UserDefineFunctionBlockOutput>(), typeof(UserDefineFunctionBlockOutput));
								break;
							case "InputObject":
								ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, new UserFunctionWordObject(), typeof(UserFunctionWordObject));
								break;
							case "OutputObject":
								ReadWriteXmlHelper.ReadObject(reader, SerializerProvider, CurrentVersion, IsMetadata, new UserFunctionWordObject(), typeof(UserFunctionWordObject));
								break;
							case "UserDefineFunctionPouName":
								// ReadString returns the element's text, and that text becomes the
								// name that links this block to its pou.
								userDefineFunctionBlock.UserDefineFunctionPouName = ReadWriteXmlHelper.ReadString(reader);
								break;
							default:
								// Unlisted elements are read as shared PLC-object properties into
								// the same block instance.
								MotherClassAdapterServices.BasePlcObjectXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, userDefineFunctionBlock);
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
				reader.Read();
			}

			Value = userDefineFunctionBlock;
		}

		public override void WriteXml(XmlWriter writer)
		{
			if (Value != null)
			{
				// Writing is skipped entirely when the symbol and comment are both default, unless
				// WriteUsed forces it. In the skipped case the element is written with no
				// children, and on reading it back that gives a default block.
				if (!Value.AreSymbolAndCommentByDefault() || SerializerProvider.WriteUsed)
				{
					// The shared fields are written before the pou name. ReadXml matches them by
					// name, so the order does not matter when reading.
					MotherClassAdapterServices.BasePlcObjectXmlWriter(writer, SerializerProvider, ManagementLevelService, CurrentVersion, IsMetadata, Value, false);
					ReadWriteXmlHelper.WriteString(writer, "UserDefineFunctionPouName", Value.UserDefineFunctionPouName);
				}
			}
		}
	}
}
