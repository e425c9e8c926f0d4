/*
 * Writes log entries to a caller-supplied Stream as text or binary, depending on OutputFormat, and
 * closes that stream when the target is finally closed. The format can change only before the
 * target starts and is stored as an XML attribute. The target counts as open exactly while it
 * holds a stream.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Xml;

namespace LogicNP.CryptoLogger
{
        public class StreamLogTarget : LogTarget
        {
                Stream stream;
                /// <summary>
                /// This field keeps its default value unless OutputFormat or LoadSettings sets it.
                /// </summary>
                internal OutputFormat FormatSetting;

                public StreamLogTarget()
                {
                }

                /// <summary>
                /// Builds a display name from a string-table prefix, then the stream's ToString
                /// result or a string-table placeholder when no stream is set, then a string-table
                /// suffix.
                /// </summary>
                internal override string GetTargetName()
                {
                        string prefix = Internal.StringTable.ReadString(5156);
                        string streamName;

                        if (stream != null)
                        {
                                // Stream does not override ToString, so unless a derived type
                                // does, this is the stream type's full name.
                                streamName = stream.ToString();
                        }
                        else
                        {
                                streamName = Internal.StringTable.ReadString(5221);
                        }

                        return prefix + streamName + Internal.StringTable.ReadString(5230);
                }

                public Stream Stream
                {
                        get { return stream; }
                        // Assigning a new stream does not close the previous one, so the caller
                        // stays responsible for it.
                        set { stream = value; }
                }

                /// <summary>
                /// Closes whatever stream the target holds, including one the caller supplied, and
                /// clears it so IsOpen turns false and a repeated call does nothing.
                /// </summary>
                public override void FinalClose()
                {
                        if (stream != null)
                        {
                                stream.Close();
                                stream = null;
                        }
                }

                public override void WriteLogEntry(LogEntry le)
                {
                        // Binary is the only format with its own writer, and every other
                        // OutputFormat value falls through to text.
                        switch (FormatSetting)
                        {
                                case OutputFormat.Binary:
                                        WriteLogEntryAsBinary(le, stream);
                                        break;

                                default:
                                        WriteLogEntryAsText(le, stream);
                                        break;
                        }
                }

                public override bool IsOpen
                {
                        get
                        {
                                return (stream != null);
                        }
                }

                public OutputFormat OutputFormat
                {
                        get
                        {
                                return FormatSetting;
                        }
                        set
                        {
                                // started comes from the base class. Once it is set, a change is
                                // reported through the logger's RaiseError and the current format
                                // is kept.
                                if (started)
                                {
                                        logger.RaiseError(new Exception(Internal.StringTable.ReadString(5235)));
                                        return;
                                }

                                FormatSetting = value;
                        }
                }

                public override void LoadSettings(System.Xml.XmlNode targetNode)
                {
                        base.LoadSettings(targetNode);

                        // This assigns the field directly, so loading settings does not pass
                        // through the started check in the OutputFormat setter.
                        FormatSetting = Internal.XmlSettings.GetXmlEnumAttribute<OutputFormat>(targetNode, Internal.StringTable.ReadString(5605), FormatSetting);
                }

                public override void SaveSettings(System.Xml.XmlNode targetNode)
                {
                        base.SaveSettings(targetNode);

                        // The format is saved under the same string-table offset that LoadSettings
                        // reads.
                        XmlAttribute attribute = Internal.XmlSettings.AddXmlAttribute(targetNode, Internal.StringTable.ReadString(5605), FormatSetting);
                }
        }
}
