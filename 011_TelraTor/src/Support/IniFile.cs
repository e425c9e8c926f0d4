using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

namespace Support
{
    /// <summary>
    /// Reads the add-in's settings files: INI values through kernel32, and values kept in XML
    /// settings files.
    /// </summary>
    internal sealed class IniFile
    {
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringA", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder value, int size, string fileName);

        /// <summary>
        /// The value of key in section of the INI file, or an empty string when the file, the
        /// section or the key is missing.
        /// </summary>
        internal string ReadValue(string section, string key, string fileName)
        {
            StringBuilder value = new StringBuilder(4096);
            GetPrivateProfileString(section, key, string.Empty, value, value.Capacity, fileName);
            return value.ToString();
        }

        /// <summary>
        /// Reads a value stored Base64-encoded in the INI file.
        /// </summary>
        internal string Decrypt(string section, string key, string fileName)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(ReadValue(section, key, fileName)));
        }

        /// <summary>
        /// The text of the element key under the element path section (for example "Main" or
        /// "AMD/Background") in the XML file, or null when there is no such element.
        /// </summary>
        internal string ReadXMLValue(string section, string key, string fileName)
        {
            XmlDocument document = new XmlDocument();
            document.Load(fileName);
            XmlNode node = document.SelectSingleNode("//" + section + "/" + key);
            return node == null ? null : node.InnerText;
        }
    }
}
