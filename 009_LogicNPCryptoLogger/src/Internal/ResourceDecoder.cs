/*
 * Turns an embedded resource stream into plain bytes: a leading flag byte says whether the payload
 * is DES-encrypted, deflate-compressed or both, and decryption runs before decompression.
 * StringTable uses it to load its table.
 */
using System;
using System.Reflection;
using System.IO;
using System.Security.Cryptography;
using System.IO.Compression;

namespace LogicNP.CryptoLogger.Internal
{
    internal class ResourceDecoder
    {
        internal static byte[] DecodeResource(Stream input)
        {
            // Byte 0 holds the flags: value 1 marks encryption and value 2 marks compression.
            // Sizing the buffer by input.Length needs a stream that reports its length.
            byte flags = (byte)input.ReadByte();
            byte[] data = new byte[input.Length - 1];
            int bytesRead = input.Read(data, 0, data.Length);

            if ((flags & 1) != 0)
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();

                // An encrypted payload has the IV in bytes 0 to 7 and the key in bytes 8 to 15,
                // with the ciphertext from offset 16, so a 40-byte payload carries 24 ciphertext
                // bytes.
                byte[] iv = new byte[8];
                Buffer.BlockCopy(data, 0, iv, 0, 8);
                des.IV = iv;

                byte[] key = new byte[8];
                Buffer.BlockCopy(data, 8, key, 0, 8);

                bool keyIsEmpty = true;
                foreach (byte keyByte in key)
                {
                    if (keyByte != 0)
                    {
                        keyIsEmpty = false;
                        break;
                    }
                }

                // When the stored key bytes are all zero, the executing assembly's public key
                // token becomes the key, so decryption then depends on how the assembly is signed.
                if (keyIsEmpty)
                {
                    key = Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
                }

                des.Key = key;
                // TransformFinalBlock strips the padding, so the result can be shorter than the
                // ciphertext.
                data = des.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16);
            }

            if ((flags & 2) != 0)
            {
                // If inflating throws, data keeps the bytes from the previous step, because it is
                // replaced only after the read loop ends.
                try
                {
                    MemoryStream compressed = new MemoryStream(data);
                    DeflateStream inflater = new DeflateStream(compressed, CompressionMode.Decompress);
                    // Twice the compressed size is just the starting capacity, and the stream
                    // grows as needed.
                    MemoryStream decompressed = new MemoryStream((int)compressed.Length * 2);

                    int bufferSize = 1000;
                    byte[] buffer = new byte[bufferSize];
                    while (true)
                    {
                        int count = inflater.Read(buffer, 0, bufferSize);
                        if (count <= 0)
                        {
                            break;
                        }

                        decompressed.Write(buffer, 0, count);
                        if (count < bufferSize)
                        {
                            break;
                        }
                    }
                    data = decompressed.ToArray();
                }
                catch (Exception)
                {
                }
            }
            return data;
        }
    }
}
