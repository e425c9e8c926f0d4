/*
 * Log target that sends each entry in binary form over a TCP connection opened and closed through
 * TcpConnection. Host and port can change only before the target starts; later changes are
 * reported through logger.RaiseError and ignored. Both settings are saved as XML attributes and
 * read back with their current values as defaults.
 */
using System;
using System.Net.Sockets;
using System.Xml;
using LogicNP.CryptoLogger.Internal;

namespace LogicNP.CryptoLogger {
  public class TcpLogTarget : LogTarget {
    internal const int DefaultPort = 499;
    internal TcpConnection Connection;
    internal string HostNameValue;
    /// <summary>
    /// Port is an object: the default is a boxed int, the setter takes any value, and LoadSettings
    /// stores an int.
    /// </summary>
    internal object PortValue = DefaultPort;

    public TcpLogTarget() {
      this.Connection = new TcpConnection(this);
    }

    internal override string GetTargetName() {
      return StringTable.ReadString(5763) + this.HostName + StringTable.ReadString(5826) + this.Port + StringTable.ReadString(5230);
    }

    public string HostName {
      get {
        return this.HostNameValue;
      } set {
        if(this.started) {
          logger.RaiseError(new Exception(StringTable.ReadString(5849)));
        } else {
          this.HostNameValue = value;
        }
      }
    }

    public object Port {
      get {
        return this.PortValue;
      } set {
        if(this.started) {
          logger.RaiseError(new Exception(StringTable.ReadString(6211)));
        } else {
          this.PortValue = value;
        }
      }
    }

    protected internal override bool Open() {
      return this.Connection.Connect();
    }

    protected internal override void Close() {
      this.Connection.Close();
    }

    public override void WriteLogEntry(LogEntry le) {
      base.WriteLogEntryAsBinary(le, this.Connection);
    }

    public override bool IsOpen {
      get {
        // Client is null until a connection exists; TcpClient.Connected reflects the socket state
        // as of its last operation.
        TcpClient socket = this.Connection.Client;
        if(socket != null) {
          return this.Connection.Client.Connected;
        } else {
          return false;
        }
      }
    }

    public override void SaveSettings(XmlNode targetNode) {
      base.SaveSettings(targetNode);
      // A null host writes no attribute, so loading keeps the current value.
      XmlAttribute attr = XmlSettings.AddXmlAttribute(targetNode, StringTable.ReadString(6565), this.HostNameValue);
      XmlAttribute attr2 = XmlSettings.AddXmlAttribute(targetNode, StringTable.ReadString(6582), this.PortValue);
    }

    public override void LoadSettings(XmlNode targetNode) {
      base.LoadSettings(targetNode);
      this.HostNameValue = XmlSettings.GetXmlAttribute(targetNode, StringTable.ReadString(6565), this.HostNameValue);
      int port;
      // The current port, as text, is the fallback: "8080" stores 8080, while a non-numeric value,
      // or a null port turned into an empty string, leaves PortValue unchanged.
      if(int.TryParse(XmlSettings.GetXmlAttribute(targetNode, StringTable.ReadString(6582), Convert.ToString(this.PortValue)), out port)) {
        this.PortValue = port;
      }
    }
  }
}
