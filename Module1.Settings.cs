/*
 * Reads and writes the program's settings as values of one registry key, picking the machine-wide
 * root or the user's root from an admin flag. Every entry point opens the key through
 * LSOpenSettings: for reading it may get null when the key is missing, and then falls back to
 * defaults; for writing the key is created if needed. Logon-job settings go between registry
 * values and caller-supplied ANSI buffers, and booleans are stored as 1 or 0 DWORDs. The whole key
 * can also be exported to an XML file of Name/Kind/value entries and imported back, where DWORDs
 * keep their kind and every other kind is written as a string.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using Microsoft.Win32;

// The settings store: the registry key Software\SELVONOR\RalvaRio, under HKCU, or under HKLM
// when the program runs as admin (iRegAccess / bAdmin non-zero).
internal partial class Module1
{
	/// <summary>
	/// Opened under either HKLM or HKCU; the same path is used in both roots.
	/// </summary>
	internal const string LS_SETTINGS_KEY = @"Software\SELVONOR\RalvaRio";
	/// <summary>
	/// Size in bytes, including the terminating 0, that each job buffer passed to LSReadLogonJobs
	/// must have.
	/// </summary>
	internal const int LS_MAX_JOB = 4096;

	// the settings of the owner: those of the machine when it runs as admin
	internal static unsafe bool LSRegAdmin(TLSOwner* pLSOwner)
	{
		// A null owner counts as not admin, so the user's settings are used.
		return pLSOwner != null && pLSOwner->bRegAccessAdm != 0;
	}

	/// <summary>
	/// For writing, CreateSubKey opens the key writable and creates it if missing; for reading,
	/// OpenSubKey returns null when the key is missing. Callers dispose the result, and writing
	/// under HKLM needs admin rights.
	/// </summary>
	internal static RegistryKey LSOpenSettings(bool bAdmin, bool bWrite)
	{
		RegistryKey rootKey = bAdmin ? Registry.LocalMachine : Registry.CurrentUser;
		return bWrite ? rootKey.CreateSubKey(LS_SETTINGS_KEY) : rootKey.OpenSubKey(LS_SETTINGS_KEY);
	}

	internal static object LSReadSetting(bool bAdmin, string sName, object pDefault)
	{
		using (RegistryKey key = LSOpenSettings(bAdmin, false))
		{
			// A missing key and a missing value both give pDefault.
			return key != null ? key.GetValue(sName, pDefault) : pDefault;
		}
	}

	internal static void LSWriteSetting(bool bAdmin, string sName, object pValue)
	{
		using (RegistryKey key = LSOpenSettings(bAdmin, true))
		{
			key.SetValue(sName, pValue);
		}
	}

	// copies s into the buffer p of cbMax bytes, cut to fit, ending in 0
	internal static unsafe void LSCopyToAnsi(string s, sbyte* p, int cbMax)
	{
		// A null string becomes empty. The loop copies at most cbMax - 1 bytes and then writes the
		// 0, so with cbMax 4 the text abcdef becomes abc; cbMax must be at least 1.
		IntPtr pAnsi = Marshal.StringToHGlobalAnsi(s ?? "");
		sbyte* pSrc = (sbyte*)pAnsi.ToPointer();
		int i = 0;
		for (; i < cbMax - 1 && pSrc[i] != 0; i++)
		{
			p[i] = pSrc[i];
		}
		p[i] = 0;
		// The temporary ANSI copy is freed only after the bytes have been copied out.
		Marshal.FreeHGlobal(pAnsi);
	}

	// the logon jobs: the programs run at logon / unlock and at logoff / lock / shut down, after a delay
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool LSReadLogonJobs(int iRegAccess, sbyte* pLogonJob, sbyte* pLogoffJob, bool* pbExecuteOnLogon, bool* pbExecuteOnUnlock, bool* pbExecuteOnLogoff, bool* pbExecuteOnLock, bool* pbExecuteOnShutdown, uint* pdwExecuteDelay)
	{
		// Any non-zero iRegAccess selects the machine settings.
		bool bAdmin = iRegAccess != 0;
		// The stored job values must be strings and the flags and delay DWORDs, because the casts
		// depend on that; missing values give an empty job, false and 0.
		LSCopyToAnsi((string)LSReadSetting(bAdmin, "LogonJob", ""), pLogonJob, LS_MAX_JOB);
		LSCopyToAnsi((string)LSReadSetting(bAdmin, "LogoffJob", ""), pLogoffJob, LS_MAX_JOB);
		*pbExecuteOnLogon = (int)LSReadSetting(bAdmin, "ExecuteOnLogon", 0) != 0;
		*pbExecuteOnUnlock = (int)LSReadSetting(bAdmin, "ExecuteOnUnlock", 0) != 0;
		*pbExecuteOnLogoff = (int)LSReadSetting(bAdmin, "ExecuteOnLogoff", 0) != 0;
		*pbExecuteOnLock = (int)LSReadSetting(bAdmin, "ExecuteOnLock", 0) != 0;
		*pbExecuteOnShutdown = (int)LSReadSetting(bAdmin, "ExecuteOnShutdown", 0) != 0;
		*pdwExecuteDelay = (uint)(int)LSReadSetting(bAdmin, "ExecuteDelay", 0);
		// Always true; a failure shows up as an exception instead.
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool LSWriteLogonJobs(int iRegAccess, sbyte* pLogonJob, sbyte* pLogoffJob, [MarshalAs(UnmanagedType.U1)] bool bExecuteOnLogon, [MarshalAs(UnmanagedType.U1)] bool bExecuteOnUnlock, [MarshalAs(UnmanagedType.U1)] bool bExecuteOnLogoff, [MarshalAs(UnmanagedType.U1)] bool bExecuteOnLock, [MarshalAs(UnmanagedType.U1)] bool bExecuteOnShutdown, uint dwExecuteDelay)
	{
		using (RegistryKey key = LSOpenSettings(iRegAccess != 0, true))
		{
			// Both pointers must be 0-terminated ANSI strings.
			key.SetValue("LogonJob", Marshal.PtrToStringAnsi((IntPtr)pLogonJob));
			key.SetValue("LogoffJob", Marshal.PtrToStringAnsi((IntPtr)pLogoffJob));
			// Stored as 1 or 0 DWORDs, which LSReadLogonJobs turns back into bools with != 0.
			key.SetValue("ExecuteOnLogon", bExecuteOnLogon ? 1 : 0);
			key.SetValue("ExecuteOnUnlock", bExecuteOnUnlock ? 1 : 0);
			key.SetValue("ExecuteOnLogoff", bExecuteOnLogoff ? 1 : 0);
			key.SetValue("ExecuteOnLock", bExecuteOnLock ? 1 : 0);
			key.SetValue("ExecuteOnShutdown", bExecuteOnShutdown ? 1 : 0);
			// The cast keeps the bits, so a delay above int.MaxValue goes in as a negative DWORD
			// and comes back whole: 3000000000 becomes -1294967296, and (uint) restores
			// 3000000000.
			key.SetValue("ExecuteDelay", (int)dwExecuteDelay);
		}
		return true;
	}

	// is the account's user the one logged on now
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool LSIsCurrentUser(int iRegAccess, sbyte* pUserName)
	{
		// Compares ordinally, ignoring case. A null pointer gives a null string, which never
		// equals the user name.
		return string.Equals(Marshal.PtrToStringAnsi((IntPtr)pUserName), Environment.UserName, StringComparison.OrdinalIgnoreCase);
	}

	// are there settings of this access
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool LSHasSettings(int iRegAccess)
	{
		// True as soon as the key exists, even if it holds no values.
		using (RegistryKey key = LSOpenSettings(iRegAccess != 0, false))
		{
			return key != null;
		}
	}

	// writes the settings' values to the XML file pXMLCtrlPad
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ExportSettingsXml(TGUIProp* e, sbyte* pXMLCtrlPad, sbyte* pUserName, [MarshalAs(UnmanagedType.U1)] bool bShowGauge, [MarshalAs(UnmanagedType.U1)] bool bDummy)
	{
		// Writes one root element with an optional User attribute, and under it one Value element
		// per registry value.
		XmlDocument document = new XmlDocument();
		XmlElement rootElement = document.CreateElement("RalvaRio");
		if (pUserName != null)
		{
			rootElement.SetAttribute("User", Marshal.PtrToStringAnsi((IntPtr)pUserName));
		}
		document.AppendChild(rootElement);
		using (RegistryKey key = LSOpenSettings(e->iRegAccess != 0, false))
		{
			// With no key the file holds just the root element.
			foreach (string sName in key != null ? key.GetValueNames() : new string[0])
			{
				XmlElement valueElement = document.CreateElement("Value");
				valueElement.SetAttribute("Name", sName);
				// The kind is written as its enum name (for example DWord or String), which
				// ImportSettingsXml parses back.
				valueElement.SetAttribute("Kind", key.GetValueKind(sName).ToString());
				valueElement.InnerText = Convert.ToString(key.GetValue(sName));
				rootElement.AppendChild(valueElement);
			}
		}
		// Save replaces any file already at that path.
		document.Save(Marshal.PtrToStringAnsi((IntPtr)pXMLCtrlPad));
		return true;
	}

	// sets the settings' values from the XML file pXMLCtrlPad that ExportSettingsXml wrote
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ImportSettingsXml(TGUIProp* e, sbyte* pXMLCtrlPad, [MarshalAs(UnmanagedType.U1)] bool bShowGauge, [MarshalAs(UnmanagedType.U1)] bool bDummy, uint dwUser, [MarshalAs(UnmanagedType.U1)] bool bSilent, uint dwParam1, uint dwParam2)
	{
		XmlDocument document = new XmlDocument();
		try
		{
			// Only read, access and XML errors become false; other exceptions, such as a malformed
			// path, propagate.
			document.Load(Marshal.PtrToStringAnsi((IntPtr)pXMLCtrlPad));
		}
		catch (Exception exception) when (exception is System.IO.IOException || exception is UnauthorizedAccessException || exception is XmlException)
		{
			return false;
		}
		// Rejects files whose root element is not the one ExportSettingsXml writes.
		if (document.DocumentElement == null || document.DocumentElement.Name != "RalvaRio")
		{
			return false;
		}
		using (RegistryKey key = LSOpenSettings(e->iRegAccess != 0, true))
		{
			// GetElementsByTagName also finds Value elements nested deeper than the root.
			foreach (XmlElement valueElement in document.DocumentElement.GetElementsByTagName("Value"))
			{
				// An unknown kind name makes Enum.Parse throw.
				RegistryValueKind kind = (RegistryValueKind)Enum.Parse(typeof(RegistryValueKind), valueElement.GetAttribute("Kind"));
				// Only DWORD keeps its kind; every other kind is written back as String, so an
				// ExpandString value returns as String.
				object pValue = kind == RegistryValueKind.DWord ? (object)int.Parse(valueElement.InnerText) : valueElement.InnerText;
				key.SetValue(valueElement.GetAttribute("Name"), pValue, kind == RegistryValueKind.DWord ? kind : RegistryValueKind.String);
			}
		}
		return true;
	}
}
