/*
 * Declares the public delegates, enums and native interop types shared by the smart tag code. The
 * delegates give the signatures that the recognizer's events and callbacks use. The recognizer
 * switches on ADXSmartTagKindType, and its commit callback has the signature of
 * ADXSmartTagCommitProc_EventHandler. The COM interfaces, structs and flag enums mirror the .NET
 * Fusion assembly-cache API, so their layout and member order must match the native definitions
 * exactly. None of these types hold state.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using ObroVik.Projects.Common;

namespace ObroVik.SmartTag
{
	/// <summary>
	/// Signature of a tag's Recognize event; the recognizer passes an ADXSmartTagRecognizeEventArgs
	/// that carries the text and a commit callback.
	/// </summary>
	[ComVisible(false)]
	public delegate void ADXSmartTagRecognize_EventHandler(object sender, ADXSmartTagRecognizeEventArgs e);
	/// <summary>
	/// Commit callback handed to custom recognizers; the recognizer's implementation treats index
	/// as 1-based and ignores any call where index or length is zero or negative.
	/// </summary>
	[ComVisible(false)]
	public delegate void ADXSmartTagCommitProc_EventHandler(int index, int length);
	/// <summary>
	/// The property bag arrives typed as object, so handlers must cast it to the property interface
	/// they expect.
	/// </summary>
	[ComVisible(false)]
	public delegate void ADXSmartTagRecognized_EventHandler(object sender, object propertiesObj);
	/// <summary>
	/// Receives the locale ID that DisplayPropertyPage forwards, so a handler can localize its
	/// page.
	/// </summary>
	[ComVisible(false)]
	public delegate void ADXSmartTagPropertyPage_EventHandler(object sender, int localeID);
	/// <summary>
	/// Receives the host application name; for version 10 hosts the recognizer passes an empty
	/// string.
	/// </summary>
	[ComVisible(false)]
	public delegate void ADXSmartTagInitialize_EventHandler(object sender, string applicationName);

	#region IFs

	/// <summary>
	/// PreserveSig on these methods returns the native HRESULT as an int instead of raising an
	/// exception, so callers must check it themselves.
	/// </summary>
	[ComImport, Guid("56B1A988-7C0C-4AA2-8639-C3EB5A90226F"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IInstallReferenceEnum
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int GetNextInstallReferenceItem([MarshalAs(UnmanagedType.Interface)] out IInstallReferenceItem ppRefItem, int dwFlags, IntPtr pvReserved);
	}

	[ComImport, Guid("582DAC66-E678-449F-ABA6-6FAAEC8A9394"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IInstallReferenceItem
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int GetReference(out IntPtr ppRefData, uint dwFlags, IntPtr pvReserved);
	}

	/// <summary>
	/// Sequential layout with Pack = 4 and LPWStr strings follows the native structure; cbSize is
	/// expected to hold the structure's marshaled size.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
	internal struct FUSION_INSTALL_REFERENCE
	{
		public uint cbSize;
		public uint dwFlags;
		public Guid guidScheme;
		[MarshalAs(UnmanagedType.LPWStr)] public string szIdentifier;
		[MarshalAs(UnmanagedType.LPWStr)] public string szNonCannonicalData;
	}

	/// <summary>
	/// Values run in order from 0 and are passed as uint property IDs to IAssemblyName.SetProperty
	/// and GetProperty, so inserting or reordering members would change every ID after that point.
	/// </summary>
	internal enum ASM_NAME
	{
		ASM_NAME_PUBLIC_KEY = 0,
		ASM_NAME_PUBLIC_KEY_TOKEN,
		ASM_NAME_HASH_VALUE,
		ASM_NAME_NAME,
		ASM_NAME_MAJOR_VERSION,
		ASM_NAME_MINOR_VERSION,
		ASM_NAME_BUILD_NUMBER,
		ASM_NAME_REVISION_NUMBER,
		ASM_NAME_CULTURE,
		ASM_NAME_PROCESSOR_ID_ARRAY,
		ASM_NAME_OSINFO_ARRAY,
		ASM_NAME_HASH_ALGID,
		ASM_NAME_ALIAS,
		ASM_NAME_CODEBASE_URL,
		ASM_NAME_CODEBASE_LASTMOD,
		ASM_NAME_NULL_PUBLIC_KEY,
		ASM_NAME_NULL_PUBLIC_KEY_TOKEN,
		ASM_NAME_CUSTOM,
		ASM_NAME_NULL_CUSTOM,
		ASM_NAME_MVID,
		ASM_NAME_MAX_PARAMS
	}

	internal enum CREATE_ASM_NAME_OBJ_FLAGS
	{
		CANOF_PARSE_DISPLAY_NAME = 0x1,
		CANOF_SET_DEFAULT_VALUES = 0x2
	}

	/// <summary>
	/// Single-bit comparison flags for IAssemblyName.IsEqual; ASM_CMPF_ALL works out to
	/// 0x1+0x2+0x4+0x8+0x10+0x20+0x40+0x80 = 0xFF, while ASM_CMPF_DEFAULT (0x100) is a separate bit
	/// outside that mask.
	/// </summary>
	internal enum ASM_CMP_FLAGS
	{
		ASM_CMPF_NAME = 0x1,
		ASM_CMPF_MAJOR_VERSION = 0x2,
		ASM_CMPF_MINOR_VERSION = 0x4,
		ASM_CMPF_BUILD_NUMBER = 0x8,
		ASM_CMPF_REVISION_NUMBER = 0x10,
		ASM_CMPF_PUBLIC_KEY_TOKEN = 0x20,
		ASM_CMPF_CULTURE = 0x40,
		ASM_CMPF_CUSTOM = 0x80,
		ASM_CMPF_ALL = ASM_CMPF_NAME | ASM_CMPF_MAJOR_VERSION | ASM_CMPF_MINOR_VERSION | ASM_CMPF_BUILD_NUMBER | ASM_CMPF_REVISION_NUMBER | ASM_CMPF_PUBLIC_KEY_TOKEN | ASM_CMPF_CULTURE | ASM_CMPF_CUSTOM,
		ASM_CMPF_DEFAULT = 0x100
	}

	/// <summary>
	/// Bits are OR-ed together into the dwDisplayFlags argument of GetDisplayName, e.g. version
	/// plus culture gives 0x3.
	/// </summary>
	internal enum ASM_DISPLAY_FLAGS
	{
		ASM_DISPLAYF_VERSION = 0x1,
		ASM_DISPLAYF_CULTURE = 0x2,
		ASM_DISPLAYF_PUBLIC_KEY_TOKEN = 0x4,
		ASM_DISPLAYF_PUBLIC_KEY = 0x8,
		ASM_DISPLAYF_CUSTOM = 0x10,
		ASM_DISPLAYF_PROCESSORARCHITECTURE = 0x20,
		ASM_DISPLAYF_LANGUAGEID = 0x40
	}

	/// <summary>
	/// QueryAssemblyInfo takes this as an IntPtr, so the caller must marshal it to unmanaged memory
	/// and read it back; cchBuf gives the path buffer's length in characters.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	internal struct ASSEMBLY_INFO
	{
		public uint cbAssemblyInfo;
		public uint dwAssemblyFlags;
		public ulong uliAssemblySizeInKB;
		[MarshalAs(UnmanagedType.LPWStr)] public string pszCurrentAssemblyPathBuf;
		public uint cchBuf;
	}

	/// <summary>
	/// With InterfaceIsIUnknown, the order of the declared methods fixes the vtable slots, so
	/// methods must not be reordered, added or removed here.
	/// </summary>
	[ComImport, Guid("CD193BC0-B4BC-11d2-9833-00C04FC31D2E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IAssemblyName
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int SetProperty(uint propertyId, IntPtr pvProperty, uint cbProperty);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int GetProperty(uint propertyId, out IntPtr pvProperty, ref uint pcbProperty);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int Finalize();
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int GetDisplayName([MarshalAs(UnmanagedType.LPWStr)] out string szDisplayName, ref uint pccDisplayName, uint dwDisplayFlags);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int BindToObject(ref Guid refIID, IntPtr pUnkSink, IntPtr pUnkContext, [MarshalAs(UnmanagedType.LPWStr)] string szCodeBase, long llFlags, IntPtr pvReserved, uint cbReserved, out IntPtr ppv);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int GetName(ref uint lpcwBuffer, [MarshalAs(UnmanagedType.LPWStr)] out string pwzName);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int GetVersion(out uint pdwVersionHi, out uint pdwVersionLow);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int IsEqual([MarshalAs(UnmanagedType.Interface)] IAssemblyName pName, uint dwCmpFlags);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int Clone([MarshalAs(UnmanagedType.Interface)] out IAssemblyName pName);
	}

	/// <summary>
	/// The method order must match the native vtable for the same reason as IAssemblyName.
	/// </summary>
	[ComImport, Guid("E707DCDE-D1CD-11D2-BAB9-00C04F8ECEAE"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IAssemblyCache
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int UninstallAssembly(uint dwFlags, [MarshalAs(UnmanagedType.LPWStr)] string pszAssemblyName, IntPtr pvReserved, out uint pulDisposition);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int QueryAssemblyInfo(uint dwFlags, [MarshalAs(UnmanagedType.LPWStr)] string pszAssemblyName, IntPtr pAsmInfo);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int CreateAssemblyCacheItem(uint dwFlags, IntPtr pvReserved, out IntPtr ppAsmItem, [MarshalAs(UnmanagedType.LPWStr)] string pszAssemblyName);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int CreateAssemblyScavenger(out Object ppAsmScavenger);
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int InstallAssembly(uint dwFlags, [MarshalAs(UnmanagedType.LPWStr)] string pszManifestFilePath, IntPtr pvReserved);
	}

    #endregion

	#region Enums

	/// <summary>
	/// The recognizer switches on this value: ktList (0) searches RecognizedWords itself, and
	/// ktCustom (1) raises the tag's Recognize event.
	/// </summary>
	[Flags, ComVisible(false)]
	public enum ADXSmartTagKindType
	{
		ktList,
		ktCustom
	}

	/// <summary>
	/// Powers of two so they can be tested as bits; the value reaches Recognize and is passed
	/// unchanged into the event args.
	/// </summary>
	[ComVisible(false)]
	public enum IF_TYPE
	{
		IF_TYPE_CHAR = 1,                //  Used for single characters
		IF_TYPE_SINGLE_WD = 2,           //  used only with languages where wide space isn't used between
		//  words
		IF_TYPE_REGEXP  = 4,             //  reserved for future use
		IF_TYPE_PARA    = 8,             //  paragraph
		IF_TYPE_CELL    = 16,            //  cell
		IF_TYPE_RUN		= 32			 //  run
	}

	#endregion

	[ComVisible(false)]
	public delegate void ADXError_EventHandler(ADXErrorEventArgs e);
	
	[ComVisible(false)]
	public delegate void ADXBeforeDisplayAlerts_EventHandler(object sender, ADXBeforeDisplayEventArgs e);

	[ComVisible(false)]
	public delegate void ADXSmartTagAction_EventHandler(object sender, ADXSmartTagActionEventArgs e);

	/// <summary>
	/// Each action takes its own bit, so combinations can be tested separately, e.g. Install |
	/// Update = 0x0009.
	/// </summary>
	[Flags, ComVisible(false)]
	public enum ADXClickOnceAction
	{
		Install = 0x0001,
		Uninstall = 0x0002,
		PreviousVersion = 0x0004,
		Update = 0x0008,
		Register = 0x0010,
		Unregister = 0x0020
	}
	
	[ComVisible(false)]
	public delegate void ADXClickOnceAction_EventHandler(object sender, ADXClickOnceAction action);

	[ComVisible(false)]
	public delegate void ADXClickOnceUI_EventHandler(object sender, ADXClickOnceUIEventArgs e);
}
