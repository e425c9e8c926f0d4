using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using LogicNP.CryptoLogger;

namespace CryptoLoggerExample
{
    // Reads entries in the binary form the targets write (LogEntry.WriteTo): flags, level, type,
    // thread id, process id, title (flag 4), session, app and host names, time stamp ticks and,
    // with flag 1, a length-prefixed payload. Each entry becomes one line of text.
    internal static class EntryReader
    {
        // A binary log file starts with a 16-byte id and a 4-byte version.
        internal const int FileHeaderSize = 20;

        internal static List<string> Read(byte[] data, int offset)
        {
            var entries = new List<string>();
            var reader = new BinaryReader(new MemoryStream(data, offset, data.Length - offset));
            while (reader.BaseStream.Position < reader.BaseStream.Length)
                entries.Add(ReadEntry(reader));
            return entries;
        }

        internal static List<string> ReadFile(string path)
        {
            return Read(File.ReadAllBytes(path), FileHeaderSize);
        }

        internal static string ReadEntry(BinaryReader reader)
        {
            byte flags = reader.ReadByte();
            var level = (LogEntryLevel)reader.ReadByte();
            var type = (LogEntryType)reader.ReadByte();
            reader.ReadInt32();
            reader.ReadInt32();
            string title = (flags & 4) != 0 ? reader.ReadString() : null;
            string session = reader.ReadString();
            reader.ReadString();
            reader.ReadString();
            reader.ReadInt64();
            string payload = string.Empty;
            if ((flags & 1) != 0)
                payload = " = " + ShowPayload(type, reader.ReadBytes(reader.ReadInt32()));
            return string.Format("{0} {1} [{2}] {3}{4}", level, type, session, title, payload);
        }

        private static string ShowPayload(LogEntryType type, byte[] bytes)
        {
            switch (type)
            {
                case LogEntryType.Int: return BitConverter.ToInt32(bytes, 0).ToString();
                case LogEntryType.Double: return BitConverter.ToDouble(bytes, 0).ToString();
                case LogEntryType.Bool: return BitConverter.ToBoolean(bytes, 0).ToString();
                case LogEntryType.Bitmap:
                case LogEntryType.Icon:
                case LogEntryType.Buffer: return bytes.Length + " bytes";
                default: return Encoding.UTF8.GetString(bytes).Split('\n')[0].Trim();
            }
        }

        // An encrypted binary file: id, key hash and version in plain, then the entries encrypted
        // with AES-128 (CBC, zero IV) under the MD5 hash of the password.
        internal static byte[] Decrypt(byte[] raw, int offset, string password)
        {
            using (Rijndael aes = Rijndael.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                byte[] key = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(password));
                return aes.CreateDecryptor(key, new byte[16]).TransformFinalBlock(raw, offset, raw.Length - offset);
            }
        }

        internal static Receiver Receive(TcpListener server)
        {
            return new Receiver(server);
        }

        // Accepts one connection and reads entries from it as they arrive.
        internal sealed class Receiver
        {
            private readonly BlockingCollection<string> entries = new BlockingCollection<string>();
            private TcpClient client;

            internal Receiver(TcpListener server)
            {
                var thread = new Thread(() =>
                {
                    try
                    {
                        client = server.AcceptTcpClient();
                        var reader = new BinaryReader(client.GetStream());
                        while (true)
                            entries.Add(ReadEntry(reader));
                    }
                    catch (Exception)
                    {
                    }
                });
                thread.IsBackground = true;
                thread.Start();
            }

            internal List<string> Take(int count)
            {
                var taken = new List<string>();
                string entry;
                while (taken.Count < count && entries.TryTake(out entry, 5000))
                    taken.Add(entry);
                return taken;
            }

            internal void Stop()
            {
                if (client != null)
                    client.Close();
            }
        }
    }
}
