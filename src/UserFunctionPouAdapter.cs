/*
 * Serialises a UserFunctionPou in one of two forms. An unprotected function is written in plain
 * form; a protected one is written as a single Crypted element whose text is the function's plain
 * XML, compressed, encrypted and Base64-encoded. Reading reverses this: the Crypted text is
 * decoded, decrypted and decompressed, and this same reader parses the resulting XML recursively
 * into the same object. After that, the protection state decides whether the object is locked or
 * unlocked. Plain child elements go to MotherClassAdapterServices on both the direct path and the
 * decrypted path.
 */
using System;
using System.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;
using JaldeMex.Automation.SoMachineBasic.Common.CommonUtility.Cryptography;
using JaldeMex.Automation.SoMachineBasic.Entities.Program.Pou.UserFunction;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters
{
    #region Class UserFunctionPouAdapter

    /// <summary>
    /// Creation de l'adaptateur
    /// </summary>
    class UserFunctionPouAdapter : SerializerAdapterBase<UserFunctionPou>
    {
        /// <summary>
        /// Target of the current read. ReadUserFunctionPou and its recursive call both write into
        /// this field, which is why the decrypted payload and the outer elements fill one object.
        /// </summary>
        private UserFunctionPou _userFunctionPou;
        /// <summary>
        /// CheckCharacters is off, so parsing the decrypted XML does not fail on characters outside
        /// the XML character range.
        /// </summary>
        private static readonly XmlReaderSettings XmlSettings = new XmlReaderSettings { CheckCharacters = false };

        #region ctor;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="managementLevelService"></param>
        /// <param name="version"></param>
        /// <param name="isMetadata"></param>
        public UserFunctionPouAdapter(ITypeSerializerProvider provider, IManagementLevelService managementLevelService, System.Version version, bool isMetadata)
           : base(provider, managementLevelService, version, isMetadata)
        {
            _userFunctionPou = new UserFunctionPou();
        } // UserFunctionPouAdapter(...);
        #endregion ctor;

        /// <summary>
        /// Effectue la lecture de l'element en cours
        /// </summary>
        /// <param name="reader"></param>
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            // Each read starts from a new instance, so no state carries over from an earlier read
            // through this adapter.
            _userFunctionPou = new UserFunctionPou();
            ReadUserFunctionPou(reader);

            // Lock state is applied only after every field, including those inside the Crypted
            // payload, has been read, so IsProtected reflects the final data.
            if (_userFunctionPou.IsProtected)
            {
                _userFunctionPou.Lock();
            }
            else
            {
                _userFunctionPou.Unlock();
            }
             
            Value = _userFunctionPou;
        } // ReadXml(...);

        private void ReadUserFunctionPou(XmlReader reader)
        {
            if (!reader.IsEmptyElement)
            {
                string name = reader.Name;
                while (!reader.EOF && (reader.Name != name || reader.NodeType != XmlNodeType.EndElement))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        string readerName = reader.Name;
                        switch (readerName)
                        {
                            case "Crypted":
                                _userFunctionPou.Crypted = ReadWriteXmlHelper.ReadString(reader);

                                // A null Crypted value is treated as empty text, which gives an
                                // empty byte array to the decryption step.
                                byte[] bytesCompressed = Convert.FromBase64String(_userFunctionPou.Crypted ?? string.Empty);
                                byte[] bytesDecompressed = EncryptionHelper.DecryptAndDecompress(bytesCompressed);

                                using (var memoryStreamDecompressed = new System.IO.MemoryStream(bytesDecompressed))
                                {
                                    // Reading from the decrypted stream reuses this method, so the
                                    // payload's elements pass through the same switch and the same
                                    // default branch as plain elements.
                                    using (var readerDecompressed = System.Xml.XmlReader.Create(memoryStreamDecompressed,XmlSettings))
                                    {    
                                        ReadUserFunctionPou(readerDecompressed);
                                    }
                                }                                 
                                break;
                            default:
                                // Elements other than Crypted go to the shared reader, which must
                                // advance past the element for this loop to progress.
                                MotherClassAdapterServices.UserFunctionPouXmlReader(reader, SerializerProvider, CurrentVersion, IsMetadata, _userFunctionPou);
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
        }

       /// <summary>
       /// Create the crypted string from the user function informations
       /// </summary>
       /// <param name="userFunctionPou">user function</param>
       /// <returns>the crypted user function content</returns>
        private static string CompressAndEncryptUdfInformation(UserFunctionPou userFunctionPou)
       {
            // The order is serialise, then compress and encrypt, then Base64-encode;
            // ReadUserFunctionPou undoes these steps in reverse order.
            byte[] bytes = UdfToBytes(userFunctionPou);
             return Convert.ToBase64String(EncryptionHelper.CompressAndEcrypt(bytes));
       }

       private static byte[] UdfToBytes(UserFunctionPou userFunctionPou)
       {
            return UdfToMemoryStream (userFunctionPou).ToArray();            
       }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2202", Justification = "StreamWriter don't Dispose the Stream")]
       private static System.IO.MemoryStream UdfToMemoryStream(UserFunctionPou userFunctionPou)
       {
            // The payload is always serialised at the highest available project version, resolved
            // through the service locator, whatever the adapter's CurrentVersion is.
            var managementLevelService = CommonServiceLocator.ServiceLocator.Current.GetInstance<IManagementLevelService>();
            Version managementLevelVersion = managementLevelService.GetMaxProjectVersionAvailable();
            var typeSerializerProvider = CommonServiceLocator.ServiceLocator.Current.GetInstance<ITypeSerializerProvider>();

            if (typeSerializerProvider != null)
            {
                var serializerAdapter = typeSerializerProvider.GetSerializerAdapter(typeof(UserFunctionPou), managementLevelVersion, false);
                serializerAdapter.Value = userFunctionPou;
                // Disposing the writers from the inside out flushes the XmlWriter into the
                // StreamWriter and then into memoryStream. MemoryStream.ToArray still returns the
                // bytes after the stream is closed, and that is how UdfToBytes gets the result.
                using (var memoryStream = new System.IO.MemoryStream())
                {
                    using (var stream = new System.IO.StreamWriter(memoryStream))
                    {
                        using (var xmlWriter = System.Xml.XmlWriter.Create(stream))
                        {
                            ReadWriteXmlHelper.WriteCryptedUserFunctionPou(xmlWriter, typeSerializerProvider, managementLevelVersion, typeof(UserFunctionPou).Name, userFunctionPou);
                        }
                    }
                    return memoryStream;
                }
            }

            // When no serializer provider can be resolved, null is returned instead of a stream.
            return null;
                       
       }

        /// <summary>
        /// Effectue l'ecriture de l'objet
        /// </summary>
        /// <param name="writer"></param>
        public override void WriteXml(XmlWriter writer)
        {
            if (Value != null)
            {
                // A protected function is written as one Crypted element that carries the
                // encrypted form of its plain XML. An unprotected function goes straight to the
                // plain writer.
                if (Value.IsProtected)
                {
                    ReadWriteXmlHelper.WriteString(writer, "Crypted", CompressAndEncryptUdfInformation(Value));
                }
                else
                {
                    WritePlainXml(writer);
                }
            }
        } // WriteXml(...);

        /// <summary>
        /// Writes the function's content in clear, password included: the unprotected file form
        /// and the payload of the Crypted element.
        /// </summary>
        internal void WritePlainXml(XmlWriter writer)
        {
            MotherClassAdapterServices.UserFunctionPouXmlWriter(writer, SerializerProvider, CurrentVersion, IsMetadata, Value);
        }

    } // class UserFunctionPouAdapter;

    #endregion Class UserFunctionPouAdapter
} // namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Adapters;
