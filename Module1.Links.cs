/*
 * Hands fixed texts and links to callers as C strings cached by LSAnsi, and opens links through
 * the shell or xdg-open. LSShowMessage shows its own small dialog; a message with a non-zero id
 * offers a "don't show again" box whose answer is stored under the Messages subkey and checked by
 * LSIsMessageAnswered. Registration is left to LicenceServer, and the update check compares the
 * version text published at the update address with the assembly's version.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

// The program's texts and addresses, the links it opens, what it tells the user, the licence
// and the online update.
internal partial class Module1
{
	// the addresses and texts, in one place
	private const string LS_PRODUCT = "RalvaRio";
	private const string LS_LINK_HOMEPAGE = "https://www.selvonor.com/";
	private const string LS_LINK_FACEBOOK = "https://www.facebook.com/selvonor";
	private const string LS_LINK_TWITTER = "https://twitter.com/selvonor";
	private const string LS_LINK_NEWSLETTER = "https://www.selvonor.com/newsletter";
	private const string LS_LINK_PROGRAM_INFO = "https://www.selvonor.com/ralvario";
	private const string LS_LINK_REGISTRATION = "https://www.selvonor.com/shop/ralvario";
	private const string LS_MAIL_SUPPORT = "mailto:support@selvonor.com?subject=RalvaRio";
	private const string LS_TXT_BZN_LOGON = "RalvaRio - smart-card logon\nSELVONOR";
	private const string LS_INFO_WAIT_PROGRESS = "Please wait...";

	// the "don't show again" answers are kept under this subkey of the settings
	internal const string LS_MESSAGES_KEY = "Messages";
	/// <summary>
	/// Message id 0 means the message cannot be silenced; this id 1 belongs to the "up to date"
	/// message.
	/// </summary>
	internal const uint LS_MSG_UPTODATE = 1U;

	/// <summary>
	/// Keyed by text, so each distinct text is converted once and its pointer stays valid for the
	/// caller.
	/// </summary>
	private static readonly Dictionary<string, IntPtr> g_pAnsiTexts = new Dictionary<string, IntPtr>();
	private static readonly List<Process> g_pLinkProcesses = new List<Process>();

	// a text as a C string that lives as long as the program
	internal static unsafe sbyte* LSAnsi(string sText)
	{
		// The lock keeps lookup and add together, so two threads cannot convert and add the same
		// text twice.
		lock (g_pAnsiTexts)
		{
			IntPtr pText;
			if (!g_pAnsiTexts.TryGetValue(sText, out pText))
			{
				// StringToHGlobalAnsi converts with the system ANSI code page.
				pText = Marshal.StringToHGlobalAnsi(sText);
				g_pAnsiTexts.Add(sText, pText);
			}
			return (sbyte*)pText.ToPointer();
		}
	}

	internal static unsafe sbyte* XLS_TXT_FACEBOOKLINK(TLSOwner* pLSOwner)
	{
		return LSAnsi(LS_LINK_FACEBOOK);
	}

	internal static unsafe sbyte* XLS_TXT_TWITTERLINK(TLSOwner* pLSOwner)
	{
		return LSAnsi(LS_LINK_TWITTER);
	}

	internal static unsafe sbyte* XLS_TXT_NEWSLETTERLINK(TLSOwner* pLSOwner)
	{
		return LSAnsi(LS_LINK_NEWSLETTER);
	}

	internal static unsafe sbyte* XLS_PROGRAM_INFO_URL(TLSOwner* pLSOwner, uint dwLanguage)
	{
		return LSAnsi(LS_LINK_PROGRAM_INFO);
	}

	internal static unsafe sbyte* XLS_TXT_REGISTRATIONSPAGE(TLSOwner* pLSOwner, uint dwLanguage)
	{
		return LSAnsi(LS_LINK_REGISTRATION);
	}

	internal static unsafe sbyte* XLS_MAIL_Support(TLSOwner* pLSOwner, uint dwLanguage)
	{
		return LSAnsi(LS_MAIL_SUPPORT);
	}

	internal static unsafe sbyte* XLS_TXT_BZN_LOGON(TLSOwner* pLSOwner)
	{
		return LSAnsi(LS_TXT_BZN_LOGON);
	}

	internal static unsafe sbyte* XLS_INFO_WAIT_PROGRESS(TLSOwner* pLSOwner)
	{
		return LSAnsi(LS_INFO_WAIT_PROGRESS);
	}

	// opens the link (no link: the homepage) in the browser or mail client: xdg-open, on Windows the shell
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DoExecuteLSInternetLink(TLSOwner* pLSOwner, sbyte* pLink, [MarshalAs(UnmanagedType.U1)] bool bWebBrowser)
	{
		// A null link means the homepage, while an empty link is refused with false.
		string sLink = pLink != null ? new string(pLink) : LS_LINK_HOMEPAGE;
		if (sLink.Length == 0)
		{
			return false;
		}
		try
		{
			// On Windows the shell opens the link with its associated program; elsewhere xdg-open
			// receives the link in quotes as one argument.
			Process process = Environment.OSVersion.Platform == PlatformID.Win32NT
				? Process.Start(new ProcessStartInfo(sLink) { UseShellExecute = true })
				: Process.Start(new ProcessStartInfo("xdg-open", "\"" + sLink + "\"") { UseShellExecute = false });
			// Process.Start can return null when the shell hands the link to an already running
			// program; that counts as success.
			if (process == null)
			{
				return true;
			}
			// Waits up to 10000 ms; a process still running is kept so DoLSCancelLinks can end it,
			// and the call reports success.
			if (!process.WaitForExit(10000))
			{
				lock (g_pLinkProcesses)
				{
					g_pLinkProcesses.Add(process);
				}
				return true;
			}
			using (process)
			{
				// An exit code of 0 counts as success; any other code returns false.
				return process.ExitCode == 0;
			}
		}
		catch (System.ComponentModel.Win32Exception)
		{
			return false;
		}
	}

	// ends the link openings still under way
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DoLSCancelLinks(TLSOwner* pLSOwner, [MarshalAs(UnmanagedType.U1)] bool bAll)
	{
		// Kills the kept processes that are still running and forgets all of them.
		lock (g_pLinkProcesses)
		{
			foreach (Process process in g_pLinkProcesses)
			{
				if (!process.HasExited)
				{
					process.Kill();
				}
			}
			g_pLinkProcesses.Clear();
		}
		return true;
	}

	// tells the user: a dialog "frmLSMessage"; a message with an id can be answered "don't show again"
	internal static unsafe void LSShowMessage(TLSOwner* pLSOwner, uint dwMsgID, string sText)
	{
		// The admin root is chosen before the checks so both the answer lookup and the stored
		// answer use the same root.
		bool bAdmin = LSRegAdmin(pLSOwner);
		// bNoMsgBox silences every message, with or without an id.
		if (pLSOwner != null && pLSOwner->bNoMsgBox != 0)
		{
			return;
		}
		if (dwMsgID != 0U && LSIsMessageAnswered(bAdmin, dwMsgID))
		{
			return;
		}
		using (Form form = new Form())
		{
			form.Name = "frmLSMessage";
			form.Text = LS_PRODUCT;
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.StartPosition = FormStartPosition.CenterScreen;
			form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
			form.AutoSize = true;
			form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12) };
			panel.Controls.Add(new Label { Name = "lblMessage", Text = sText, AutoSize = true, MaximumSize = new Size(400, 0) });
			// Hidden for id 0, so only messages with an id can be checked and remembered below.
			CheckBox chkDontShow = new CheckBox { Name = "chkDontShow", Text = "Don't show this message again", AutoSize = true, Visible = dwMsgID != 0U };
			panel.Controls.Add(chkDontShow);
			Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK };
			panel.Controls.Add(btnOK);
			form.Controls.Add(panel);
			form.AcceptButton = btnOK;
			// Modal: the caller waits until the user closes the dialog.
			form.ShowDialog();
			if (chkDontShow.Checked)
			{
				using (RegistryKey key = LSOpenSettings(bAdmin, true))
				using (RegistryKey messagesKey = key.CreateSubKey(LS_MESSAGES_KEY))
				{
					// The value is named by the id in decimal, for example id 1 is stored as value
					// "1" set to 1.
					messagesKey.SetValue(dwMsgID.ToString(), 1);
				}
			}
		}
	}

	// was the message answered "don't show again"
	internal static bool LSIsMessageAnswered(bool bAdmin, uint dwMsgID)
	{
		using (RegistryKey key = LSOpenSettings(bAdmin, false))
		using (RegistryKey messagesKey = key != null ? key.OpenSubKey(LS_MESSAGES_KEY) : null)
		{
			// A missing Messages key or value counts as unanswered through the default 0.
			return messagesKey != null && (int)messagesKey.GetValue(dwMsgID.ToString(), 0) != 0;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DoLSAboutBox(TLSOwner* pLSOwner, uint hParent, sbyte* pText, [MarshalAs(UnmanagedType.U1)] bool bWait)
	{
		LSShowMessage(pLSOwner, 0U, new string(pText) + "\nVersion " + LSProgramVersion());
		return true;
	}

	internal static Version LSProgramVersion()
	{
		return Assembly.GetExecutingAssembly().GetName().Version;
	}

	// the licence: the licence server decides; the program itself makes and knows no key
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool XLS_IsRegOK(TLSOwner* pLSOwner, sbyte* pProductID, [MarshalAs(UnmanagedType.U1)] bool bSilent)
	{
		// A null product id falls back to the program's own product name.
		return LicenceServer.IsRegistered(pProductID != null ? new string(pProductID) : LS_PRODUCT);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DoLSRegister(TLSOwner* pLSOwner, uint hParent, [MarshalAs(UnmanagedType.U1)] bool bShowMsg)
	{
		// Registers under the current Windows user name; the refusal message appears only when
		// bShowMsg asks for it.
		bool bSuccess = LicenceServer.Register(LS_PRODUCT, Environment.UserName);
		if (!bSuccess && bShowMsg)
		{
			LSShowMessage(pLSOwner, 0U, "The registration was refused: " + LS_PRODUCT + " stays unregistered.");
		}
		return bSuccess;
	}

	// the online update: the version published at the update address (setting "UpdateURL")
	// against the program's own; the user is told when it is newer, or always when bShowAll
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DoLSOnlineUpdate(TLogonLight* pLogonLight, TLSOwner* pLSOwner, [MarshalAs(UnmanagedType.U1)] bool bShowAll)
	{
		return LSCheckUpdate(pLSOwner, bShowAll);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ClientAdminUpdates(TGUIProp* e, [MarshalAs(UnmanagedType.U1)] bool bShowAll, [MarshalAs(UnmanagedType.U1)] bool bInstall)
	{
		return LSCheckUpdate(e->pLSOwner, bShowAll);
	}

	/// <summary>
	/// Both update entry points end here, reading the address from the "UpdateURL" setting.
	/// </summary>
	internal static unsafe bool LSCheckUpdate(TLSOwner* pLSOwner, bool bShowAll)
	{
		string sUrl = (string)LSReadSetting(LSRegAdmin(pLSOwner), "UpdateURL", "");
		Version versionOnline = null;
		try
		{
			using (WebClient client = new WebClient())
			{
				// The downloaded text, trimmed, must parse as a Version; text that does not parse
				// raises one of the caught exceptions and shows the same message as a failed
				// download.
				versionOnline = new Version(client.DownloadString(sUrl).Trim());
			}
		}
		catch (Exception exception) when (exception is WebException || exception is ArgumentException || exception is FormatException || exception is OverflowException)
		{
			LSShowMessage(pLSOwner, 0U, "The version at the update address \"" + sUrl + "\" could not be read.");
			return false;
		}
		bool bNewer = LSIsNewerVersion(versionOnline, LSProgramVersion());
		if (bNewer)
		{
			LSShowMessage(pLSOwner, 0U, "Version " + versionOnline + " of " + LS_PRODUCT + " is available; this is version " + LSProgramVersion() + ".");
		}
		else if (bShowAll)
		{
			// Sent with an id, so the user can silence the "up to date" message.
			LSShowMessage(pLSOwner, LS_MSG_UPTODATE, LS_PRODUCT + " " + LSProgramVersion() + " is up to date.");
		}
		// True only when a newer version exists, not when the check merely ran.
		return bNewer;
	}

	internal static bool LSIsNewerVersion(Version versionOnline, Version versionProgram)
	{
		return versionOnline.CompareTo(versionProgram) > 0;
	}
}
