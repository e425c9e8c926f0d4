namespace Support {
    internal sealed class StringResourceTable {
        internal static readonly byte[] ResourceData;
        static StringResourceTable() {
            if (ResourceData == null) {
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                System.IO.Stream stream = assembly.GetManifestResourceStream(assembly.GetName().Name + assembly.GetName().Name);
                ResourceData = StreamBytesReader.ReadAllBytes(stream); }
        }
        public StringResourceTable() { }
        internal static string ReadInternedString(int index) {
            int length = 0;
            if ((ResourceData[index] & 128) == 0) {
                length = ResourceData[index];
                index++;
            } else if ((ResourceData[index] & 64) == 0) {
                // Two-byte prefix (top bits 10): clearing bit 7 leaves a 14-bit length, e.g. bytes
                // 0x81 0x2C give 0x012C = 300.
                length = (ResourceData[index] & -129) << 8;
                length |= ResourceData[index + 1];
                index += 2;
            } else {
                // Four-byte prefix (top bits 11): clearing bits 7 and 6 leaves a 30-bit length.
                length = (ResourceData[index] & -193) << 24;
                length |= ResourceData[index + 1] << 16;
                length |= ResourceData[index + 2] << 8;
                length |= ResourceData[index + 3];
                index += 4;
            }
            if (length < 1) { return string.Empty; }
            // Length counts bytes, not characters; UTF-16 uses two bytes per character.
            string text = System.Text.Encoding.Unicode.GetString(ResourceData, index, length);
            // Interning returns one shared instance for equal text across calls.
            return string.Intern(text);
        }
    }
}
