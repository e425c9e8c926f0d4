/*
 * Writes log entries to a file, either as text or as binary, and binary files start with a header:
 * a format GUID, a hash of the key when a password is set, and a version number. When a password
 * is set, all output passes through a Rijndael encryptor whose key comes from that password. After
 * each entry is written, the file is checked and may be replaced when its time period changes or
 * its size limit is passed. Settings are read and written as attributes on an XML node. LogBuffer
 * is a first-in, first-out queue of entries that tracks their total size so it can be flushed or
 * trimmed.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using LogicNP.CryptoLogger.Internal;

namespace LogicNP.CryptoLogger.Internal
{
	internal class FileHeader
	{
		private const int CurrentVersion = 1;
		private int version = 1;

		public FileHeader()
		{
		}

		/// <summary>
		/// Four bytes holding the version 1, in BitConverter's machine byte order, written after
		/// the rest of the header.
		/// </summary>
		private static byte[] VersionBytes = System.BitConverter.GetBytes(1);
		
		internal void WriteVersion(Stream stream)
		{
			stream.Write(VersionBytes, 0, VersionBytes.Length);
		}

		internal static FileHeader Read(Stream stream)
		{
			// Reads a four-byte integer at the stream's current position, so the caller must first
			// move the stream past the GUID and any key hash.
			BinaryReader reader = new BinaryReader(stream);
			FileHeader header = new FileHeader();
			header.version = reader.ReadInt32();
			return header;
		}
	}
}

namespace LogicNP.CryptoLogger
{
	public class FileLogTarget : LogTarget
	{
		internal const string LogFileExtension = ".log";
		internal FileStream FileOutput;
		internal CryptoStream EncryptionStream;
		internal Stream OutputStream;
		internal string BaseFileNameValue;
		internal long MaxFileSizeValue;
		internal LogFileRotation RotationValue;
		internal long LastRotationPeriod;
		internal string FileExtension;
		private string currentFileName;
		internal BinaryWriter Writer;
		internal OutputFormat OutputFormatValue;
		internal bool AppendValue = true;
		internal string PasswordValue = string.Empty;
		
		public FileLogTarget()
		{
		}

		internal static Guid PlainHeaderId = new Guid("84957CC3-BE35-44b7-AFD9-54D6B273ECC0"); // Identifies a binary file that is not encrypted.
		internal static Guid EncryptedHeaderId = new Guid("7CBAED79-FF9F-4765-B27E-40AEC168C9F7"); // Identifies a binary file encrypted with a password.
		
		internal override string GetTargetName()
		{
			return "File: " + GetCurrentFileName() + ", OutputFormat: ";
		}

		public string BaseFileName
		{
			get
			{
				return BaseFileNameValue; 
			}
			set
			{
				// Every setter on this class follows this rule: it changes the value only before
				// the target starts. After that it raises an error through the logger and keeps
				// the old value.
				if (!started)
					BaseFileNameValue = value; 
				else
					logger.RaiseError(new Exception("BaseFileName property can only be set before the target is added to the Log instance."));
			}
		}

		public bool Append
		{
			get
			{
				return AppendValue; 
			}
			set
			{
				if (!started)
					AppendValue = value; 
				else
					logger.RaiseError(new Exception("Append property can only be set before the target is added to the Log instance."));
			}
		}
		
		public long MaxFileSize
		{
			get
			{
				return MaxFileSizeValue; 
			}
			set
			{
				if (!started)
					MaxFileSizeValue = value; 
				else
					logger.RaiseError(new Exception("MaxFileSize property can only be set before the target is added to the Log instance."));
			}
		}
		
		public LogFileRotation LogFileRotation
		{
			get
			{
				return RotationValue; 
			}
			set
			{
				if (!started)
					RotationValue = value; 
				else
					logger.RaiseError(new Exception("LogFileRotation property can only be set before the target is added to the Log instance."));
			}
		}
		
		/// <summary>
		/// Numbers the files from 0001 up and returns the first free name. When no password is set,
		/// an existing file smaller than the limit is also returned so it can be appended to.
		/// Example with a limit of 10240: app.0001.log holds 12000 bytes and is skipped, and
		/// app.0002.log holds 500 bytes and is returned.
		/// </summary>
		private string GetUniqueFileName(string baseName)
		{
			int index = 1;
			while (true)
			{
				string fileName = baseName + "." + index.ToString("0000") + FileExtension;
				if (!File.Exists(fileName))
					return fileName;
				// With a password, existing files are never reused, because Open always truncates
				// encrypted files.
				if (string.IsNullOrEmpty(PasswordValue))
				{
					FileInfo fileInfo = new FileInfo(fileName);
					if (fileInfo.Length < GetMaxFileSize())
						return fileName;
				}
				index++;
			}
		}

		/// <summary>
		/// Returns a number that changes exactly when the period changes, and RotateIfNeeded
		/// compares it with LastRotationPeriod. For EveryMonth in year 10, month 3, the result is
		/// 10*12+3 = 123. Any other rotation value returns 0, which never changes.
		/// </summary>
		private long GetRotationPeriod(DateTime time)
		{
			switch (RotationValue)
			{
				case LogFileRotation.EveryMinute:
					return (GetDayNumber(time)* 24 + time.Hour) * 60 + time.Minute;
				case LogFileRotation.EveryHour:
					return GetDayNumber(time) * 24 + time.Hour;
				case LogFileRotation.EveryDay:
					return GetDayNumber(time);
				case LogFileRotation.EveryMonth:
					return time.Year * 12 + time.Month;
			}
			return 0;
		}

		private int GetDayNumber(DateTime time)
		{
			// Counts whole days since DateTime.MinValue, with the fraction truncated.
			return (int) (time - DateTime.MinValue).TotalDays;
		}
		
		private DateTime GetStartOfWeek(DateTime time)
		{
			int offset = 0;
			switch (time.DayOfWeek)
			{
				case DayOfWeek.Sunday:
					offset = -6;
					break;
				case DayOfWeek.Tuesday:
					offset = -1;
					break;
				case DayOfWeek.Wednesday:
					offset = -2;
					break;
				case DayOfWeek.Thursday:
					offset = -3;
					break;
				case DayOfWeek.Friday:
					offset = -4;
					break;
				case DayOfWeek.Saturday:
					offset = -5;
					break;
			}
			return time.AddDays(offset);
		}

		private string GetDateFormat(LogFileRotation rotation)
		{
			switch (rotation)
			{
				case LogFileRotation.EveryMinute:
					return "_yyyy-MM-dd_HH-mm";
				case LogFileRotation.EveryHour:
					return "_yyyy-MM-dd_HH";
				case LogFileRotation.EveryDay:
					return "_yyyy-MM-dd";
				case LogFileRotation.EveryMonth:
					return "_yyyy-MM";
			}
			return string.Empty;
		}

		private string CreateFileName()
		{
			// The extension is split off so that the date text and the number go before it. A name
			// with no extension gets ".log".
			string baseName = BaseFileNameValue;
			FileExtension = Path.GetExtension(baseName);
			if (!string.IsNullOrEmpty(FileExtension))
				baseName = baseName.Substring(0, baseName.Length - FileExtension.Length);
			else
				FileExtension = ".log";
			string fileName = logger.ResolvePlaceHolders(baseName);
			if (GetDateFormat(RotationValue).Length != 0)
			{
				// Uses UTC, like RotateIfNeeded, so both compute the same period.
				DateTime now = DateTime.UtcNow;
				string dateText = now.ToString(GetDateFormat(RotationValue));
				fileName += "_" + dateText;
				// Records the period that the new file belongs to, so a rotation is triggered when
				// the time leaves it.
				LastRotationPeriod = GetRotationPeriod(now);
			}
			// Without a size limit the name has no number. With a limit, GetUniqueFileName adds
			// both the number and the extension.
			if (GetMaxFileSize() <= 0)
				fileName += FileExtension;
			else
				fileName = GetUniqueFileName(fileName);
			return fileName;
		}
		
		/// <summary>
		/// The size limit in bytes: MaxFileSize when set, else the limit that a MaxFileSize…KB
		/// rotation names.
		/// </summary>
		private long GetMaxFileSize()
		{
			if (MaxFileSizeValue == 0 && RotationValue == LogFileRotation.MaxFileSize15000KB)
				return 15000L * 1024;
			return MaxFileSizeValue;
		}

		public string GetCurrentFileName()
		{
			return currentFileName;
		}
		
		public string Password
		{
			get
			{
				return PasswordValue;
			}
			set
			{
				if (!started)
					PasswordValue = value;
				else
					logger.RaiseError(new Exception("Password property can only be set before the target is added to the Log instance."));
			}
		}
		
		internal static CryptoStream CreateEncryptionStream(FileStream fileStream, byte[] key)
		{
			Rijndael rijndael = Rijndael.Create();
			rijndael.Mode = CipherMode.CBC;
			rijndael.Padding = PaddingMode.PKCS7;
			rijndael.BlockSize = 128;
			rijndael.KeySize = 128;
			// In write mode, data is encrypted as it passes to the file. The last padded block is
			// written only when the stream is closed.
			return new CryptoStream(fileStream, rijndael.CreateEncryptor(key, new byte[16]), CryptoStreamMode.Write);
		}

		protected internal override bool Open()
		{
			// Returns early if the target is already open. A name that is already set is reused,
			// and only StartNewFile clears it to force a new one.
			if (FileOutput != null)
				return true;
			if (string.IsNullOrEmpty(currentFileName))
				currentFileName = CreateFileName();
			byte[] key = null;
			string password = logger.ResolvePlaceHolders(PasswordValue);
			// Append mode is used only without a password. Encrypted files are always truncated
			// and start a new cipher stream.
			FileOutput = new FileStream (currentFileName, AppendValue && string.IsNullOrEmpty(password) ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.Read);
			if (!string.IsNullOrEmpty(password))
			{
				key = XmlSettings.ComputeMd5(password);
				EncryptionStream = CreateEncryptionStream(FileOutput, key);
				OutputStream = EncryptionStream;
			}
			else
				OutputStream = FileOutput;
			// Only binary output gets a header. Text files start directly with entries.
			if (OutputFormatValue == OutputFormat.Binary)
				WriteHeader(key);
			CreateWriter();
			return true;
		}

		internal virtual void WriteHeader(byte[] key)
		{
			// The header goes straight to FileOutput, not through the encryptor, so it stays
			// readable. It is written only to an empty file, so appending to an existing plain
			// file does not add a second header.
			if (FileOutput.Length == 0)
			{
				byte[] headerId;
				if (EncryptionStream != null)
					headerId = EncryptedHeaderId.ToByteArray();
				else
					headerId = PlainHeaderId.ToByteArray();
				FileOutput.Write(headerId, 0, headerId.Length);
				if (EncryptionStream != null)
				{
					byte[] keyHash = XmlSettings.ComputeMd5(key);
					FileOutput.Write(keyHash, 0, keyHash.Length);
				}
				FileHeader header = new FileHeader();
				header.WriteVersion(FileOutput);
			}
		}

		internal virtual void CreateWriter()
		{
			// Writes through OutputStream, which is the encryptor when a password is set.
			Writer = new BinaryWriter(OutputStream);
		}
		
		protected internal override void Close()
		{
			if (OutputStream != null)
			{
				// Closing the outer stream also closes the FileStream beneath it and, when
				// encrypted, writes the final block. The fields are then cleared so Open builds a
				// new file.
				OutputStream.Close();
				OutputStream = null;
				FileOutput = null;
				EncryptionStream = null;
			}
		}
		
		public override bool IsOpen
		{
			get
			{
				// A closed handle counts as not open, even while the FileStream reference is still
				// set.
				if (FileOutput != null)
					return !FileOutput.SafeFileHandle.IsClosed;
				return false;
			}
		}

		internal void RotateIfNeeded()
		{
			// A change of time period rotates first and skips the size check, because the new file
			// is empty.
			if (RotationValue != LogFileRotation.None)
			{
				long period = GetRotationPeriod(DateTime.UtcNow);
				if (LastRotationPeriod != period)
				{
					StartNewFile();
					return;
				}
			}
			if (GetMaxFileSize() != 0)
			{
				// The check uses a strict greater-than after the write, so a file can pass the
				// limit by up to one entry before it is replaced.
				if (FileOutput.Position > GetMaxFileSize())
					StartNewFile();
			}
		}

		private void StartNewFile()
		{
			Close();
			// Clearing the name makes Open call CreateFileName, which builds a new date part or
			// number.
			currentFileName = null;
			Open();
		}
		
		public override void WriteLogEntry(LogEntry le)
		{
			if (OutputFormatValue == OutputFormat.Binary)
				WriteLogEntryAsBinary(le, OutputStream);
			else
				WriteLogEntryAsText(le, OutputStream);
			// The rotation check runs after the write, so the entry that crosses a limit stays in
			// the old file.
			RotateIfNeeded();
		}
		
		public override void SaveSettings(XmlNode targetNode)
		{
			base.SaveSettings(targetNode);
			XmlSettings.AddXmlAttribute(targetNode, "b0d9a1d42f62c470350879bdf9e3f9cfe", (object)AppendValue);
			XmlSettings.AddXmlAttribute(targetNode, "bd7d37c0f943e6c04853d26434360dcaf", (object)RotationValue);
			XmlSettings.AddXmlAttribute(targetNode, "bbc89a40bd279b3b461113e30c55283f8", BaseFileNameValue);
			XmlSettings.AddXmlAttribute(targetNode, "b533b8f7f0e0c285ffb403f53e990b961", (object)MaxFileSizeValue);
			// The password is stored as it was set, with placeholders still unresolved.
			XmlSettings.AddXmlAttribute(targetNode, "bd76b54ab37a8a8e7a1f2c693813ea0de", PasswordValue);
			XmlSettings.AddXmlAttribute(targetNode, "ac1f48dbd870cd3751b9b0d0b94fcc9ad", (object)OutputFormatValue);
		}

		public override void LoadSettings(XmlNode targetNode)
		{
			base.LoadSettings(targetNode);
			// Each value read passes the current value as the default for an attribute that is
			// absent.
			AppendValue = XmlSettings.GetXmlAttribute(targetNode, "b0d9a1d42f62c470350879bdf9e3f9cfe", AppendValue);
			RotationValue = XmlSettings.GetXmlEnumAttribute<LogFileRotation>(targetNode, "bd7d37c0f943e6c04853d26434360dcaf", RotationValue);
			BaseFileNameValue = XmlSettings.GetXmlAttribute(targetNode, "bbc89a40bd279b3b461113e30c55283f8", BaseFileNameValue);
			MaxFileSizeValue = XmlSettings.GetXmlAttribute(targetNode, "b533b8f7f0e0c285ffb403f53e990b961", MaxFileSizeValue);
			PasswordValue = XmlSettings.GetXmlAttribute(targetNode, "bd76b54ab37a8a8e7a1f2c693813ea0de", PasswordValue);
			OutputFormatValue = XmlSettings.GetXmlEnumAttribute<OutputFormat>(targetNode, "ac1f48dbd870cd3751b9b0d0b94fcc9ad", OutputFormatValue);
		}

		public OutputFormat OutputFormat
		{
			get
			{
				return OutputFormatValue;
			}
			set
			{
				if (!started)
					OutputFormatValue = value;
				else
					logger.RaiseError(new Exception("OutputFormat property can only be set before the target is added to the Log instance."));
			}
		}
	}
}

namespace LogicNP.CryptoLogger.Internal
{
	internal class LogNode
	{
		internal LogEntry Record;
		internal LogNode Next;
		
		internal LogNode(LogEntry record)
		{
			Record = record;
		}
	}

	/// <summary>
	/// A singly linked queue: Enqueue adds at the tail and Dequeue removes from the head.
	/// </summary>
	internal class LogBuffer
	{
		internal const int MinBufferSize = 1024;
		internal const int MaxBufferSize = 1048576;
		private LogNode head;
		private LogNode tail;
		internal int TotalSize;
		internal int Count;
		internal string Label;
		/// <summary>
		/// The byte total, from entry.GetSize(), that ShouldFlush and TrimToThreshold compare
		/// against.
		/// </summary>
		internal int FlushThreshold = 10240;
		
		public LogBuffer()
		{
		}

		internal void Reset()
		{
			head = tail = null;
			TotalSize = Count = 0;
		}
		
		internal void Enqueue(LogEntry entry)
		{
			LogNode last = tail;
			// An empty queue has a null tail, so the new node becomes both head and tail.
			if (last == null)
			{
				tail = new LogNode(entry);
				head = tail;
			}
			else
			{
				LogNode node = new LogNode(entry);
				tail.Next = node;
				tail = node;
			}
			// TotalSize adds up entry.GetSize() values. Dequeue subtracts the same amount, so the
			// total stays in step with what is queued.
			TotalSize += entry.GetSize();
			Count++;
		}
		
		internal bool ShouldFlush()
		{
			// Uses a strict greater-than, so a total exactly equal to the threshold does not call
			// for a flush.
			return TotalSize > FlushThreshold;
		}
		
		internal void TrimToThreshold()
		{
			// Drops the oldest entries until the total is at or below the threshold. Example:
			// threshold 10240 and three entries of 4000 bytes, for a total of 12000. Removing the
			// first leaves 8000.
			while (TotalSize > FlushThreshold)
			{
				Dequeue();
			}
		}
		
		internal LogEntry Dequeue()
		{
			LogNode first = head;
			// On an empty queue, returns null and leaves the counts unchanged.
			if (first == null)
				return null;
			LogEntry entry = head.Record;
			head = head.Next;
			// Clearing the tail when the last node leaves lets Enqueue start a new list.
			if (head == null) 
				tail = null;
			TotalSize -= entry.GetSize();
			Count--;
			return entry;
		}
		
		public override string ToString()
		{
			return Label;
		}
	}
}
