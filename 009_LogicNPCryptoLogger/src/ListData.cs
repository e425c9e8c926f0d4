using System;
using System.Text;
using System.IO;
using LogicNP.CryptoLogger.Internal;

namespace LogicNP.CryptoLogger
{
    /// <summary>
    /// A LogEntryData object which can hold an unlimted amount of string data
    /// </summary>
    public class ListDataBase : LogEntryData
    {
        /// <summary>
        /// Collects items until the first ToBytes or FromBytes call; after that Bytes is returned
        /// and the stream is no longer read.
        /// </summary>
        internal MemoryStream EntryStream;
        internal byte[] Bytes;
        bool isFinalized;

        /// <summary>
        /// Scratch buffer reused by every WriteText call; it grows and never shrinks.
        /// </summary>
        internal byte[] encodeBuffer = new byte[200];

        /// <summary>
        /// Initializes a new ListDataBase object
        /// </summary>
        public ListDataBase() { EntryStream = new MemoryStream(); }

        static byte[] separatorBytes = Encoding.UTF8.GetBytes(XmlSettings.BacktickReplacement);
        static byte[] emptyMarkerBytes = Encoding.UTF8.GetBytes(StringTable.ReadString(8739));

        /// <summary>
        /// Each item is quoted, UTF-8 encoded and followed by the separator. A null item writes
        /// only the separator, giving an empty slot. An empty string writes the marker, so it is
        /// stored differently from null.
        /// </summary>
        internal void WriteText(string a)
        {
            if (a == null)
            {
                EntryStream.Write(separatorBytes, 0, separatorBytes.Length);
                return;
            }
            else if (a.Length == 0)
            {
                EntryStream.Write(emptyMarkerBytes, 0, emptyMarkerBytes.Length);
                EntryStream.Write(separatorBytes, 0, separatorBytes.Length);
                return;
            }
            else if (a.Length == 1 && a == StringTable.ReadString(8739)) a = StringTable.ReadString(8742);

            a = XmlSettings.Encode(a);
            int neededLength = Encoding.UTF8.GetByteCount(a);
            // Grows the buffer to at least double its size. For example, a 300-byte item with a
            // 200-byte buffer gets 400 bytes, and a 1000-byte item gets exactly 1000.
            if (neededLength > encodeBuffer.Length) encodeBuffer = new byte[Math.Max(neededLength, encodeBuffer.Length * 2)];
            int bytes = Encoding.UTF8.GetBytes(a, 0, a.Length, encodeBuffer, 0);
            EntryStream.Write(encodeBuffer, 0, bytes);
            EntryStream.Write(separatorBytes, 0, separatorBytes.Length);
        }

        internal override byte[] ToBytes()
        {
            // Once finalized, the same array comes back each time, and later writes to the stream
            // are ignored.
            if (isFinalized) return Bytes;
            // if no data was written to the stream, return an empty entry
            if (EntryStream.Position == 0) return LogEntryData.EmptyBytes;
            // Freezes the current stream contents as the stored bytes.
            FromBytes(EntryStream.ToArray());          
            return Bytes;
        }

        /// <summary>
        /// Before finalizing, the stream position is the number of bytes written so far, because
        /// writes only append.
        /// </summary>
        internal override int ByteCount() { return isFinalized ? (Bytes == null ? 0 : Bytes.Length) : (int)EntryStream.Position; }

        internal override void FromBytes(byte[] a)
        {
            Bytes = a;
            isFinalized = true;
        }

        /// <summary>
        /// Returns the data in an encoded string format
        /// </summary>
        /// <returns>The encoded data, or String.Empty if it contains no data</returns>
        public override string ToString() { return Bytes == null ? string.Empty : Encoding.UTF8.GetString(Bytes, 0, Bytes.Length); }
    }


    /// <summary>
    /// A LogEntryData object which can hold an unlimited amount of string data
    /// </summary>
    public class ListData : ListDataBase
    {
        internal static ListData Instance;

        /// <summary>
        /// A shared finalized instance with null bytes, so ToString returns an empty string and
        /// ByteCount returns 0.
        /// </summary>
        static ListData()
        {
            Instance = new ListData();
            Instance.FromBytes(null);
        }

        /// <summary>
        /// Initializes a new ListData object
        /// </summary>
        public ListData() { }

        /// <summary>
        /// Adds a String to the end of the ListData
        /// </summary>
        /// <param name="value">The string to add to ListData</param>
        public void AddItem(string value) { WriteText(value); }
    }

    /// <summary>
    /// A LogEntryData object that holds string data in a list format similar to XML
    /// </summary>
    public class PropertiesData : ListData
    {
        internal static PropertiesData Instance;

        static PropertiesData()
        {
            Instance = new PropertiesData();
            Instance.FromBytes(null);
        }

        /// <summary>
        /// Stays true until the first category, so properties added before any category get a
        /// default one first.
        /// </summary>
        bool noCategoryStarted = true;

        /// <summary>
        /// Initializes a new PropertiesData object
        /// </summary>
        public PropertiesData() : base() { }

        /// <summary>
        /// Starts a new category to group similar entries, eg "File System"
        /// </summary>
        /// <param name="categoryName">The name of the category to start</param>
        public void StartCategory(string categoryName)
        {
            // A null name starts no category, so the properties that follow join the current
            // category.
            if (categoryName == null) return;
            // A null item ends the previous category, so one separator on its own marks a category
            // boundary.
            if (!noCategoryStarted) WriteText(null);
            WriteText(categoryName);
            noCategoryStarted = false;
        }

        /// <summary>
        /// Adds a property to the entry (included for interoperabilty with older systems)
        /// </summary>
        /// <param name="name">The name of the property</param>
        /// <param name="value">The value of the property</param>
        public void AddProperty(string name, string value)
        {
            if (name == null) return;
            if (noCategoryStarted) StartCategory(StringTable.ReadString(8747));
            WriteText(name);
            // Name and value are written as a pair, and a null value becomes an empty slot, so the
            // pairing stays aligned.
            WriteText(value);
        }

        internal override byte[] ToBytes()
        {
            // Two null items close the last category and the whole property list. This runs on
            // every ToBytes call, but once the data is finalized the base call ignores these
            // writes.
            if (!noCategoryStarted)
            {
                WriteText(null);
                WriteText(null);
            }

            return base.ToBytes();
        }

        /// <summary>
        /// Returns the data in an encoded string format
        /// </summary>
        /// <returns>The encoded data, or String.Empty if it contains no data</returns>
        public override string ToString()
        {
            return Bytes == null ? string.Empty : Encoding.UTF8.GetString(Bytes, 0, Bytes.Length);
        }
    }

    /// <summary>
    /// A LogEntryData object that holds string data in a grid or table of data
    /// </summary>
    public class TableData : ListData
    {
        internal bool HasColumnNames;
        int columnCount;
        int currentColumn;

        internal TableData() { }

        /// <summary>
        /// Initializes a new TableData object
        /// </summary>
        /// <param name="hasColumnNames">specifies if the first row contains column headers and not normal data</param>
        /// <param name="numColumns">the number of entries that each row will contain</param>
        public TableData(bool hasColumnNames, int numColumns)
            : base()
        {
            // The column count and header flag are written as the first two items, so a reader can
            // parse the rest.
            HasColumnNames = hasColumnNames;
            columnCount = numColumns;
            WriteText(numColumns.ToString());
            WriteText(hasColumnNames.ToString());
        }

        /// <summary>
        /// Add another item to the current row.  Cannot call this more times than the number of columns
        /// </summary>
        /// <param name="value">The value of the entry (cannot be null)</param>
        public void AddRowEntry(string value)
        {
            // Nothing stops writing more items than there are columns, and extra items would push
            // later rows out of alignment.
            WriteText(value);
            currentColumn++;
        }

        /// <summary>
        /// Starts a new row
        /// </summary>
        public void EndRow()
        {
            // Fills the unused columns with empty slots, so every row has exactly the column count
            // of items.
            for (int i = currentColumn; i < columnCount; i++) WriteText(null);
            currentColumn = 0;
        }
    }
}
