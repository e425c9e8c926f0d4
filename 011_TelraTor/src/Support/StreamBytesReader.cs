namespace Support
{
    /// <summary>
    /// Reads a whole stream into a byte array.
    /// </summary>
    internal static class StreamBytesReader
    {
        internal static byte[] ReadAllBytes(System.IO.Stream stream)
        {
            using (System.IO.MemoryStream buffer = new System.IO.MemoryStream())
            {
                stream.CopyTo(buffer);
                return buffer.ToArray();
            }
        }
    }
}
