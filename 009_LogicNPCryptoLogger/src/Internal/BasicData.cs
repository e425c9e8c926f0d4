/*
 * Wraps single primitive values (char, bool, double, float, integers, DateTime) and raw byte
 * arrays as log entry payloads that convert to bytes, back again, and to text. Each class keeps
 * one value field, and ToBytes and FromBytes round-trip it through BitConverter. ByteCount reports
 * how many bytes ToBytes produces, which is the amount FromBytes later reads from offset 0. The
 * text methods join the owning LogEntry's title (through XmlSettings.DisplayString), a separator
 * from StringTable and the value. ToText forwards to ToLabeledText, so a subclass that overrides
 * ToLabeledText also changes ToText. BytesEntry's length varies with its array and is zero when
 * that array is null.
 */
using System;
using System.Text;
using System.IO;

namespace LogicNP.CryptoLogger.Internal
{
    /// <summary>
    /// Holds one char as two bytes; the format argument of ToFormattedText is ignored.
    /// </summary>
    class CharEntry : LogicNP.CryptoLogger.LogEntryData
    {
        char value;

        internal CharEntry() { }
        internal CharEntry(char a) { value = a; }
        /// <summary>
        /// BitConverter uses the machine's byte order, so bytes written here decode correctly only
        /// through BitConverter on a machine with the same endianness.
        /// </summary>
        internal override byte[] ToBytes() { return BitConverter.GetBytes(value); }
        /// <summary>
        /// Must stay equal to the length of the array ToBytes returns, because callers size the
        /// data for FromBytes by this count.
        /// </summary>
        internal override int ByteCount() { return 2; }
        /// <summary>
        /// Reads from offset 0 and needs at least two bytes; a shorter array makes BitConverter
        /// throw.
        /// </summary>
        internal override void FromBytes(byte[] a) { value = BitConverter.ToChar(a, 0); }
        public override string ToString() { return value.ToString(); }
        internal override string ToLabeledText(LogicNP.CryptoLogger.LogEntry a) { return XmlSettings.DisplayString(a.Title) + StringTable.ReadString(8687) + value.ToString(); }
        /// <summary>
        /// Virtual dispatch means a subclass override of ToLabeledText is what runs here.
        /// </summary>
        internal override string ToText(LogicNP.CryptoLogger.LogEntry a) { return ToLabeledText(a); }
        /// <summary>
        /// Returns the bare value with no title, unlike ToText.
        /// </summary>
        internal override string ToFormattedText(LogicNP.CryptoLogger.LogEntry a, string b) { return value.ToString(); }
    }

    class BoolEntry : LogicNP.CryptoLogger.LogEntryData
    {
        internal bool Value;

        internal BoolEntry() { }
        internal BoolEntry(bool a) { Value = a; }
        internal override byte[] ToBytes() { return BitConverter.GetBytes(Value); }
        internal override int ByteCount() { return 1; }
        internal override void FromBytes(byte[] a) { Value = BitConverter.ToBoolean(a, 0); }
        public override string ToString() { return Value.ToString(); }
        internal override string ToLabeledText(LogicNP.CryptoLogger.LogEntry a) { return XmlSettings.DisplayString(a.Title) + StringTable.ReadString(8687) + Value.ToString(); }
        internal override string ToText(LogicNP.CryptoLogger.LogEntry a) { return ToLabeledText(a); }
        internal override string ToFormattedText(LogicNP.CryptoLogger.LogEntry a, string b) { return Value.ToString(); }
    }

    /// <summary>
    /// Adds no state, so its byte form is the same single byte as BoolEntry; only the labelled text
    /// differs.
    /// </summary>
    class FlaggedBoolEntry : BoolEntry
    {
        public FlaggedBoolEntry() { }
        /// <summary>
        /// Uses its own separator and shows one of two table strings chosen by Value instead of the
        /// bool's own text. BoolEntry.ToText calls this override too.
        /// </summary>
        internal override string ToLabeledText(LogicNP.CryptoLogger.LogEntry a) { return XmlSettings.DisplayString(a.Title) + StringTable.ReadString(8694) + (Value ? StringTable.ReadString(8699) : StringTable.ReadString(5221)); }
    }

    class DoubleEntry : LogicNP.CryptoLogger.LogEntryData
    {
        double value;

        internal DoubleEntry() { }
        internal DoubleEntry(double a) { value = a; }
        internal override byte[] ToBytes() { return BitConverter.GetBytes(value); }
        internal override int ByteCount() { return 8; }
        internal override void FromBytes(byte[] a) { value = BitConverter.ToDouble(a, 0); }
        /// <summary>
        /// ToString applies a fixed format string from the table, while ToLabeledText and
        /// ToFormattedText fall back to the default double formatting, so the two outputs can
        /// differ for the same value.
        /// </summary>
        public override string ToString() { return value.ToString(StringTable.ReadString(8716)); }
        internal override string ToLabeledText(LogicNP.CryptoLogger.LogEntry a) { return XmlSettings.DisplayString(a.Title) + StringTable.ReadString(8687) + value.ToString(); }
        internal override string ToText(LogicNP.CryptoLogger.LogEntry a) { return ToLabeledText(a); }
        /// <summary>
        /// A null or empty format gives default formatting. Any other string is passed to
        /// double.ToString, which throws FormatException when the format is invalid.
        /// </summary>
        internal override string ToFormattedText(LogicNP.CryptoLogger.LogEntry a, string b) { return string.IsNullOrEmpty(b) ? value.ToString() : value.ToString(b); }
    }

    class FloatEntry : LogicNP.CryptoLogger.LogEntryData
    {
        float value;

        internal FloatEntry() { }
        internal FloatEntry(float a) { value = a; }
        internal override byte[] ToBytes() { return BitConverter.GetBytes(value); }
        internal override int ByteCount() { return 4; }
        internal override void FromBytes(byte[] a) { value = BitConverter.ToSingle(a, 0); }
        public override string ToString() { return value.ToString(StringTable.ReadString(8716)); }
        internal override string ToLabeledText(LogicNP.CryptoLogger.LogEntry a) { return XmlSettings.DisplayString(a.Title) + StringTable.ReadString(8687) + value.ToString(); }
        internal override string ToText(LogicNP.CryptoLogger.LogEntry a) { return ToLabeledText(a); }
        /// <summary>
        /// Follows the same format rule as DoubleEntry, with float precision. Four bytes round-trip
        /// the value exactly.
        /// </summary>
        internal override string ToFormattedText(LogicNP.CryptoLogger.LogEntry a, string b) { return string.IsNullOrEmpty(b) ? value.ToString() : value.ToString(b); }
    }

    class LongEntry : LogicNP.CryptoLogger.LogEntryData
    {
        long value;

        internal LongEntry() { }
        internal LongEntry(long a) { value = a; }
        internal override byte[] ToBytes() { return BitConverter.GetBytes(value); }
        internal override int ByteCount() { return 8; }
        internal override void FromBytes(byte[] a) { value = BitConverter.ToInt64(a, 0); }
        public override string ToString() { return value.ToString(); }
        internal override string ToLabeledText(LogicNP.CryptoLogger.LogEntry a) { return XmlSettings.DisplayString(a.Title) + StringTable.ReadString(8687) + value.ToString(); }
        internal override string ToText(LogicNP.CryptoLogger.LogEntry a) { return ToLabeledText(a); }
        /// <summary>
        /// For example, the format "N0" on 1234567 produces the value with group separators under
        /// the current culture.
        /// </summary>
        internal override string ToFormattedText(LogicNP.CryptoLogger.LogEntry a, string b) { return string.IsNullOrEmpty(b) ? value.ToString() : value.ToString(b); }
    }

    class ULongEntry : LogicNP.CryptoLogger.LogEntryData
    {
        ulong value;

        internal ULongEntry() { }
        internal ULongEntry(ulong a) { value = a; }
        internal override byte[] ToBytes() { return BitConverter.GetBytes(value); }
        internal override int ByteCount() { return 8; }
        internal override void FromBytes(byte[] a) { value = BitConverter.ToUInt64(a, 0); }
        public override string ToString() { return value.ToString(); }
        internal override string ToLabeledText(LogicNP.CryptoLogger.LogEntry a) { return XmlSettings.DisplayString(a.Title) + StringTable.ReadString(8687) + value.ToString(); }
        internal override string ToText(LogicNP.CryptoLogger.LogEntry a) { return ToLabeledText(a); }
        internal override string ToFormattedText(LogicNP.CryptoLogger.LogEntry a, string b) { return string.IsNullOrEmpty(b) ? value.ToString() : value.ToString(b); }
    }

    class UIntEntry : LogicNP.CryptoLogger.LogEntryData
    {
        uint value;

        internal UIntEntry() { }
        internal UIntEntry(uint a) { value = a; }
        internal override byte[] ToBytes() { return BitConverter.GetBytes(value); }
        internal override int ByteCount() { return 4; }
        internal override void FromBytes(byte[] a) { value = BitConverter.ToUInt32(a, 0); }
        public override string ToString() { return value.ToString(); }
        internal override string ToLabeledText(LogicNP.CryptoLogger.LogEntry a) { return XmlSettings.DisplayString(a.Title) + StringTable.ReadString(8687) + value.ToString(); }
        internal override string ToText(LogicNP.CryptoLogger.LogEntry a) { return ToLabeledText(a); }
        internal override string ToFormattedText(LogicNP.CryptoLogger.LogEntry a, string b) { return string.IsNullOrEmpty(b) ? value.ToString() : value.ToString(b); }
    }

    class UShortEntry : LogicNP.CryptoLogger.LogEntryData
    {
        ushort value;

        internal UShortEntry() { }
        internal UShortEntry(ushort a) { value = a; }
        /// <summary>
        /// On a little-endian machine, 258 becomes the two bytes {2, 1}, and FromBytes on that
        /// array restores 258.
        /// </summary>
        internal override byte[] ToBytes() { return BitConverter.GetBytes(value); }
        internal override int ByteCount() { return 2; }
        internal override void FromBytes(byte[] a) { value = BitConverter.ToUInt16(a, 0); }
        public override string ToString() { return value.ToString(); }
        internal override string ToLabeledText(LogicNP.CryptoLogger.LogEntry a) { return XmlSettings.DisplayString(a.Title) + StringTable.ReadString(8687) + value.ToString(); }
        internal override string ToText(LogicNP.CryptoLogger.LogEntry a) { return ToLabeledText(a); }
        internal override string ToFormattedText(LogicNP.CryptoLogger.LogEntry a, string b) { return string.IsNullOrEmpty(b) ? value.ToString() : value.ToString(b); }
    }

    class DateTimeEntry : LogicNP.CryptoLogger.LogEntryData
    {
        DateTime value;

        internal DateTimeEntry() { }
        internal DateTimeEntry(DateTime a) { value = a; }
        /// <summary>
        /// Only the tick count is stored, so DateTimeKind is not kept.
        /// </summary>
        internal override byte[] ToBytes() { return BitConverter.GetBytes(value.Ticks); }
        internal override int ByteCount() { return 8; }
        /// <summary>
        /// The rebuilt DateTime has Kind Unspecified whatever Kind the original had; the ticks, and
        /// so the printed date and time, match.
        /// </summary>
        internal override void FromBytes(byte[] a) { value = new DateTime(BitConverter.ToInt64(a, 0)); }
        public override string ToString() { return value.ToString(); }
        internal override string ToLabeledText(LogicNP.CryptoLogger.LogEntry a) { return XmlSettings.DisplayString(a.Title) + StringTable.ReadString(8687) + value.ToString(); }
        internal override string ToText(LogicNP.CryptoLogger.LogEntry a) { return ToLabeledText(a); }
        internal override string ToFormattedText(LogicNP.CryptoLogger.LogEntry a, string b) { return string.IsNullOrEmpty(b) ? value.ToString() : value.ToString(b); }
    }

    class BytesEntry : LogicNP.CryptoLogger.LogEntryData
    {
        byte[] value;

        /// <summary>
        /// The cast picks the byte[] overload, because a bare null matches MemoryStream, Stream and
        /// byte[] alike. The shared entry has a null value and a ByteCount of 0.
        /// </summary>
        internal static BytesEntry Empty = new BytesEntry((byte[])null);

        internal BytesEntry() { }
        /// <summary>
        /// ToArray copies the stream's whole content, whatever its current Position.
        /// </summary>
        internal BytesEntry(MemoryStream a) { value = a.ToArray(); }
        /// <summary>
        /// The array is sized to the stream's full Length, but a single Read starts at the current
        /// position.
        /// </summary>
        internal BytesEntry(Stream a)
        {
            value = new byte[a.Length];
            int counter = a.Read(value, 0, value.Length);
        }
        /// <summary>
        /// Keeps the caller's array reference through FromBytes instead of copying it.
        /// </summary>
        internal BytesEntry(byte[] a) { FromBytes(a); }
        /// <summary>
        /// Returns the stored array itself, so a change the caller makes to it changes this entry.
        /// It may be null, as for Empty.
        /// </summary>
        internal override byte[] ToBytes() { return value; }
        /// <summary>
        /// A null array counts as zero bytes, which keeps Empty consistent with ToBytes.
        /// </summary>
        internal override int ByteCount() { return (value == null ? 0 : value.Length); }
        internal override void FromBytes(byte[] a) { value = a; }
        public override string ToString() 
        {
            // Prints a summary instead of the bytes: one table string for null, otherwise prefix +
            // length + suffix, such as the number 16 for a 16-byte array.
            return
                value == null ?
                StringTable.ReadString(5687) :
                StringTable.ReadString(8719) + value.Length.ToString() + StringTable.ReadString(8736);
        }
        /// <summary>
        /// Uses a different separator from the other entries and shows the length summary from
        /// ToString, not the bytes.
        /// </summary>
        internal override string ToLabeledText(LogicNP.CryptoLogger.LogEntry a) { return XmlSettings.DisplayString(a.Title) + StringTable.ReadString(5715) + ToString(); }
    }
}
