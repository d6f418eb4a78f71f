/*
 * Wraps whole byte arrays in two formats, each with a matching pair of in-memory compress and
 * decompress methods. EncryptionHelper uses the GZip pair underneath its encryption.
 */
using System.IO;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip;

namespace JaldeMex.Automation.SoMachineBasic.Common.CommonUtility.Compression
{
    /// <summary>
    /// Byte compression: GZip through System.IO.Compression (the older format) and a one-entry zip
    /// through SharpZipLib (the newer format).
    /// </summary>
    public static class Compressor
    {
        private const string EntryName = "data";

        public static byte[] CompressBytes(byte[] data)
        {
            using (var output = new MemoryStream())
            {
                // The GZip stream leaves output open and must be disposed before ToArray, since
                // disposing it writes the final block and footer.
                using (var gzip = new GZipStream(output, CompressionLevel.Optimal, true))
                {
                    gzip.Write(data, 0, data.Length);
                }

                return output.ToArray();
            }
        }

        public static byte[] DecompressBytes(byte[] data)
        {
            // Data that is not valid GZip makes the read throw InvalidDataException.
            using (var input = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                input.CopyTo(output);
                return output.ToArray();
            }
        }

        public static byte[] CompressSharpZipLib(byte[] data)
        {
            using (var output = new MemoryStream())
            {
                using (var zip = new ZipOutputStream(output))
                {
                    // With this set, disposing the zip stream writes the central directory without
                    // closing output, which ToArray still reads afterwards.
                    zip.IsStreamOwner = false;
                    zip.PutNextEntry(new ZipEntry(EntryName) { Size = data.Length });
                    zip.Write(data, 0, data.Length);
                    zip.CloseEntry();
                }

                return output.ToArray();
            }
        }

        public static byte[] DecompressSharpZipLib(byte[] data)
        {
            using (var zip = new ZipInputStream(new MemoryStream(data)))
            using (var output = new MemoryStream())
            {
                // Only the first entry is read; an archive with no entries gives an empty array.
                if (zip.GetNextEntry() != null)
                {
                    zip.CopyTo(output);
                }

                return output.ToArray();
            }
        }
    }
}
