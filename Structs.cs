/*
 * Declares fixed-size value types with no readable contents. Each size comes from StructLayout
 * Size, and the only member is a private alignment field, so managed code can hold these and pass
 * pointers to them but cannot read their bytes. A long field gives a type 8-byte alignment and an
 * int field gives 4-byte alignment. UnsafeValueType, which marks a type holding an unmanaged array
 * that may overflow, appears on the long-aligned FixedBlock types and on CERT_LS_PINFO.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualC;

/// <summary>
/// Size fixes the block at 30 bytes although the declared field takes only 8, so the other 22 bytes
/// have no managed name. The FixedBlock types below follow the same pattern, with the byte count in
/// each name.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 30)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock30
{
	/// <summary>
	/// Never read; its long type only sets the block's 8-byte alignment.
	/// </summary>
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 31)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock31
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 33)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock33
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 34)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock34
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 35)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock35
{
	private long alignment;
}
/// <summary>
/// Suffixed A because FixedBlock36B has the same 36 bytes but is int-aligned and not marked
/// UnsafeValueType.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 36)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock36A
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 37)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock37
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 38)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock38
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 39)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock39
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 40)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock40
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 41)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock41
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 42)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock42
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 43)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock43
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 44)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock44
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 45)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock45
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 46)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock46
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 48)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock48
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 49)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock49
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 50)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock50
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 52)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock52
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 54)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock54
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 62)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock62
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 64)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock64
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 66)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock66
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 68)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock68
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 70)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct FixedBlock70
{
	private long alignment;
}
/// <summary>
/// The int member gives 4-byte alignment: 20 bytes, of which 4 are named.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct FixedBlock20A
{
	private int alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 28)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct FixedBlock28A
{
	private int alignment;
}
/// <summary>
/// Same size, field type and attributes as FixedBlock20A, yet a distinct type, so a pointer to one
/// needs a cast to become a pointer to the other.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct FixedBlock20B
{
	private int alignment;
}
/// <summary>
/// Matches FixedBlock28A in size, field and attributes, but is a separate type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct FixedBlock28B
{
	private int alignment;
}
/// <summary>
/// Same 36 bytes as FixedBlock36A, but int-aligned and without UnsafeValueType.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 36)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct FixedBlock36B
{
	private int alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 12)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct FixedBlock12
{
	private int alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct ADP_APPLICATIONID
{
	private int alignment;
}
/// <summary>
/// At 1056 bytes this is the largest block here; it is int-aligned and marked UnsafeValueType.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1056)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass, UnsafeValueType]
internal struct CERT_LS_PINFO
{
	private int alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 80)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct CMenuItemInfo
{
	private long alignment;
}
/// <summary>
/// Carries MiscellaneousBits(64), as NativeAssignHelper does, rather than the 65 used by most types
/// in this file.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 48)]
[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
internal struct CNod
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 408)]
[DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
internal struct DES3
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 56)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct DIOC_REG_TAG
{
	private long alignment;
}
/// <summary>
/// A 64-byte block; the nested EHParameters is a type declaration rather than a field, so it adds
/// nothing to this size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 64)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct EHExceptionRecord
{
	/// <summary>
	/// A public nested 32-byte type marked CLSCompliant(false); it is never placed inside the outer
	/// struct as a member.
	/// </summary>
	[CLSCompliant(false), StructLayout(LayoutKind.Sequential, Size = 32)]
	[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
	public struct EHParameters
	{
		private long alignment;
	}
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 16)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct EXIF_TagTable
{
	private long alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 88)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct FAT_CONTEXT_TAG
{
	private long alignment;
}
/// <summary>
/// A 4-byte block; pointers to such types, like the HWND__* in TfrmDoCaller, give each handle kind
/// its own pointer type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct HBITMAP__
{
	private int alignment;
}
/// <summary>
/// The same 4-byte, int-aligned layout as HBITMAP__, kept as a separate type so the two pointer
/// types do not mix.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct HDC__
{
	private int alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 4)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct HENHMETAFILE__
{
	private int alignment;
}
[StructLayout(LayoutKind.Sequential, Size = 4)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
internal struct HFONT__
{
	private int alignment;
}
