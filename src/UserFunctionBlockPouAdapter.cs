/*
 * Reads and writes a user function block pou in either of two forms. In the plain form, inputs,
 * outputs, local function blocks and the shared user-function fields are written as XML children.
 * In the protected form, all of that is serialised to XML, compressed, encrypted and stored as
 * Base64 in one Crypted element. On read, a Crypted element is decoded back to XML and parsed
 * recursively into the same object. After parsing, each input and output is linked by position to
 * its input or output object. The pou is then locked or unlocked to match its IsProtected flag.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml;
using CommonServiceLocator;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Common.CommonUtility.Cryptography;
using JaldeMex.Automation.SoMachineBasic.Entities;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunctionBlock;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

// ReSharper disable once CheckNamespace
namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
	/// <summary>
	/// UserFunctionBlock Adapter
	/// </summary>  
	internal class UserFunctionBlockPouAdapter : SerializerAdapterBase<UserFunctionBlockPou>
	{
		/// <summary>
		/// CheckCharacters is turned off so that the decrypted payload parses even if it contains
		/// characters that XML does not allow.
		/// </summary>
		private static readonly XmlReaderSettings XmlSettings = new XmlReaderSettings { CheckCharacters = false };
		private readonly IManagementLevelService _managementLevelService;

		public UserFunctionBlockPouAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, Version version, bool isMetadata)
			: base(provider, managementLevelService, version, isMetadata)
		{
			_managementLevelService = managementLevelService;
		}

		public override void ReadXml(XmlReader reader)
		{
			// The pou is created with the management level for the catalog version that is current
			// at read time.
			var userFunctionBlockPou = new UserFunctionBlockPou(_managementLevelService.GetManagementLevelFollowingCatalogVersion(_managementLevelService.CurrentCatalogVersion));
			ReadUserFunctionPou(reader, userFunctionBlockPou);
			// Lock and Unlock run only after all content, including any decrypted payload, has
			// been read. This way the lock state follows the final IsProtected value.
			if (userFunctionBlockPou.IsProtected)
			{
				userFunctionBlockPou.Lock();
			}
			else
			{
				userFunctionBlockPou.Unlock();
			}
			Value = userFunctionBlockPou;
		}

		/// <summary>
		/// Parses children into the supplied pou instead of a new one. The recursive call for
		/// Crypted therefore adds its fields to the same object that the outer document started
		/// filling.
		/// </summary>
		private void ReadUserFunctionPou(XmlReader reader, UserFunctionBlockPou userFunctionBlockPou)
		{
			if (!reader.IsEmptyElement)
			{
				var topName = reader.Name;

				while (!reader.EOF && (reader.Name != topName || reader.NodeType != XmlNodeType.EndElement))
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						switch (reader.Name)
						{
							case "Inputs":
								ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, userFunctionBlockPou.Inputs, typeof(UserDefineFunctionBlockInput));
								break;
							case "Outputs":
								ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, userFunctionBlockPou.Outputs, typeof(UserDefineFunctionBlockOutput));
								break;
							case "Crypted":
								userFunctionBlockPou.Crypted = ReadWriteXmlHelper.ReadString(reader);
								// A missing Crypted text is treated as an empty Base64 string. The
								// bytes are decrypted and decompressed into a UTF XML document,
								// and that document is read with its own reader.
								var compressedUdf = Convert.FromBase64String(userFunctionBlockPou.Crypted ?? String.Empty);
								var uncompressedUdfInformation = EncryptionHelper.DecryptAndDecompress(compressedUdf);
								using (var stream = new MemoryStream(uncompressedUdfInformation))
								using (var cryptedReader = XmlReader.Create(stream, XmlSettings))
								{
									// The nested reader starts before its first node and stops at
									// its own EOF. The outer reader keeps its place and continues
									// after the Crypted element.
									ReadUserFunctionPou(cryptedReader, userFunctionBlockPou);
								}
								break;
							case "LocalFunctionBlocks":
								// The LocalFunctionBlocks element fills TemplateFunctionBlocks, so
								// the XML name and the property name differ.
								ReadWriteXmlHelper.ReadObjectCollection(reader, SerializerProvider, CurrentVersion, IsMetadata, userFunctionBlockPou.TemplateFunctionBlocks, typeof(TemplateFunctionBlock));
								break;
							default:
								// Elements not matched above are treated as shared user-function
								// pou fields.
								MotherClassAdapterServices.UserFunctionPouXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, userFunctionBlockPou);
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

			// This linking runs at the end of every call, including the nested call for a Crypted
			// payload. So it happens again once the outer document is finished.
			var indexInput = 0;
			foreach (var input in userFunctionBlockPou.Inputs)
			{
				// The input at position i gets the input object the helper returns for index i.
				// For example, with three inputs, the indices 0, 1 and 2 are looked up in
				// InputObjects.
				input.UserFunctionObject = (UserFunctionObject)InputOutputObjectHelper.GetInputObjectFromIndex(userFunctionBlockPou.InputObjects, indexInput);
				indexInput++;
			}

			var indexOutput = 0;
			foreach (var output in userFunctionBlockPou.Outputs)
			{
				output.UserFunctionObject = (UserFunctionObject)InputOutputObjectHelper.GetOutputObjectFromIndex(userFunctionBlockPou.OutputObjects, indexOutput);
				indexOutput++;
			}

			Value = userFunctionBlockPou;
		}

		/// <summary>
		/// Does the reverse of the Crypted read path: serialise to XML bytes, compress and encrypt
		/// them, then encode as Base64 for a text element.
		/// </summary>
		private static string CompressAndEncryptUdfInformation(UserFunctionBlockPou userFunctionPou)
		{
			var uncompressedUdfInformation = UdfToBytes(userFunctionPou);
			var compressedUdfInformation = EncryptionHelper.CompressAndEcrypt(uncompressedUdfInformation);
			return Convert.ToBase64String(compressedUdfInformation);
		}
		private static byte[] UdfToBytes(UserFunctionBlockPou userFunctionPou)
		{
			return UdfToMemoryStream(userFunctionPou).ToArray();
		}

		[SuppressMessage("Microsoft.Usage", "CA2202",
		Justification = "StreamWriter don't Dispose the Stream")]
		private static MemoryStream UdfToMemoryStream(UserFunctionBlockPou userFunctionPou)
		{
			// The payload is always written with the highest project version available, not with
			// this adapter's CurrentVersion.
			var maxVersion = ServiceLocator.Current.GetInstance<IManagementLevelService>().GetMaxProjectVersionAvailable();
			var typeSerializerProvider = ServiceLocator.Current.GetInstance<ITypeSerializerProvider>();
			if (typeSerializerProvider != null)
			{
				var adapter = typeSerializerProvider.GetSerializerAdapter(typeof(UserFunctionBlockPou), maxVersion, false);
				adapter.Value = userFunctionPou;

				// The writers are disposed in reverse order when the method returns. The XmlWriter
				// flushes into the StreamWriter, which flushes into memoryStream, before the
				// stream itself is closed. ToArray on the closed MemoryStream still returns the
				// flushed bytes.
				using (var memoryStream = new MemoryStream())
				using (var memoryStreamWriter = new StreamWriter(memoryStream))
				using (var writer = XmlWriter.Create(memoryStreamWriter))
				{
					ReadWriteXmlHelper.WriteCryptedUserFunctionPou(writer, typeSerializerProvider, maxVersion, typeof(UserFunctionBlockPou).Name, userFunctionPou);
					return memoryStream;
				}
			}
			// If no serializer provider is registered, null is returned and UdfToBytes calls
			// ToArray on it.
			return null;
		}
		
		public override void WriteXml(XmlWriter writer)
		{
			if (Value != null)
			{
				// A protected pou writes only the Crypted element, so its inputs, outputs and
				// other fields are not visible as plain XML.
				if (Value.IsProtected)
				{
					ReadWriteXmlHelper.WriteString(writer, "Crypted", CompressAndEncryptUdfInformation(Value));
				}
				else
				{
					WritePlainXml(writer);
				}
			}
		}

		/// <summary>
		/// Writes the block's content in clear, password included: the unprotected file form and
		/// the payload of the Crypted element.
		/// </summary>
		internal void WritePlainXml(XmlWriter writer)
		{
			MotherClassAdapterServices.UserFunctionPouXmlWriter(writer, SerializerProvider, CurrentVersion, IsMetadata, Value);
			ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Inputs", Value.Inputs);
			ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "Outputs", Value.Outputs);

			// Function block
			if (CurrentVersion >= ManagementLevelService.GetProjectVersion(ManagementLevel.FunctionBlock))
			{
				ReadWriteXmlHelper.WriteObjectCollection(writer, SerializerProvider, CurrentVersion, IsMetadata, "LocalFunctionBlocks", Value.TemplateFunctionBlocks);
			}
		}
	}
}
