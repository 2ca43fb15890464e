using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

// Native types that TfrmDoCaller holds pointers to, in the style of Structs.cs:
// blank blocks, with only the fields that the code names.
[StructLayout(LayoutKind.Sequential, Size = 732)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
public struct TLSUserConfig
{
	public byte bStandalone;
	public int iGUI;
}
[StructLayout(LayoutKind.Sequential)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
public struct TLSOwner
{
	public IntPtr hWndAltGauge;
	public IntPtr hWndAppParent;
	public IntPtr hWndParentOrg;
	public byte bNoMsgBox;
	public byte bRelease;
	public byte bGUIExist;
	public byte bLightLogon;
	public byte bRegAccessAdm;
}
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
[StructLayout(LayoutKind.Sequential, Size = 4)]
[DebugInfoInPDB, MiscellaneousBits(65), NativeCppClass]
public struct HWND__
{
	private int alignment;
}
