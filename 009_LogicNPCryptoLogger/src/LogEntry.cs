/*
 * Holds one log record: level, type, optional title, the session, application, host, thread and
 * process it came from, a timestamp, and a typed payload in DataValue. WriteTo serializes the
 * record to a BinaryWriter and ReadFrom rebuilds it in the same field order, using flag bits to
 * mark whether a title and payload bytes follow. ReadFrom picks the payload class from the entry
 * type and hands it the bytes to decode; ToString and GetSize also defer to that payload.
 */
using System;
using System.IO;
using LogicNP.CryptoLogger.Internal;

namespace LogicNP.CryptoLogger {
  public class LogEntry {
    /// <summary>
    /// Bit field shared by WriteTo and ReadFrom: bit 1 marks payload bytes, bit 4 marks a title.
    /// </summary>
    internal PipeOptions FlagsValue;
    internal LogEntryData DataValue;
    internal LogEntryType TypeValue;
    internal LogEntryLevel LevelValue;

    internal string TitleValue;
    internal DateTime TimeStampValue;
    internal string SessionNameValue;
    internal string AppNameValue;
    internal string HostNameValue;
    internal int ThreadIdValue;
    internal int ProcessIdValue;
    internal Logger logger;

    internal LogEntry() {
    }

    /// <summary>
    /// Context fields keep their defaults here; SessionNameValue, AppNameValue and HostNameValue
    /// must be non-null before WriteTo, since BinaryWriter.Write(string) throws on null.
    /// </summary>
    internal LogEntry(string title, LogEntryLevel level, LogEntryType type, LogEntryData rep) {
      this.DataValue = rep;
      this.TypeValue = type;
      this.LevelValue = level;
      this.TitleValue = title;
    }

    public LogEntryLevel Level {
      get {
        return this.LevelValue;
      }
    }

    public string Title {
      get {
        return this.TitleValue;
      }
    }

    public DateTime TimeStamp {
      get {
        return this.TimeStampValue;
      }
    }

    public string SessionName {
      get {
        return this.SessionNameValue;
      }
    }

    public string AppName {
      get {
        return this.AppNameValue;
      }
    }

    public string HostName {
      get {
        return this.HostNameValue;
      }
    }

    public int ThreadID {
      get {
        return this.ThreadIdValue;
      }
    }

    public int ProcessID {
      get {
        return this.ProcessIdValue;
      }
    }

    public LogEntryType Type {
      get {
        return this.TypeValue;
      }
    }

    /// <summary>
    /// DataValue stays null after the parameterless constructor until ReadFrom sets it, so ToString
    /// throws before then.
    /// </summary>
    public override string ToString() {
      return this.DataValue.ToLabeledText(this);
    }

    /*
    ** Returns the size of this object in Bytes.
    */
    internal int GetSize() {
      // Adds two bytes per UTF-16 character of each non-empty string to the payload's own byte
      // count; a title of "Hi" adds 4.
      int retVal = this.DataValue.ByteCount();
      if(!String.IsNullOrEmpty(this.TitleValue)) {
        retVal = retVal + this.TitleValue.Length * 2; // Every character uses TWO bytes of storage.
      }

      if(!String.IsNullOrEmpty(this.SessionNameValue)) {
        retVal = retVal + this.SessionNameValue.Length * 2;
      }
      if(!String.IsNullOrEmpty(this.AppNameValue)) {
        retVal = retVal + this.AppNameValue.Length * 2;
      }
      if(!String.IsNullOrEmpty(this.HostNameValue)) {
        retVal = retVal + this.HostNameValue.Length * 2;
      }
      if(!String.IsNullOrEmpty(this.SessionNameValue)) {
        retVal = retVal + this.SessionNameValue.Length * 2;
      }
      return retVal;
    }

    internal void WriteTo(BinaryWriter bw) {
      // A null from ToBytes means no payload section at all; flag 1 is set only when bytes exist,
      // so ReadFrom knows to read a length.
      byte[] encryptedBytes = this.DataValue.ToBytes();
      if(encryptedBytes != null) {
        this.FlagsValue = (PipeOptions) (((byte) this.FlagsValue) | 1); // Has Data
      }
      bool hasTitle = this.TitleValue != null;
      if(hasTitle) {
        this.FlagsValue = (PipeOptions) (((byte) this.FlagsValue) | 4); // Has Title
      }

      // Layout: flags, level and type as single bytes, thread and process ids as Int32, optional
      // title, then session, application and host as length-prefixed strings, ticks as Int64, then
      // optional payload length and bytes. Level and type values above 255 are cut to one byte.
      bw.Write((byte) this.FlagsValue);
      bw.Write((byte) this.LevelValue);
      bw.Write((byte) this.TypeValue);
      bw.Write(this.ThreadIdValue);
      bw.Write(this.ProcessIdValue);

      if(hasTitle) {
        bw.Write(this.TitleValue);
      }

      bw.Write(this.SessionNameValue);
      bw.Write(this.AppNameValue);
      bw.Write(this.HostNameValue);
      // Ticks keep full precision but not DateTimeKind; ReadFrom rebuilds the value with kind
      // Unspecified.
      bw.Write(this.TimeStampValue.Ticks);

      if(encryptedBytes != null) {
        // The length is written even when zero, so an empty payload stays distinct from an absent
        // one: ReadFrom gives EmptyBytes for zero and null when flag 1 is clear.
        bw.Write(encryptedBytes.Length);

        if(encryptedBytes.Length > 0) {
          bw.Write(encryptedBytes);
        }
      }
    }

    internal void ReadFrom(BinaryReader br) {
      // Reads must follow WriteTo's order exactly; any shift misreads every later field.
      this.FlagsValue = (PipeOptions) br.ReadByte();
      this.LevelValue = (LogEntryLevel) br.ReadByte();
      this.TypeValue = (LogEntryType) br.ReadByte();
      this.ThreadIdValue = br.ReadInt32();
      this.ProcessIdValue = br.ReadInt32();

      if(((byte) this.FlagsValue & 4) != 0) {
        this.TitleValue = br.ReadString();
      } else {
        this.TitleValue = null;
      }

      this.SessionNameValue = br.ReadString();
      this.AppNameValue = br.ReadString();
      this.HostNameValue = br.ReadString();
      this.TimeStampValue = new DateTime(br.ReadInt64());

      byte[] encryptedBytes = null;
      if(((byte) this.FlagsValue & 1) != 0) {
        int dataLen = br.ReadInt32();
        // A zero or negative length gives EmptyBytes; at stream end ReadBytes returns fewer bytes
        // than dataLen instead of throwing.
        if(dataLen > 0) {
          encryptedBytes = br.ReadBytes(dataLen);
        } else {
          encryptedBytes = LogEntryData.EmptyBytes;
        }
      }

      // Several types share one payload class, such as Assert, Conditional, Exception and Text
      // with StringEntryData, or Buffer, Bitmap and Icon with BytesEntry; an unrecognized type
      // byte falls to the default branch rather than failing.
      switch (this.TypeValue) {
        case LogEntryType.Assert:
        case LogEntryType.Conditional:
        this.DataValue = new StringEntryData();
        break;

        case LogEntryType.Int:
        this.DataValue = new IntEntryData();
        break;

        case LogEntryType.UInt:
        this.DataValue = new UIntEntry();
        break;

        case LogEntryType.Short:
        this.DataValue = new ShortEntryData();
        break;

        case LogEntryType.UShort:
        this.DataValue = new UShortEntry();
        break;

        case LogEntryType.Long:
        this.DataValue = new LongEntry();
        break;

        case LogEntryType.ULong:
        this.DataValue = new ULongEntry();
        break;

        case LogEntryType.Char:
        this.DataValue = new CharEntry();
        break;

        case LogEntryType.Bool:
        this.DataValue = new BoolEntry();
        break;

        case LogEntryType.Byte:
        this.DataValue = new ByteEntryData();
        break;

        case LogEntryType.Datetime:
        this.DataValue = new DateTimeEntry();
        break;

        case LogEntryType.Buffer:
        this.DataValue = new BytesEntry();
        break;

        case LogEntryType.Float:
        this.DataValue = new FloatEntry();
        break;

        case LogEntryType.Double:
        this.DataValue = new DoubleEntry();
        break;

        case LogEntryType.Properties:
        this.DataValue = new PropertiesData();
        break;

        case LogEntryType.Assigned:
        this.DataValue = new FlaggedBoolEntry();
        break;

        case LogEntryType.Bitmap:
        case LogEntryType.Icon:
          this.DataValue = new BytesEntry();
          break;

        case LogEntryType.Exception:
          this.DataValue = new StringEntryData();
          break;

        case LogEntryType.Separator:
          // A single shared instance is used for every separator entry.
          this.DataValue = EmptyEntryData.Instance;
          break;

        case LogEntryType.String:
          this.DataValue = new LabeledStringEntryData();
          break;

        case LogEntryType.List:
          this.DataValue = new ListData();
          break;

        case LogEntryType.Table:
          this.DataValue = new TableData();
          break;

        case LogEntryType.Text:
          this.DataValue = new StringEntryData();
          break;
          
        case LogEntryType.EnterProcess:
        case LogEntryType.LeaveProcess:
        case LogEntryType.EnterThread:
        case LogEntryType.LeaveThread:
        case LogEntryType.LoggerError:
        default:
          this.DataValue = LogEntryData.Empty;
          break;
      }

      // FromBytes also runs on the shared separator and default instances, and receives null when
      // no payload was written.
      this.DataValue.FromBytes(encryptedBytes);
    }
  }
}
