/*
 * Declares the native records that the module's code reaches through pointers, as fixed-size
 * blocks laid out like their C++ counterparts. Each block's Size must equal the native size
 * exactly, since the code copies whole records (sizeof in CollectTreeNodeItems, the struct
 * assignment in InitStore) and reads fields at set offsets. Sequential blocks take their alignment
 * from their one private field, while explicit ones place their named fields by FieldOffset. The
 * string blocks agree with the offsets in Module1.Runtime.cs: 32 bytes in the 64-bit layout, 24 in
 * the 32-bit one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

// Native types of the module Module1, in the style of Structs.cs: blank blocks of the size
// that the module's own code writes into them, with only the fields that the code names.
[StructLayout(LayoutKind.Sequential, Size = 16)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct APMGUIDesign
{
	/// <summary>
	/// The private field only gives the block 8-byte alignment; nothing reads it.
	/// </summary>
	private long alignment;
}
/// <summary>
/// 8 bytes, the size of one pointer in the 64-bit build.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct AllocatorBase
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct ByteHandle
{
	private long alignment;
}
/// <summary>
/// The COM interface types here (IAdviseSink, IDataObject and the rest) are the size of one
/// pointer, 8 bytes, and are only used through pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct IAdviseSink
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct IDataObject
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct IDropSource
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct IEnumFORMATETC
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct IEnumSTATDATA
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct IUnknown
{
	private long alignment;
}
/// <summary>
/// One byte: C++ gives an empty type a size of 1, and NilTag has no data of its own.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct NilTag
{
	private byte alignment;
}
/// <summary>
/// 2212 is not a multiple of 8, so this block uses an int field for 4-byte alignment.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 2212)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct PAPMWipeItem
{
	private int alignment;
}
/// <summary>
/// The long field gives 8-byte alignment, and Size covers the rest of the native record.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1024)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct PLSDragItem
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 792)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct PShellItem
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct SBlock
{
	private long alignment;
}
/// <summary>
/// The string blocks are each 32 bytes: a 16-byte inline buffer or pointer at 0, the length at 16
/// and the capacity at 24, as GetSize and GetCapacity read them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct StringAllocator
{
	private long alignment;
}
/// <summary>
/// StringBase is the type that GetSize, GetCapacity and Reallocate work on; it is laid out the same
/// as StringStorage and StringProxy.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct StringBase
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct StringBuffer
{
	private long alignment;
}
/// <summary>
/// 16 bytes, two pointers in the 64-bit build.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct StringIterator
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct StringLayer
{
	private long alignment;
}
/// <summary>
/// ConstructStringProxy and GetProxyData write and read this block at offsets 0, 16 and 24.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct StringProxy
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 32)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct StringStorage
{
	private long alignment;
}
/// <summary>
/// Matches tag_TAPMCardSSO byte for byte (1876), so pointers to one can be cast to the other.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1876)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TAPMCardSSO
{
	private int alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 268)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TAPMInternetSettings
{
	private int alignment;
}
/// <summary>
/// CollectTreeNodeItems copies exactly sizeof(TAPMLogonSAFE), 4624 bytes, when it makes a list's
/// own copy of a safe record.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4624)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TAPMLogonSAFE
{
	private long alignment;
}
/// <summary>
/// Same size as tag_TAPMLogonSSO.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 2520)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TAPMLogonSSO
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 268)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TAPMOleSettingsTV
{
	private int alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 280)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TAPMTVProp
{
	private long alignment;
}
/// <summary>
/// 12 bytes with 4-byte alignment.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TCertDatabaseRec
{
	private int alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 2704)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TCertInfoRec
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 868)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSChkAndManageSSO
{
	private int alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 12)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSCryptAPI
{
	private int alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 1584)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSCryptCert
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 1528)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSDragSrc
{
	private long alignment;
}
/// <summary>
/// 1040 bytes with 8-byte alignment.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1040)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSDriveImage
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSDropSource
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSEnum
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 1560)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSErrorInf
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 48)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSFilAttr
{
	private long alignment;
}
/// <summary>
/// Public, unlike most blocks here, so it can appear in signatures that C# requires to be public.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
public struct TLSFile
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSFileDataObject
{
	private long alignment;
}
/// <summary>
/// InitGinaAccount zeroes all 8 bytes of this block.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSGinaAccount
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 512)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSItem
{
	private long alignment;
}
/// <summary>
/// Same size as tag_TLSLogonAccountPropInt.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 2348)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSLogonAccountProp
{
	private int alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 436)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSPostLogon
{
	private int alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 2760)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSProgressPara
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 2032)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSSafeExtraInfo
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 1172)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSSingleSignOnAccount
{
	private int alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 4548)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSSingleSignOnINI
{
	private int alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 1348)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSSingleSignOnStatus
{
	private int alignment;
}
/// <summary>
/// Public, like TLSFile.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 200)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
public struct TLSSkin
{
	private long alignment;
}
/// <summary>
/// InitStore copies or zeroes these 8 bytes as one unit.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSStore
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSTextDataObject
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 2128)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSUpdateData
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 2056)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TLSZip
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 4376)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TOnlineUpdateThr
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 264)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TProviderList
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 12)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TRFIDPortConfig
{
	private int alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 3216)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TSigInfo
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TStoreList
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TStpMgr
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TUserConfigXML
{
	private long alignment;
}
/// <summary>
/// DestroyProgressDialog receives a pointer to this block and releases nothing in it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 784)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct TfrmDlgProgress
{
	private long alignment;
}
/// <summary>
/// AllocateIDList allocates ID lists of any length in task memory; this 8-byte block only types the
/// pointer it returns.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct _ITEMIDLIST
{
	private long alignment;
}
/// <summary>
/// 24 bytes each, with 8-byte alignment.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct tagFORMATETC
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 24)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct tagSTGMEDIUM
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 1876)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct tag_TAPMCardSSO
{
	private int alignment;
}
/// <summary>
/// The same 4072 bytes as TAPMLogonAccounts, whose named fields are laid out further down.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4072)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct tag_TAPMLogonAccounts
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 4624)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct tag_TAPMLogonSAFE
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 2520)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct tag_TAPMLogonSSO
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 1056)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct tag_TCERT_LS_PINFOInt
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 2704)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct tag_TCertInfoRecInt
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 1584)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct tag_TLSCryptCertInt
{
	private long alignment;
}
/// <summary>
/// Public, like TLSFile.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
public struct tag_TLSLngFil
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 2348)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct tag_TLSLogonAccountPropInt
{
	private int alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 4548)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct tag_TLSSingleSignOnINIInt
{
	private int alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 3216)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct tag_TSigInfoInt
{
	private long alignment;
}
/// <summary>
/// 16 bytes in standard GUID order: Data1 at 0, Data2 at 4, Data3 at 6, and the eight Data4 bytes
/// from 8.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal unsafe struct _GUID
{
	public uint Data1;
	public ushort Data2;
	public ushort Data3;
	/// <summary>
	/// A fixed buffer keeps the 8 bytes inline in the struct, so the struct can be copied as plain
	/// memory.
	/// </summary>
	public fixed byte Data4[8];
}
// a list of pointers: TLSStringList holds strings (sbyte*) in it
[StructLayout(LayoutKind.Sequential)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
public unsafe struct TLSList
{
	/// <summary>
	/// dwCount is how many slots are used, never more than dwCapacity; AddListItem grows the array
	/// when the two are equal.
	/// </summary>
	public uint dwCount;
	public uint dwCapacity;
	/// <summary>
	/// Sits at offset 8 after the two uints and holds a malloc array of dwCapacity pointers, or
	/// null for a list that has never had an item.
	/// </summary>
	public void** ppItems;
}
[StructLayout(LayoutKind.Sequential)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
public struct TLSStringList
{
	/// <summary>
	/// The only field, so a TLSStringList pointer can be used as a TLSList pointer.
	/// </summary>
	public TLSList List;
}
[StructLayout(LayoutKind.Explicit, Size = 6240)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
public unsafe struct TGUIProp
{
	/// <summary>
	/// Explicit offsets place just the fields the code reads; bWriteAccess sits at the odd offset
	/// 467 as a single byte.
	/// </summary>
	[FieldOffset(467)] public byte bWriteAccess;
	/// <summary>
	/// ExportSettingsXml and ImportSettingsXml test this field to choose the machine or the user
	/// settings.
	/// </summary>
	[FieldOffset(6228)] public int iRegAccess;
	/// <summary>
	/// 6232 plus 8 bytes of pointer ends at 6240, the block's size.
	/// </summary>
	[FieldOffset(6232)] public TLSOwner* pLSOwner;
}
[StructLayout(LayoutKind.Sequential)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
public unsafe struct TLogonLight
{
	/// <summary>
	/// Sequential layout puts the pointer at 0, the two bytes at 8 and 9, the int at 12 after
	/// padding, and CCO at 16.
	/// </summary>
	public TLSOwner* pLSOwner;
	public byte bCancel;
	public byte bTestUser;
	public int hc_iTestAddExitThreadStatus;
	/// <summary>
	/// A one-byte struct, embedded by value rather than through a pointer.
	/// </summary>
	public TLSCheckConfig CCO;
}
[StructLayout(LayoutKind.Sequential)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
public struct TLSCheckConfig
{
	/// <summary>
	/// The only field, so this struct is one byte.
	/// </summary>
	public byte bChkUdFrm;
}
[StructLayout(LayoutKind.Explicit, Size = 4072)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal unsafe struct TAPMLogonAccounts
{
	/// <summary>
	/// The five 256-byte name fields follow each other: 2784, 3040, 3296, 3552, 3808, each 256 past
	/// the one before.
	/// </summary>
	[FieldOffset(2784)] public fixed sbyte szUserName[256];
	[FieldOffset(3040)] public fixed sbyte szDomain[256];
	[FieldOffset(3296)] public fixed sbyte szAlias[256];
	[FieldOffset(3552)] public fixed sbyte szCardID[256];
	/// <summary>
	/// ReplaceClientInNode writes this field with strcpy only when the new text is under 256
	/// characters, so the 0 still fits.
	/// </summary>
	[FieldOffset(3808)] public fixed sbyte szClient[256];
	/// <summary>
	/// szClient ends at 3808 + 256 = 4064, where this byte begins.
	/// </summary>
	[FieldOffset(4064)] public byte bDeactivated;
	/// <summary>
	/// At 4068, after three padding bytes, and ending at 4072, the declared size.
	/// </summary>
	[FieldOffset(4068)] public int iType;
}
/// <summary>
/// Has no named members; values are ints cast to it, with 0 as the default.
/// </summary>
internal enum TLSDropEffect
{
}

// the native types that the tray form TfrmDoCaller holds pointers to
[StructLayout(LayoutKind.Sequential, Size = 732)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
public struct TLSUserConfig
{
	/// <summary>
	/// The 732-byte block names only its first fields: the byte at 0 and the int at 4 after
	/// padding.
	/// </summary>
	public byte bStandalone;
	public int iGUI;
}
[StructLayout(LayoutKind.Sequential)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
public struct TLSOwner
{
	/// <summary>
	/// Three handles at offsets 0, 8 and 16 on the 64-bit build, then the flag bytes from 24.
	/// </summary>
	public IntPtr hWndAltGauge;
	public IntPtr hWndAppParent;
	public IntPtr hWndParentOrg;
	public byte bNoMsgBox;
	public byte bRelease;
	public byte bGUIExist;
	public byte bLightLogon;
	/// <summary>
	/// LSRegAdmin reads this byte; non-zero selects the machine settings.
	/// </summary>
	public byte bRegAccessAdm;
}
/// <summary>
/// The pointer-sized blocks that TfrmDoCaller holds are public, like TLSUserConfig and TLSOwner.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
public struct TLSMailGUI
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
public struct TLSTools
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
public struct TZenritorTools
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
public struct TLSErrHandler
{
	private long alignment;
}
/// <summary>
/// 4 bytes with int alignment; handles are used only as pointers to it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
public struct HWND__
{
	private int alignment;
}

namespace std
{
	/// <summary>
	/// Only the first 8 bytes, the proxy pointer, are named; Size keeps the whole 16 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
	internal unsafe struct _Container_base12
	{
		public _Container_proxy* _Myproxy;
	}
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
	internal unsafe struct _Iterator_base12
	{
		/// <summary>
		/// hwx copies this one field from one iterator to another.
		/// </summary>
		public _Container_proxy* _Myproxy;
	}
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
	internal struct _Container_proxy
	{
		private long alignment;
	}
	/// <summary>
	/// The one-byte types here are empty in C++; a size of 1 keeps each of them distinct in memory.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
	internal struct _Nil
	{
		private byte alignment;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
	internal struct _One_then_variadic_args_t
	{
		private byte alignment;
	}
	/// <summary>
	/// The std exception blocks are 24 or 40 bytes; DestroyException does nothing to them.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
	internal struct exception
	{
		private long alignment;
	}
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
	internal struct bad_alloc
	{
		private long alignment;
	}
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
	internal struct bad_cast
	{
		private long alignment;
	}
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
	internal struct runtime_error
	{
		private long alignment;
	}
	[StructLayout(LayoutKind.Sequential, Size = 40)]
	[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
	internal struct _System_error
	{
		private long alignment;
	}
	[StructLayout(LayoutKind.Sequential, Size = 40)]
	[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
	internal struct system_error
	{
		private long alignment;
	}
	/// <summary>
	/// __ExceptionPtrCopy and __ExceptionPtrDestroy copy or zero all 16 bytes of this block.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
	internal struct exception_ptr
	{
		private long alignment;
	}
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
	internal struct ios_base
	{
		/// <summary>
		/// A nested type inside ios_base, 40 bytes, the same size as system_error.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 40)]
		[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
		internal struct failure
		{
			private long alignment;
		}
		private long alignment;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
	internal struct bt
	{
		private byte alignment;
	}
	// bu, dd, de, df: the string of the 32-bit build (_Bx at 0, _Mysize at 16, _Myres at 20)
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
	internal struct bu
	{
		private long alignment;
	}
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
	internal struct dd
	{
		private long alignment;
	}
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
	internal struct de
	{
		private long alignment;
	}
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
	internal struct df
	{
		/// <summary>
		/// The 16-byte union at the start of df that holds either the inline characters or the heap
		/// pointer.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 16)]
		[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
		internal struct _Bxty
		{
			private long alignment;
		}
		private long alignment;
	}
	/// <summary>
	/// One byte each, like the other empty types.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
	internal struct dg
	{
		private byte alignment;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
	internal struct dq
	{
		private byte alignment;
	}
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
	internal struct dr
	{
		private byte alignment;
	}
}
