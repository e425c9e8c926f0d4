/*
 * Builds the byte form of a sequence of strings for LicenseKeyStore. Each WriteString appends one
 * value and then the separator bytes to a memory stream, and ToBytes returns everything written so
 * far. A null value becomes a bare separator, an empty one becomes a marker plus separator, and
 * other values go through cad3c3a9a9e763eefc4a39e5156d14828 before UTF-8 encoding.
 */
namespace Support {
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    
    internal sealed class LicenseKeyWriter {
        internal MemoryStream Output;
        internal byte[] CachedBytes;
        internal byte[] EncodeBuffer = new byte[200];
        
        internal LicenseKeyWriter() {
            Output = new MemoryStream();
            }
        private static byte[] SeparatorBytes = System.Text.Encoding.UTF8.GetBytes(LicenseUtil.c0eafc5916f312714035b7606b0b6cfca);
        private static byte[] EmptyMarkerBytes = System.Text.Encoding.UTF8.GetBytes(StringResourceTable.ReadInternedString(215022));
        
        internal void WriteString(string value) {
            if (value == null) {
                Output.Write(SeparatorBytes, 0, SeparatorBytes.Length);
                return;
                }
            
            // The empty string is written as the 215022 marker so a reader can tell it apart from
            // null.
            if (value.Length == 0) {
                Output.Write(EmptyMarkerBytes, 0, EmptyMarkerBytes.Length);
                Output.Write(SeparatorBytes, 0, SeparatorBytes.Length);
                return;
                }
            
            // A one-character value equal to the marker is swapped for the 215025 string, so it is
            // not read back as an empty string.
            if (value.Length == 1) {
                if (value == StringResourceTable.ReadInternedString(215022)) {
                    value = StringResourceTable.ReadInternedString(215025);
                    }
                }
            
            string dc = LicenseUtil.cad3c3a9a9e763eefc4a39e5156d14828(value);
            int len = System.Text.Encoding.UTF8.GetByteCount(dc);
            // The scratch buffer only grows: from 200 bytes, a 300-byte value makes it 400, and a
            // 900-byte value makes it 900.
            if (len > EncodeBuffer.Length) {
                EncodeBuffer = new byte[Math.Max(len, EncodeBuffer.Length * 2)];
                }
            
            len = System.Text.Encoding.UTF8.GetBytes(dc, 0, dc.Length, EncodeBuffer, 0);
            Output.Write(EncodeBuffer, 0, len);
            Output.Write(SeparatorBytes, 0, SeparatorBytes.Length);
            }
        
        internal byte[] ToBytes() {
            // After the first call the bytes are cached, so later WriteString calls do not show up
            // in the result; SetBytes replaces the cache.
            if (CachedBytes != null) {
                return CachedBytes;
                }
            
            // Nothing written yields null, not an empty array.
            if (Output.Position == 0) {
                return null;
                }
            
            CachedBytes = Output.ToArray();
            return CachedBytes;
            }
        
        internal void SetBytes(byte[] data) {
            CachedBytes = data;
            }
        }
}
