/*
 * Builds an in-memory tree from an XmlReader and reads typed attribute values back out of it.
 * Parse walks the reader once and hangs each element under the element that is still open. It
 * returns a nameless root whose children are the top-level elements. Callers navigate with
 * Children, FirstChild, LastChild and FindByName. They read settings with the Get methods, which
 * go through LookupAttribute and fall back to the caller's default when an attribute is missing or
 * does not parse.
 */
namespace Support
{
    internal sealed class ConfigNode
    {
        internal string Name;
        /// <summary>
        /// Stays null until Children is first read; HasChildren, FirstChild, LastChild and
        /// FindByName test for null, so they never allocate the list.
        /// </summary>
        internal System.Collections.ArrayList children;
        internal System.Collections.Hashtable attributes;

        internal ConfigNode() { }

        public override string ToString() { return Name; }

        internal bool HasChildren
        {
            get
            {
                if (children != null) { return children.Count > 0; }
                return false;
            }
        }

        internal System.Collections.ArrayList Children
        {
            get
            {
                if (children == null) { children = new System.Collections.ArrayList(); }
                return children;
            }
        }

        internal ConfigNode FirstChild
        {
            get
            {
                // Gives null for both a null and an empty list; the as cast also gives null if the
                // first entry is not a ConfigNode.
                if (children == null || children.Count < 1) { return null; }
                return children[0] as ConfigNode;
            }
        }

        internal ConfigNode LastChild
        {
            get
            {
                if (children == null || children.Count < 1) { return null; }
                return children[children.Count - 1] as ConfigNode;
            }
        }

        internal System.Collections.Hashtable Attributes
        {
            get
            {
                if (attributes == null) { attributes = new System.Collections.Hashtable(); }
                return attributes;
            }
        }

        /// <summary>
        /// stack holds the open elements, with stack[0] a synthetic root that is never popped.
        /// Example: for &lt;cfg&gt;&lt;item a='1'/&gt;&lt;/cfg&gt;, cfg is added to the root and
        /// pushed, item is added to cfg but not pushed, and &lt;/cfg&gt; pops cfg, leaving the root
        /// with one child. Text, comments and other node types are skipped.
        /// </summary>
        internal static ConfigNode Parse(System.Xml.XmlReader reader)
        {
            System.Collections.ArrayList stack = new System.Collections.ArrayList();
            stack.Add(new ConfigNode());
            while (reader.Read())
            {
                System.Xml.XmlNodeType nodeType = reader.NodeType;
                if (nodeType == System.Xml.XmlNodeType.Element)
                {
                    bool isEmpty = reader.IsEmptyElement;
                    ConfigNode node = new ConfigNode();
                    node.Name = reader.Name;
                    if (reader.HasAttributes)
                    {
                        reader.MoveToFirstAttribute();
                        // Keys are local names, so prefixes are dropped; two attributes sharing a
                        // local name make Hashtable.Add throw, and Parse does not catch it.
                        node.Attributes.Add(reader.LocalName, reader.Value);
                        while (reader.MoveToNextAttribute())
                        {
                            node.Attributes.Add(reader.LocalName, reader.Value);
                        }
                    }
                    ConfigNode parent = stack[stack.Count - 1] as ConfigNode;
                    parent.Children.Add(node);
                    // An empty element such as <a/> raises no EndElement, so pushing it would
                    // leave the stack one level too deep.
                    if (!isEmpty)
                    {
                        stack.Add(node);
                    }
                }
                else if (nodeType == System.Xml.XmlNodeType.EndElement)
                {
                    stack.RemoveAt(stack.Count - 1);
                }
            }
            return stack[0] as ConfigNode;
        }

        /// <summary>
        /// Checks direct children only, with a case-sensitive ordinal compare, and returns an empty
        /// list rather than null when nothing matches.
        /// </summary>
        internal System.Collections.ArrayList FindByName(string name)
        {
            System.Collections.ArrayList matches = new System.Collections.ArrayList();
            if (children == null) return matches;
            foreach (ConfigNode child in children)
            {
                if (child.Name == name)
                {
                    matches.Add(child);
                }
            }
            return matches;
        }

        /// <summary>
        /// Any exception leaves the default, so "abc" (format) and "3000000000" (overflow) both
        /// give defaultValue; invariant parsing turns "12" into 12, while "1,000" gives the
        /// default.
        /// </summary>
        internal int GetInt(string key, int defaultValue)
        {
            int result = defaultValue;
            try
            {
                string text = LookupAttribute(key);
                if (text != null)
                {
                    result = int.Parse(text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                }
            }
            catch { }
            return result;
        }

        internal long GetLong(string key, long defaultValue)
        {
            long result = defaultValue;
            try
            {
                string text = LookupAttribute(key);
                if (text != null)
                {
                    result = long.Parse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                }
            }
            catch { }
            return result;
        }

        /// <summary>
        /// With invariant culture, "1.5" reads as 1.5 on any machine, and "1,5" treats the comma as
        /// a group separator and gives 15.
        /// </summary>
        internal float GetFloat(string key, float defaultValue)
        {
            float result = defaultValue;
            try
            {
                string text = LookupAttribute(key);
                if (text != null)
                {
                    result = float.Parse(text, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                }
            }
            catch { }
            return result;
        }

        /// <summary>
        /// The attribute holds a tick count, not a formatted date; a negative count or one past
        /// DateTime.MaxValue makes the constructor throw, and the default is returned.
        /// </summary>
        internal System.DateTime GetDateTime(string key, System.DateTime defaultValue)
        {
            System.DateTime result = defaultValue;
            try
            {
                string text = LookupAttribute(key);
                if (text != null)
                {
                    long ticks = long.Parse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    result = new System.DateTime(ticks);
                }
            }
            catch { }
            return result;
        }

        /// <summary>
        /// bool.Parse takes only True or False in any case, so "1" or "yes" yields the default.
        /// </summary>
        internal bool GetBool(string key, bool defaultValue)
        {
            bool result = defaultValue;
            try
            {
                string text = LookupAttribute(key);
                if (text != null)
                {
                    result = bool.Parse(text);
                }
            }
            catch { }
            return result;
        }

        /// <summary>
        /// An empty attribute value comes back as an empty string, not as the default.
        /// </summary>
        internal string GetString(string key, string defaultValue)
        {
            string result = defaultValue;
            try
            {
                string text = LookupAttribute(key);
                if (text != null)
                {
                    result = text;
                }
            }
            catch { }
            return result;
        }

        /// <summary>
        /// A null key makes the Hashtable indexer throw, which every Get method turns into its
        /// default; the string cast holds for the values Parse stores.
        /// </summary>
        private string LookupAttribute(string key)
        {
            if (attributes == null) return null;
            object value = attributes[key];
            if (value == null) return null;
            return (string)value;
        }
    }
}
