/*
 * Keeps a string-to-string table of license keys and persists it through a LicenseChecker's byte
 * storage. Saving turns every entry into a key string and a value string in a LicenseKeyWriter and
 * passes the bytes to the checker. Loading reads the bytes back, splits the UTF-8 text on
 * backquotes and pairs the pieces as key and value. Loading happens at most once per store unless
 * LoadKeys is called directly, and every save path rewrites the whole table.
 */
namespace Support {
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Text;
    
    internal sealed class LicenseKeyStore {
        internal LicenseChecker Storage;
        
        internal Hashtable Entries = new Hashtable();
        
        private bool loaded = false;
        
        public LicenseKeyStore(LicenseChecker storage) {
            Storage = storage;
            }
        
        private void LoadIfNeeded() {
            if (!loaded) {
                LoadKeys();
                loaded = true;
                }
            }
        
        public void Flush() {
            SaveKeys();
            }
        
        internal bool SaveKeys() {
            byte[] data = Serialize();
            
            // An empty table makes the writer return null; it is stored as zero bytes so the
            // storage is still overwritten.
            if (data == null) {
                data = new byte[0];
                }
            
            if (data != null) {
                Storage.c3e7a1a5fd5bc27a58e4b6404aee71194((data));
                }
            
            return false;
            }
        
        internal void LoadKeys() {
            loaded = true;
            
            byte[] data = Storage.c014bbead8f0095c35e96f67384cfcb8f();
            if (data != null) {
                // Zero-length data leaves Entries as it is, so an empty saved table does not clear
                // keys already in memory.
                if (data.Length > 0) {
                    Deserialize(data);
                    }
                }
            }
        
        internal void PersistKeys() {
            SaveKeys();
            }
        
        internal void EnsureLoaded() {
            LoadIfNeeded();
            }
        
        internal void Synchronize() {
            bool saved = SaveKeys();
            }
        
        private byte[] Serialize() {
            LicenseKeyWriter data = new LicenseKeyWriter();
            
            // Each entry becomes two strings in order, key then value, which is what Deserialize
            // relies on when it pairs even and odd items.
            foreach (string key in Entries.Keys) {
                data.WriteString(key.ToString());

                object keyvalue = Entries[key];
                data.WriteString(keyvalue != null ? keyvalue.ToString() : null);
                }
            
            return data.ToBytes();
            }
        
        private void Deserialize(byte[] data) {
            Entries.Clear();
            
            if (data != null) {
                string s = Encoding.UTF8.GetString(data, 0, data.Length);
                ArrayList dataList = SplitKeyList(s);
                // Items pair up as (0,1), (2,3), and so on: the even item is the key and the odd
                // item its value.
                for (int i = 0; i < dataList.Count; i += 2) {
                    Entries[dataList[i]] = dataList[i + 1];
                    }
                }
            }
        
        internal static ArrayList SplitKeyList(string text) {
            ArrayList l = new ArrayList();
            if (text == null || text.Length == 0) {
                return l;
                }
            
            // s0 is where the next backquote search starts and s1 is where the current item began;
            // the two differ only after an escaped backquote.
            int s0 = 0;
            int s1 = s0;
            while (s0 < text.Length) {
                int pos = text.IndexOf('`', s0);
                if (pos == -1) {
                    string tmp = text.Substring(s0, text.Length - s0);
                    tmp = LicenseUtil.ccdaebbfd5f9438c52bf8de1a9af7ee49(tmp);
                    l.Add(tmp);
                    break;
                    }
                
                // A backquote right after a tilde is part of the item, so the search moves past it
                // while s1 stays put; for "a~`b`" the single item is "a~`b", passed to
                // ccdaebbfd5f9438c52bf8de1a9af7ee49.
                if (pos > 0 && text[pos - 1] == '~') {
                    s0 = pos + 1;
                    } else {
                    // Two backquotes in a row give a null item, so "``" splits into two nulls; a
                    // trailing backquote adds no empty item after it.
                    if (pos == s1) {
                        l.Add(null);
                        } else {
                        string tmp = text.Substring(s1, pos - s1);
                        tmp = LicenseUtil.ccdaebbfd5f9438c52bf8de1a9af7ee49(tmp);
                        // Reverses the writer's marker swap: the 215022 string becomes an empty
                        // string and the 215025 string becomes the 215022 string. The last item,
                        // when not followed by a backquote, skips this mapping.
                        if (tmp == StringResourceTable.ReadInternedString(215022)) {
                            tmp = string.Empty;
                            } else if (tmp == StringResourceTable.ReadInternedString(215025)) {
                            tmp = StringResourceTable.ReadInternedString(215022);
                            }
                        
                        l.Add(tmp);
                        }
                    
                    s0 = pos + 1;
                    s1 = s0;
                    }
                }
            
            return l;
            }
        }
}
