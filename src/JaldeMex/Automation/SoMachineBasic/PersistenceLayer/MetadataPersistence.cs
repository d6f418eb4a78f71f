using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using CommonServiceLocator;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.Xml;
using JaldeMex.Automation.SoMachineBasic.Common.CommonHelper;
using JaldeMex.Automation.SoMachineBasic.Common.CommonUtility.Compression;
using JaldeMex.Automation.SoMachineBasic.Entities.Metadatas;
using JaldeMex.Automation.SoMachineBasic.PersistenceLayer.Helpers;
using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;

namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer
{
    public class MetadataPersistence : IMetadataPersistence
    {
        #region "Constants"
        /// <summary>
        /// Name used in temporary Metadatas.xml file.
        /// </summary> 
        public const string TempXmlFile = "metadatas";

        /// <summary>
        /// Number of bytes reserved in container header.
        /// </summary>
        private const int ReservedSpaceInHeader = 5;
        #endregion

        #region "Fields"
        /// <summary>
        /// Version of the saved project
        /// </summary>
        private Version _currentProjectVersion;

        /// <summary>
        /// Serializer provider.
        /// </summary>
        private readonly ITypeSerializerProvider _serializationProvider;

        /// <summary>
        /// Management level service.
        /// </summary>
        private readonly IManagementLevelService _managementLevelService;
        #endregion

        #region  "Constructor"
        /// <summary>
        /// Initializes a new instance of the <see cref="MetadataPersistence"/> class.
        /// </summary>
        /// <param name="provider">The serializer provider.</param>
        public MetadataPersistence(ITypeSerializerProvider provider)
        {
            if (provider == null)
            {
                throw new ArgumentNullException("provider");
            }

            this._serializationProvider = provider;
            // The management level service is resolved once here, so a service locator must
            // already be configured when this class is constructed.
            this._managementLevelService = ServiceLocator.Current.GetInstance<IManagementLevelService>();
        }
        #endregion

        #region "Methods"

        /// <summary>
        /// Convert Metadata from Compilo format to a PC format.
        /// </summary>
        /// <param name="metadataBytes">Metadata to convert.</param>
        /// <param name="metadataVersion">Version of the metadatas file.</param>
        /// <returns>Metadatas converted in a PC format.</returns>
        public MetaDataEntity ConvertMetadatasCompiloToPc(Byte[] metadataBytes, Version metadataVersion)
        {
            if (metadataBytes == null)
            {
                throw new ArgumentOutOfRangeException("metadataBytes");
            }

            // Stored before parsing because ParseMetaDataEntity picks its serializer adapter by
            // this version. Calls on one instance that interleave with different versions would
            // overwrite each other's value.
            this._currentProjectVersion = metadataVersion;

            // 1. Remove header
            Byte[] xmlMetadataZipBytes = RemoveMetadataHeader(metadataBytes);

            // 2. UnCompress
            var xmlMetadataBytes = metadataVersion < this._managementLevelService.GetProjectVersion(ManagementLevel.V4814Compatible)
                                        ? Compressor.DecompressBytes(xmlMetadataZipBytes)
                                        : Compressor.DecompressSharpZipLib(xmlMetadataZipBytes);

            // 3. ParseMetadata
            return this.ParseMetaDataEntity(xmlMetadataBytes);
        }

        /// <summary>
        /// Convert Metadata from a PC to a Compilo format.
        /// </summary>
        /// <param name="metaDataEntity">The metadata entity to convert.</param>
        /// <param name="metadataVersion">Version of the metadatas file.</param>
        /// <returns>The metadatas entity converted to a Compilo format.</returns>
        public Byte[] ConvertMetadatasPcToCompilo(MetaDataEntity metaDataEntity, Version metadataVersion)
        {
            if (metaDataEntity == null)
            {
                throw new ArgumentOutOfRangeException("metaDataEntity");
            }

            // Stored before serializing because ConvertToByteArray writes with the serializer for
            // this version.
            this._currentProjectVersion = metadataVersion;

            // 1. Parse metadatas to bytes.
            Byte[] rawMetadataBytes = this.ConvertToByteArray(metaDataEntity);

            // 2. Remove encoding
            Byte[] xmlMetadataBytes = RemoveMetadataEncoding(rawMetadataBytes);

            // 3. Compress
            var xmlMetadataZipBytes = metadataVersion < this._managementLevelService.GetProjectVersion(ManagementLevel.V4814Compatible)
                                            ? Compressor.CompressBytes(xmlMetadataBytes)
                                            : Compressor.CompressSharpZipLib(xmlMetadataBytes);

            // 4. Add header.
            return AddMetadataHeader(xmlMetadataZipBytes);
        }

        /// <summary>
        /// Remove the metadata header to retrieve a simple zip file.
        /// </summary>
        /// <param name="metadatas">Metadatas compilo</param>
        public static Byte[] RemoveMetadataHeader(Byte[] metadatas)
        {
            var encoder = new UTF8Encoding();
            // The header is the two UTF-8 bytes "7z" followed by 5 reserved bytes, so it is 7
            // bytes long. This must match AddMetadataHeader.
            int headerLength = encoder.GetBytes("7z").Length + ReservedSpaceInHeader;

            var newData = new List<Byte>(metadatas);
            // Input shorter than the 7-byte header is returned as an unchanged copy rather than
            // rejected.
            if (newData.Count >= headerLength)
            {
                newData.RemoveRange(0, headerLength);
            }

            return newData.ToArray();
        }

        #endregion

        #region "Private methods"

        /// <summary>
        /// Parses the metadata entity.
        /// </summary>
        /// <param name="metadatas">Metadatas</param>
        /// <returns>Metadatas loaded.</returns>
        private MetaDataEntity ParseMetaDataEntity(byte[] metadatas)
        {
            if (metadatas == null)
            {
                return null;
            }

            this.LogInfo("Load metadata");

            // Errors: Verify that first tag is a MetaDataEntity tag
            using (var ms = new MemoryStream(metadatas))
            using (XmlReader reader = new XmlTextReaderSecure(ms))
            {
                // This first pass only confirms that a MetaDataEntity element exists. If it is
                // missing, null is returned without requesting an adapter.
                while (!reader.EOF && (reader.NodeType != XmlNodeType.Element || reader.Name != "MetaDataEntity"))
                {
                    reader.Read();
                }

                if (reader.Name != "MetaDataEntity")
                {
                    return null;
                }
            }

            ITypeSerializerAdapter adapterMetaDataEntity = this._serializationProvider.GetSerializerAdapter(typeof(MetaDataEntity), this._currentProjectVersion, true);

            if (adapterMetaDataEntity == null)
            {
                throw new InvalidOperationException("The adapter for MetaDataEntity class does not exists");
            }

            // A fresh stream and reader are needed because the first reader was consumed and
            // disposed. The adapter must start reading at the MetaDataEntity element itself.
            using (var ms = new MemoryStream(metadatas))
            using (XmlReader reader = new XmlTextReaderSecure(ms))
            {
                while (!reader.EOF && (reader.NodeType != XmlNodeType.Element || reader.Name != "MetaDataEntity"))
                {
                    reader.Read();
                }

                adapterMetaDataEntity.ReadXml(reader);
            }

            // This is null if the adapter produced something other than a MetaDataEntity.
            return adapterMetaDataEntity.Value as MetaDataEntity;
        }

        /// <summary>Convert a <see cref="MetaDataEntity"/> instance to a byte array.</summary>
        /// <param name="source">Data to convert.</param>
        /// <returns>Metadata converted in an array of bytes.</returns>
        private Byte[] ConvertToByteArray(MetaDataEntity source)
        {
            if (source != null)
            {
                byte[] results;
                using (var ms = new MemoryStream())
                {
                    // UTF8Encoding(false) writes no byte order mark. RemoveMetadataEncoding
                    // depends on the declaration starting at byte 0.
                    using (var writer = new XmlTextWriter(ms, new UTF8Encoding(false)))
                    {
                        writer.Formatting = Formatting.Indented;
                        // The declaration is written by hand so its exact text is known.
                        // RemoveMetadataEncoding cuts it at fixed offsets.
                        writer.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"utf-8\"");
                        ReadWriteXmlHelper.WriteObjectWithNamespaceAttributes(writer, this._serializationProvider, this._currentProjectVersion, true, typeof(MetaDataEntity).Name, source);
                    }

                    results = ms.ToArray();
                }

                return results;
            }

            return null;
        }

        /// <summary>
        /// Adds the metadata header.
        /// </summary>
        /// <param name="metadatas">Metadata to convert</param>
        /// <returns>Metadatas zipped with a header.</returns>
        private static Byte[] AddMetadataHeader(Byte[] metadatas)
        {
            if (metadatas == null)
            {
                throw new ArgumentOutOfRangeException(TempXmlFile);
            }

            var encoder = new UTF8Encoding();
            var header = new List<Byte>(encoder.GetBytes("7z"));
            // The reserved header bytes are always zero on write and are never read back.
            for (int i = 0; i < ReservedSpaceInHeader; i++)
            {
                header.Add(0);
            }

            header.AddRange(metadatas);

            return header.ToArray();
        }

        /// <summary>
        /// Removes bytes 19 to 35, which is 17 bytes, from the serialized XML. In "&lt;?xml
        /// version=\"1.0\" encoding=\"utf-8\"?&gt;", the first 19 bytes are "&lt;?xml
        /// version=\"1.0\"" and the next 17 are " encoding=\"utf-8\"". The result keeps "&lt;?xml
        /// version=\"1.0\"?&gt;" followed by the rest of the document.
        /// </summary>
        private static Byte[] RemoveMetadataEncoding(Byte[] rawMetadata)
        {
            int rawMetadataSize = rawMetadata.Count();
            // For input shorter than 17 bytes this size is negative, and the array allocation
            // below throws.
            var xmlMetadataSize = rawMetadataSize - 17;
            var xmlMetadata = new Byte[xmlMetadataSize];
            for (int i = 0; i < rawMetadata.Count(); i++)
            {
                if (i < 19)
                {
                    xmlMetadata[i] = rawMetadata[i];
                }
                else if (i > 35)
                {
                    xmlMetadata[i - 17] = rawMetadata[i];
                }
            }

            return xmlMetadata;
        }
        #endregion
    }
}
