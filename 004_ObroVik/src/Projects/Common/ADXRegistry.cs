using System;
using Microsoft.Win32;

namespace ObroVik.Projects.Common
{
	/// <summary>
	/// A registry key opened from one of the root keys: CurrentKey is null when the key does not
	/// exist. Disposing closes the opened key; the roots themselves are never closed.
	/// </summary>
	internal class ADXRegistry : IDisposable
	{
		private RegistryKey currentKey;
		private readonly bool closable;

		private ADXRegistry(RegistryKey key, bool closable)
		{
			this.currentKey = key;
			this.closable = closable;
		}

		public RegistryKey CurrentKey
		{
			get { return currentKey; }
		}

		public static ADXRegistry ClassesRoot { get { return new ADXRegistry(Registry.ClassesRoot, false); } }
		public static ADXRegistry CurrentUser { get { return new ADXRegistry(Registry.CurrentUser, false); } }
		public static ADXRegistry LocalMachine { get { return new ADXRegistry(Registry.LocalMachine, false); } }

		public static ADXRegistryKey ClassesRoot32 { get { return ADXRegistryKey.OpenRoot(RegistryHive.ClassesRoot, RegistryView.Registry32); } }
		public static ADXRegistryKey ClassesRoot64 { get { return ADXRegistryKey.OpenRoot(RegistryHive.ClassesRoot, RegistryView.Registry64); } }
		public static ADXRegistryKey CurrentUser32 { get { return ADXRegistryKey.OpenRoot(RegistryHive.CurrentUser, RegistryView.Registry32); } }
		public static ADXRegistryKey CurrentUser64 { get { return ADXRegistryKey.OpenRoot(RegistryHive.CurrentUser, RegistryView.Registry64); } }
		public static ADXRegistryKey LocalMachine32 { get { return ADXRegistryKey.OpenRoot(RegistryHive.LocalMachine, RegistryView.Registry32); } }
		public static ADXRegistryKey LocalMachine64 { get { return ADXRegistryKey.OpenRoot(RegistryHive.LocalMachine, RegistryView.Registry64); } }

		/// <summary>Opens a subkey of this key; a missing key gives an ADXRegistry whose CurrentKey is null.</summary>
		public ADXRegistry OpenKey(string name, bool writable)
		{
			RegistryKey key = null;
			if (currentKey != null)
			{
				try
				{
					key = currentKey.OpenSubKey(name, writable);
				}
				catch (System.Security.SecurityException)
				{
				}
			}
			return new ADXRegistry(key, true);
		}

		/// <summary>Opens or creates a subkey of this key for writing.</summary>
		public ADXRegistry CreateKey(string name)
		{
			return new ADXRegistry(currentKey == null ? null : currentKey.CreateSubKey(name), true);
		}

		public void Dispose()
		{
			if (closable && currentKey != null)
				currentKey.Close();
			currentKey = null;
		}
	}

	/// <summary>
	/// A key in one registry view (32- or 64-bit). It remembers its root and path so that
	/// SwapPlatform can reopen it in the other view. Errors are reported by return values.
	/// </summary>
	internal class ADXRegistryKey : IDisposable
	{
		private RegistryKey key;
		private readonly RegistryHive hive;
		private RegistryView view;
		private readonly string name;
		private readonly bool writable;
		private readonly bool closable;

		private ADXRegistryKey(RegistryKey key, RegistryHive hive, RegistryView view, string name, bool writable, bool closable)
		{
			this.key = key;
			this.hive = hive;
			this.view = view;
			this.name = name;
			this.writable = writable;
			this.closable = closable;
		}

		internal static ADXRegistryKey OpenRoot(RegistryHive hive, RegistryView view)
		{
			return new ADXRegistryKey(RegistryKey.OpenBaseKey(hive, view), hive, view, string.Empty, true, true);
		}

		public string Name { get { return name; } }

		public ADXTargetRegistryHive TargetRegistryHive
		{
			get { return view == RegistryView.Registry64 ? ADXTargetRegistryHive.trh64Bits : ADXTargetRegistryHive.trh32Bits; }
		}

		private string Combine(string subKeyName)
		{
			return name.Length == 0 ? subKeyName : name + @"\" + subKeyName;
		}

		/// <summary>Null for an empty name or a key that does not exist.</summary>
		public ADXRegistryKey OpenSubKey(string subKeyName, bool writable)
		{
			if (Utilities.IsNullOrEmpty(subKeyName) || key == null)
				return null;
			RegistryKey sub = key.OpenSubKey(subKeyName, writable);
			if (sub == null)
				return null;
			return new ADXRegistryKey(sub, hive, view, Combine(subKeyName), writable, true);
		}

		/// <summary>Opens or creates a writable subkey; null for an empty name.</summary>
		public ADXRegistryKey CreateSubKey(string subKeyName)
		{
			if (Utilities.IsNullOrEmpty(subKeyName) || key == null)
				return null;
			RegistryKey sub = key.CreateSubKey(subKeyName);
			return new ADXRegistryKey(sub, hive, view, Combine(subKeyName), true, true);
		}

		/// <summary>Deletes a subkey; without recursive a key that has subkeys stays. Never throws.</summary>
		public bool DeleteSubKey(string subKeyName, bool recursive)
		{
			if (Utilities.IsNullOrEmpty(subKeyName) || key == null)
				return false;
			try
			{
				using (RegistryKey sub = key.OpenSubKey(subKeyName))
				{
					if (sub == null)
						return false;
				}
				if (recursive)
					key.DeleteSubKeyTree(subKeyName);
				else
					key.DeleteSubKey(subKeyName);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>Writes a string, an int (DWORD), a long (QWORD) or a byte array; other types are not written.</summary>
		public bool SetValue(string valueName, object value)
		{
			if (key == null)
				return false;
			RegistryValueKind kind;
			if (value is string) kind = RegistryValueKind.String;
			else if (value is int || value is uint) kind = RegistryValueKind.DWord;
			else if (value is long || value is ulong) kind = RegistryValueKind.QWord;
			else if (value is byte[]) kind = RegistryValueKind.Binary;
			else return false;
			if (value is uint) value = unchecked((int)(uint)value);
			if (value is ulong) value = unchecked((long)(ulong)value);
			key.SetValue(valueName, value, kind);
			return true;
		}

		/// <summary>Reopens this key in the other registry view; on failure the key is left as it was.</summary>
		public bool SwapPlatform()
		{
			RegistryView other = view == RegistryView.Registry64 ? RegistryView.Registry32 : RegistryView.Registry64;
			RegistryKey root = RegistryKey.OpenBaseKey(hive, other);
			RegistryKey reopened = name.Length == 0 ? root : root.OpenSubKey(name, writable);
			if (reopened == null)
				return false;
			if (closable && key != null && name.Length != 0)
				key.Close();
			key = reopened;
			view = other;
			return true;
		}

		public void Dispose()
		{
			if (closable && key != null)
				key.Close();
			key = null;
		}
	}
}
