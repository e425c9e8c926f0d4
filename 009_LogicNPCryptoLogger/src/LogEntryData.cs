/*
 * Holds the payload of a log entry and converts it to and from bytes and to display text.
 * LogEntryData is the base: ToBytes returns null, ByteCount 0, FromBytes does nothing, and ToText
 * and ToLabeledText show only the entry title. Each subclass stores one value (a string, short,
 * int or byte) and overrides these so that ToBytes and FromBytes round-trip that value, while the
 * text methods combine it with the entry's Title. Numeric types give the same labeled line for
 * ToText and ToLabeledText, and apply a .NET numeric format string in ToFormattedText.
 */
using System;
using System.Text;
using LogicNP.CryptoLogger.Internal;

namespace LogicNP.CryptoLogger
{
	/// <summary>
	/// Class that encapsulates data in log message
	/// It has virtual methods which are overridden in derived classes
	/// to create different types of log messages
	/// </summary>
	public class LogEntryData
	{
        /// <summary>
        /// Initializer
        /// </summary>
		public LogEntryData()
		{			
		}								

		//shared empty byte array
		internal static byte[] EmptyBytes = new byte[0];

		//default data object
		internal static LogEntryData Empty = new LogEntryData();
		
		/// <summary>
		/// Base returns null, meaning no payload; subclasses return their encoded value.
		/// </summary>
		internal virtual byte[] ToBytes()
		{
			return null;
		}

		internal virtual int ByteCount()
		{
			return 0;
		}

		internal virtual void FromBytes(byte[] bytes)
		{
		}

		/// <summary>
		/// Base text is the entry title passed through XmlSettings.DisplayString; the data object
		/// itself contributes nothing.
		/// </summary>
		internal virtual string ToText(LogEntry le)
		{
			return XmlSettings.DisplayString(le.Title);
		}

		internal virtual string ToLabeledText(LogEntry le)
		{
			return XmlSettings.DisplayString(le.Title);
		}

		/// <summary>
		/// Base yields an empty string whatever format is given.
		/// </summary>
		internal virtual string ToFormattedText(LogEntry le, string stringFormat)
		{
			return string.Empty;
		}
	}
}

namespace LogicNP.CryptoLogger.Internal
{
	/// <summary>
	/// Constructed only once, through the static Instance, because the constructor is private; its
	/// ToText body is empty.
	/// </summary>
	internal class EmptyEntryData : LogicNP.CryptoLogger.LogEntryData
	{
		private const string Divider = "_____________________________________________________________________";

		private EmptyEntryData()
		{
		}

		internal static EmptyEntryData Instance = new EmptyEntryData();

		public override string ToString()
		{
			return StringTable.ReadString(8547);
		}

		internal override string ToText(LogicNP.CryptoLogger.LogEntry le)
		{
			return string.Empty;
		}
	}

	internal class StringEntryData : LogicNP.CryptoLogger.LogEntryData
	{
		internal string Value;

		internal StringEntryData()
			: base()
		{
		}

		internal StringEntryData(string str)
			: base()
		{
			Value = str;
		}

		/// <summary>
		/// Null and empty stay distinct: null gives null, empty gives the shared EmptyBytes array
		/// (writing into it would change it for every holder), and anything else gives UTF-8 bytes.
		/// </summary>
		internal override byte[] ToBytes()
		{
			if(Value == null)
				return null;

			if(Value.Length == 0)
				return LogicNP.CryptoLogger.LogEntryData.EmptyBytes;

			return Encoding.UTF8.GetBytes(Value);			
		}

		/// <summary>
		/// Counts two bytes per character of Value, so "hello" gives 10; null gives 0.
		/// </summary>
		internal override int ByteCount()
		{
			if(Value == null)
				return 0;
			
			return Value.Length * 2;
		}

		/// <summary>
		/// Mirrors ToBytes, so a null or empty string comes back as null or string.Empty
		/// respectively after a round trip.
		/// </summary>
		internal override void FromBytes(byte[] bytes)
		{
			if(bytes == null)
				Value = null;
			else if(bytes.Length == 0)
				Value = string.Empty;
			else
				Value = Encoding.UTF8.GetString(bytes, 0, bytes.Length);			
		}

		public override string ToString()
		{
			return Value;
		}								

		internal override string ToText(LogicNP.CryptoLogger.LogEntry le)
		{
			return XmlSettings.DisplayString(Value);
		}

		/// <summary>
		/// A plain string entry labels itself with the title only; LabeledStringEntryData overrides
		/// this to append the value.
		/// </summary>
		internal override string ToLabeledText(LogicNP.CryptoLogger.LogEntry le)
		{			
			return XmlSettings.DisplayString(le.Title);
		}

		internal override string ToFormattedText(LogicNP.CryptoLogger.LogEntry le, string stringFormat)
		{
			return XmlSettings.DisplayString(Value);
		}
	}

	internal class LabeledStringEntryData : StringEntryData
	{		
		internal LabeledStringEntryData()
			: base()
		{
		}

		internal LabeledStringEntryData(string str)
			: base(str)
		{			
		}

		/// <summary>
		/// Joins the title, a separator read from StringTable and the value into one line; ToText
		/// is inherited and still returns the value alone.
		/// </summary>
		internal override string ToLabeledText(LogicNP.CryptoLogger.LogEntry le)
		{
			string[] line = new string[3];

			line[0] = XmlSettings.DisplayString(le.Title);
			line[1] = StringTable.ReadString(8687);
			line[2] = XmlSettings.DisplayString(Value);

			return string.Concat(line);
		}
	}

	internal class ShortEntryData : LogicNP.CryptoLogger.LogEntryData
	{
		private short _data;
		
		internal ShortEntryData()
			: base()
		{
		}

		internal ShortEntryData(short data)
			: base()
		{
			_data = data;
		}

		internal override byte[] ToBytes()
		{			
			return BitConverter.GetBytes(_data);
		}

		internal override int ByteCount()
		{
			return 2;
		}

		/// <summary>
		/// Reads two bytes from offset 0 in the platform byte order that BitConverter.GetBytes
		/// wrote; an array shorter than two bytes makes BitConverter throw.
		/// </summary>
		internal override void FromBytes(byte[] bytes)
		{
			_data = BitConverter.ToInt16(bytes, 0);
		}

		public override string ToString()
		{
			return _data.ToString();
		}			

		internal override string ToLabeledText(LogicNP.CryptoLogger.LogEntry le)
		{
			string[] line = new string[3];

			line[0] = XmlSettings.DisplayString(le.Title);
			line[1] = StringTable.ReadString(8687);
			line[2] = _data.ToString();

			return string.Concat(line);
		}		

		/// <summary>
		/// Numeric payloads have no separate body, so plain text is the same labeled line.
		/// </summary>
		internal override string ToText(LogicNP.CryptoLogger.LogEntry le)
		{
			return ToLabeledText(le);
		}

		/// <summary>
		/// A null or empty format falls back to the default ToString; otherwise the format applies,
		/// e.g. 42 with "D5" gives "00042".
		/// </summary>
		internal override string ToFormattedText(LogicNP.CryptoLogger.LogEntry le, string stringFormat)
		{			
			if(string.IsNullOrEmpty(stringFormat))
				return _data.ToString();
			
			return _data.ToString(stringFormat);
		}
	}

	internal class IntEntryData : LogicNP.CryptoLogger.LogEntryData
	{
		private int _data;
		
		internal IntEntryData()
			: base()
		{
		}

		internal IntEntryData(int data)
			: base()
		{
			_data = data;
		}

		internal override byte[] ToBytes()
		{			
			return BitConverter.GetBytes(_data);
		}

		internal override int ByteCount()
		{
			return 4;
		}

		/// <summary>
		/// Needs at least four bytes from offset 0, read in the same platform byte order that
		/// ToBytes produces.
		/// </summary>
		internal override void FromBytes(byte[] bytes)
		{
			_data = BitConverter.ToInt32(bytes, 0);
		}

		public override string ToString()
		{
			return _data.ToString();
		}

		internal override string ToLabeledText(LogicNP.CryptoLogger.LogEntry le)
		{
			string[] line = new string[3];

			line[0] = XmlSettings.DisplayString(le.Title);
			line[1] = StringTable.ReadString(8687);
			line[2] = _data.ToString();

			return string.Concat(line);
		}

		internal override string ToText(LogicNP.CryptoLogger.LogEntry le)
		{
			return ToLabeledText(le);
		}

		/// <summary>
		/// Same fallback as the short version, e.g. 255 with "X4" gives "00FF".
		/// </summary>
		internal override string ToFormattedText(LogicNP.CryptoLogger.LogEntry le, string stringFormat)
		{			
			if(string.IsNullOrEmpty(stringFormat))
				return _data.ToString();
			
			return _data.ToString(stringFormat);
		}
	}

	internal class ByteEntryData : LogicNP.CryptoLogger.LogEntryData
	{
		private byte _data;
		
		internal ByteEntryData()
			: base()
		{
		}

		internal ByteEntryData(byte data)
			: base()
		{
			_data = data;
		}

		/// <summary>
		/// A single byte has no byte-order concern, so it is copied straight into a one-element
		/// array.
		/// </summary>
		internal override byte[] ToBytes()
		{
			byte[] bytes = new byte[1];
			bytes[0] = _data;
			return bytes;
		}

		internal override int ByteCount()
		{
			return 1;
		}

		internal override void FromBytes(byte[] bytes)
		{
			// Takes only the first byte and ignores any others; an empty array throws
			// IndexOutOfRangeException.
			_data = bytes[0];
		}

		public override string ToString()
		{
			return _data.ToString();
		}
		
		internal override string ToLabeledText(LogicNP.CryptoLogger.LogEntry le)
		{
			string[] line = new string[3];

			line[0] = XmlSettings.DisplayString(le.Title);
			line[1] = StringTable.ReadString(8687);
			line[2] = _data.ToString();

			return string.Concat(line);
		}
				
		internal override string ToText(LogicNP.CryptoLogger.LogEntry le)
		{
			return ToLabeledText(le);
		}

		/// <summary>
		/// Same fallback rule, e.g. 10 with "X2" gives "0A".
		/// </summary>
		internal override string ToFormattedText(LogicNP.CryptoLogger.LogEntry le, string stringFormat)
		{			
			if(string.IsNullOrEmpty(stringFormat))
				return _data.ToString();
			
			return _data.ToString(stringFormat);
		}
	}
}
