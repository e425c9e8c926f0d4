/*
 * Static helpers for reading and writing settings as XML attributes and for shaping text. The
 * typed attribute readers fall back to the caller's default when an attribute is absent or
 * unreadable, and the writer skips null values, so a setting that was never written loads as that
 * default. The other helpers swap two table-loaded strings, compare byte arrays, hash with MD5,
 * join and split lists, and turn a wildcard rule into a regular expression.
 */
using System;
using System.Text;

namespace LogicNP.CryptoLogger.Internal {
  internal class XmlSettings {
    internal const char EscapeChar = '`';
    internal const char TildeChar = '~';
    internal const string BangPrefix = "!";
    internal const string TildeBangPrefix = "~!";
    internal const string NullMarker = "{Null}";
    internal const string EmptyMarker = "{Empty}";
    internal const string NullArgumentMessage = "Argument to LogXXX method was 'null'";
    internal const string NullArgumentErrorMessage = "ERROR: Argument to LogXXX method was 'null'";

    public XmlSettings() {
    }

    /// <summary>
    /// Read from the string table once, at type initialization. Encode turns BacktickReplacement
    /// into TildeReplacement and Decode reverses it, so text that already held TildeReplacement
    /// also decodes to BacktickReplacement.
    /// </summary>
    internal static string TildeReplacement = StringTable.ReadString(5734);

    internal static string BacktickReplacement = StringTable.ReadString(5737);
    internal static string EmptyReplacement = StringTable.ReadString(5742);

    /// <summary>
    /// Null and empty map to two different table strings so the two cases stay distinguishable; any
    /// other string is returned as is.
    /// </summary>
    internal static string DisplayString(string s) {
      if(s == null) {
        return StringTable.ReadString(5687);
      } else if(s.Length == 0) {
        return StringTable.ReadString(5700);
      } else {
        return s;
      }
    }

    internal static string Decode(string data) {
      if(data.Contains(TildeReplacement)) {
        return data.Replace(TildeReplacement, BacktickReplacement);
      }

      return data;
    }

    /// <summary>
    /// Replace is called directly on data, so a null argument throws here. An empty
    /// BacktickReplacement (a string table without strings) leaves nothing to replace.
    /// </summary>
    internal static string Encode(string data) {
      if(BacktickReplacement.Length == 0) {
        return data;
      }

      return data.Replace(BacktickReplacement, TildeReplacement);
    }

    /// <summary>
    /// Different lengths return false without reading any byte; otherwise {1,2} against {1,3} stops
    /// at index 1. A null array throws here, outside the catch in BytesEqualAt.
    /// </summary>
    internal static bool BytesEqual(byte[] a, byte[] b) {
      if(a.Length != b.Length) {
        return false;
      }

      return BytesEqualAt(a, 0, b, 0, a.Length);
    }

    /// <summary>
    /// Any exception in the loop, such as offset plus length running past an array, is caught and
    /// reported as false: a 4-byte array at aOffset 2 with length 3 fails at index 4. A length of
    /// zero or less returns true.
    /// </summary>
    internal static bool BytesEqualAt(byte[] a, int aOffset, byte[] b, int bOffset, int length) {
      try {
        for(int index = 0; index < length; index++) {
          byte x = a[aOffset + index];
          byte y = b[bOffset + index];
          if(x != y) {
            return false;
          }
        }

        return true;
      } catch {
      }

      return false;
    }

    /// <summary>
    /// node.OwnerDocument is null for an XmlDocument itself, so node must be a node within a
    /// document; the new child is returned.
    /// </summary>
    internal static System.Xml.XmlNode AddXmlElement(System.Xml.XmlNode node, string name) {
      System.Xml.XmlNode childNode = node.OwnerDocument.CreateElement(name);
      System.Xml.XmlNode retVal = node.AppendChild(childNode);
      return childNode;
    }

    /// <summary>
    /// A null value, or an empty name (a string table without strings), writes no attribute and
    /// returns null. The setting is then simply absent, and the matching GetXmlAttribute falls
    /// back to its default.
    /// </summary>
    internal static System.Xml.XmlAttribute AddXmlAttribute(System.Xml.XmlNode node, string name, object val) {
      if(val == null || name.Length == 0) {
        return null;
      }

      System.Xml.XmlAttribute attributeNode = node.OwnerDocument.CreateAttribute(name);
      attributeNode.Value = val.ToString();
      node.Attributes.Append(attributeNode);
      return attributeNode;
    }

    /// <summary>
    /// Each GetXmlAttribute overload works this way: a missing attribute, a value that fails to
    /// parse or overflows, or a null node leaves defaultValue, because the catch swallows every
    /// exception; "abc" here gives the default.
    /// </summary>
    internal static int GetXmlAttribute(System.Xml.XmlNode node, string name, int defaultValue) {
      int retVal = defaultValue;
      try {
        System.Xml.XmlAttribute attributeNode = node.Attributes[name];
        if(attributeNode != null) {
          retVal = Int32.Parse(attributeNode.Value);
        }
      } catch {
      }

      return retVal;
    }

    /// <summary>
    /// "70000" overflows Int16.Parse, so the default comes back rather than a truncated number.
    /// </summary>
    internal static System.Int16 GetXmlAttribute(System.Xml.XmlNode node, string name, short defaultValue) {
      System.Int16 retVal = defaultValue;
      try {
        System.Xml.XmlAttribute attributeNode = node.Attributes[name];
        if(attributeNode != null) {
          retVal = System.Int16.Parse(attributeNode.Value);
        }
      } catch {
      }

      return retVal;
    }

    /// <summary>
    /// Boolean.Parse accepts only True or False, in any case and with surrounding white space; "1"
    /// gives the default.
    /// </summary>
    internal static bool GetXmlAttribute(System.Xml.XmlNode node, string name, bool defaultValue) {
      bool retVal = defaultValue;
      try {
        System.Xml.XmlAttribute attributeNode = node.Attributes[name];
        if(attributeNode != null) {
          retVal = Boolean.Parse(attributeNode.Value);
        }
      } catch {
      }

      return retVal;
    }

    /// <summary>
    /// "-1" overflows UInt32.Parse and gives the default.
    /// </summary>
    internal static uint GetXmlAttribute(System.Xml.XmlNode node, string name, uint defaultValue) {
      uint retVal = defaultValue;
      try {
        System.Xml.XmlAttribute attributeNode = node.Attributes[name];
        if(attributeNode != null) {
          retVal = UInt32.Parse(attributeNode.Value);
        }
      } catch {
      }

      return retVal;
    }

    internal static long GetXmlAttribute(System.Xml.XmlNode node, string name, long defaultValue) {
      Int64 retVal = defaultValue;
      try {
        System.Xml.XmlAttribute attributeNode = node.Attributes[name];
        if(attributeNode != null) {
          retVal = Int64.Parse(attributeNode.Value);
        }
      } catch {
      }

      return retVal;
    }

    internal static string GetXmlAttribute(System.Xml.XmlNode node, string name, string defaultValue) {
      string retVal = defaultValue;
      try {
        System.Xml.XmlAttribute attributeNode = node.Attributes[name];
        if(attributeNode != null) {
          retVal = attributeNode.Value;
        }
      } catch {
      }

      return retVal;
    }

    /// <summary>
    /// The attribute holds a tick count, not a formatted date; ticks outside DateTime's range throw
    /// and give the default.
    /// </summary>
    internal static System.DateTime GetXmlAttribute(System.Xml.XmlNode node, string name, DateTime defaultValue) {
      DateTime retVal = defaultValue;
      try {
        System.Xml.XmlAttribute attributeNode = node.Attributes[name];
        if(attributeNode != null) {
          Int64 val = Int64.Parse(attributeNode.Value);
          retVal = new DateTime(val);
        }
      } catch {
      }

      return retVal;
    }

    internal static System.Guid GetXmlAttribute(System.Xml.XmlNode node, string name, Guid defaultValue) {
      Guid retVal = defaultValue;
      try {
        System.Xml.XmlAttribute attributeNode = node.Attributes[name];
        if(attributeNode != null) {
          retVal = new Guid(attributeNode.Value);
        }
      } catch {
      }

      return retVal;
    }

    /// <summary>
    /// Enum.Parse takes a member name, comma-separated names, or a number, and matches names
    /// case-sensitively; a wrong-case name gives the default.
    /// </summary>
    internal static T GetXmlEnumAttribute<T>(System.Xml.XmlNode node, string name,T defaultValue) {
      T retVal = defaultValue;
      try {
        System.Xml.XmlAttribute attributeNode = node.Attributes[name];
        if(attributeNode != null) {
          retVal = (T) Enum.Parse(typeof(T), attributeNode.Value);
        }
      } catch {
      }

      return retVal;
    }

    internal static byte[] ComputeMd5(string value) {
      byte[] curBytes = System.Text.Encoding.UTF8.GetBytes(value);
      return ComputeMd5(curBytes);
    }

    internal static byte[] ComputeMd5(byte[] value) {
      System.Security.Cryptography.MD5 myMD5Obj = System.Security.Cryptography.MD5.Create();

      // TransformFinalBlock hashes the whole array as the final block, which finalizes the digest;
      // only then can Hash be read.
      byte[] retbuf = myMD5Obj.TransformFinalBlock(value, 0, value.Length);
      return myMD5Obj.Hash;
    }
    
    internal static string JoinToString(System.Collections.IEnumerable originalValue) {
      if(originalValue == null) {
        return String.Empty;
      }

      StringBuilder retVal = new StringBuilder();
      // The table-read separator is added only once the builder already holds text, and a null
      // item throws.
      foreach(object curValue in originalValue) {
        if(retVal.Length > 0) {
          retVal.Append(StringTable.ReadString(5715));
        }
        retVal.Append(curValue.ToString());
      }

      return retVal.ToString();
    }

    internal static string[] SplitCsv(string str) {
      return SplitTrimmed(str, ',');
    }

    internal static string[] SplitTrimmed(string str, char separator) {
      // Null or empty input gives a zero-length array, not one empty element; parts are trimmed
      // and empty parts kept, so "a, ,b" gives a, an empty string and b.
      if(String.IsNullOrEmpty(str)) {
        return new string[0];
      } else {
        string[] parsedValues = str.Split(separator);
        for(int index = 0; index < parsedValues.Length; index++) {
          parsedValues[index] = parsedValues[index].Trim();
        }

        return parsedValues;
      }
    }

    internal static string EscapeWildcards(string rule) {
      // The converted rule sits between table-read start and end fragments; '*' and '?' become
      // table-read fragments, and every other character goes through Regex.Escape so it matches
      // literally.
      StringBuilder regex = new StringBuilder(rule.Length + 8);
      regex.Append(StringTable.ReadString(5720));

      for(int i = 0; i < rule.Length; i++) {
        char c = rule[i];
        switch(c) {
          case '*':
            regex.Append(StringTable.ReadString(5723));
            break;

          case '?':
            regex.Append(StringTable.ReadString(5728));
            break;

          case '\\':
            // A backslash makes the next character literal, even '*' or '?', and ++i consumes it
            // so it is not converted again; a trailing backslash is dropped. The rule a\*b yields
            // a, an escaped star and b.
            if(i < rule.Length - 1) {
              regex.Append(System.Text.RegularExpressions.Regex.Escape(rule[++i].ToString()));
            }
            break;

          default:
            regex.Append(System.Text.RegularExpressions.Regex.Escape(rule[i].ToString()));
            break;
        }
      }

      regex.Append(StringTable.ReadString(5731));
      return regex.ToString();
    }
  }
}
