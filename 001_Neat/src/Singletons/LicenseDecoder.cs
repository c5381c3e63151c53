/*
 * Turns a license stream into plain bytes as directed by a leading flag byte: bit 1 asks for DES
 * decryption with a key and IV read from the stream, and bit 2 asks for Deflate decompression of
 * the possibly decrypted payload. Both stages write into static MemoryStreams reused across calls,
 * so DecodeLicenseStream holds a lock for its whole run and returns a copied array.
 * GetPublicKeyToken supplies the IV when the stream's IV is all zeros.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Security.Cryptography;

namespace Singletons
{
    class LicenseDecoder
    {
        /// <summary>
        /// Shared scratch buffers, created on first use, emptied at the start of each use and
        /// touched only inside the lock on syncRoot.
        /// </summary>
        static MemoryStream decryptBuffer = null;
        static MemoryStream inflateBuffer = null;
        static readonly object syncRoot = new object();
        static int decryptBufferSize;
        static int inflateBufferSize;

        /// <summary>
        /// Sentinel values: while these hold, each buffer's first capacity is taken from the input
        /// length instead.
        /// </summary>
        static LicenseDecoder()
        {
            decryptBufferSize = int.MaxValue;
            inflateBufferSize = int.MinValue;
        }

        /// <summary>
        /// Keeps the text before the first comma, e.g. "A, Culture=neutral" gives "A".
        /// </summary>
        static string GetAssemblyShortName(Assembly assembly)
        {
            string name = assembly.FullName;
            int index = name.IndexOf(',');

            if (index >= 0)
                name = name.Substring(0, index);

            return name;
        }

        /// <summary>
        /// Returns null when the name has no token, when the token is "null" (no strong name), or
        /// when parsing throws, e.g. the name is too short.
        /// </summary>
        static byte[] GetPublicKeyToken(Assembly assembly)
        {
            try
            {
                string name = assembly.FullName;
                int index = name.IndexOf("PublicKeyToken=");

                if (index < 0)
                    index = name.IndexOf("publickeytoken=");

                if (index < 0)
                    return null;

                index += 15;

                if (name[index] == 'n' || name[index] == 'N')
                    return null;

                string token = name.Substring(index, 16);
                long value = long.Parse(token, System.Globalization.NumberStyles.HexNumber);
                // For the token text 0123456789abcdef the long is split into little-endian bytes,
                // and reversing gives 01 23 45 67 89 AB CD EF, matching the text order.
                byte[] bytes = BitConverter.GetBytes(value);

                Array.Reverse(bytes);

                return bytes;
            }
            catch
            {
            }

            return null;
        }

        internal static byte[] DecodeLicenseStream(Stream stream)
        {
            // The lock serialises callers because both scratch buffers are static.
            lock (syncRoot)
            {
                Stream PayloadStream = stream;
                MemoryStream DecompressedStream = null;

                byte CompressionType = (byte)stream.ReadByte();

                if ((CompressionType & 1) != 0)
                {
                    DESCryptoServiceProvider DESCryptoService = new DESCryptoServiceProvider();

                    byte[] SecretKey = new byte[8];

                    stream.Read(SecretKey, 0, 8);

                    DESCryptoService.Key = SecretKey;

                    byte[] InitialVector = new byte[8];

                    stream.Read(InitialVector, 0, 8);

                    bool IsNull = true;

                    foreach (byte b in InitialVector)
                    {
                        if (b != 0)
                        {
                            IsNull = false;
                            break;
                        }
                    }

                    // An all-zero IV in the stream means "use the executing assembly's token"
                    // instead.
                    if (IsNull)
                        InitialVector = GetPublicKeyToken(Assembly.GetExecutingAssembly());

                    DESCryptoService.IV = InitialVector;

                    if (decryptBuffer == null)
                    {
                        if (decryptBufferSize == int.MaxValue)
                            decryptBuffer = new MemoryStream((int)stream.Length);
                        else
                            decryptBuffer = new MemoryStream(decryptBufferSize);
                    }

                    // Clearing the reused buffer drops bytes left from the previous call.
                    decryptBuffer.Seek(0, SeekOrigin.Begin);
                    decryptBuffer.SetLength(0);

                    ICryptoTransform DESDecryptor = DESCryptoService.CreateDecryptor();
                    int BytesToRead = DESDecryptor.InputBlockSize;

                    byte[] OutBytes = new byte[DESDecryptor.OutputBlockSize];
                    byte[] InBytes = new byte[DESDecryptor.InputBlockSize];

                    int Offset = (int)stream.Position;

                    // Keeps at least one block for TransformFinalBlock. With length 41 and a
                    // 17-byte header, blocks start at 17 and 25, and 33..40 is left as the final
                    // block.
                    while (Offset + BytesToRead < stream.Length)
                    {
                        stream.Read(InBytes, 0, BytesToRead);

                        int BytesWrittenToOutBytes = DESDecryptor.TransformBlock(InBytes, 0, BytesToRead, OutBytes, 0);

                        decryptBuffer.Write(OutBytes, 0, BytesWrittenToOutBytes);

                        Offset += BytesToRead;
                    }

                    stream.Read(InBytes, 0, (int)(stream.Length - Offset));

                    // TransformFinalBlock strips the padding, so the output can be shorter than
                    // its input.
                    byte[] ByteArray = DESDecryptor.TransformFinalBlock(InBytes, 0, (int)(stream.Length - Offset));
                    decryptBuffer.Write(ByteArray, 0, ByteArray.Length);

                    PayloadStream = decryptBuffer;

                    PayloadStream.Seek(0, SeekOrigin.Begin);

                    // With no compression flag, the decrypted bytes become the result.
                    DecompressedStream = decryptBuffer;
                }

                if ((CompressionType & 2) != 0)
                {
                    try
                    {
                        if (inflateBuffer == null)
                        {
                            // Output is guessed at twice the payload size; the MemoryStream grows
                            // past that if needed.
                            if (inflateBufferSize == int.MinValue)
                                inflateBuffer = new MemoryStream((int)PayloadStream.Length * 2);
                            else
                                inflateBuffer = new MemoryStream(inflateBufferSize);
                        }

                        inflateBuffer.Seek(0, SeekOrigin.Begin);
                        inflateBuffer.SetLength(0);

                        System.IO.Compression.DeflateStream inflator = new System.IO.Compression.DeflateStream(
                            PayloadStream,
                            System.IO.Compression.CompressionMode.Decompress);

                        int ReadSize = 1000;
                        byte[] ReadByte = new byte[ReadSize];
                        int ReadCount;

                        do
                        {
                            ReadCount = inflator.Read(ReadByte, 0, ReadSize);

                            if (ReadCount > 0)
                                inflateBuffer.Write(ReadByte, 0, ReadCount);
                        }
                        while (ReadCount >= ReadSize);

                        DecompressedStream = inflateBuffer;
                    }
                    catch (Exception)
                    { }
                }

                // ToArray copies, so the returned array is unaffected when the buffer is reused.
                if (DecompressedStream != null)
                    return DecompressedStream.ToArray();

                // Reached with neither stage producing output; returns whatever the stream has
                // left from its current position.
                byte[] bytes = new byte[stream.Length - stream.Position];
                stream.Read(bytes, 0, bytes.Length);
                return bytes;
            }
        }
    }
}
