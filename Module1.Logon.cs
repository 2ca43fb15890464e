/*
 * Answers the settings dialog's questions about the system, the settings, the card, the
 * certificate and the logon status. Notifications go through a queue: DoSetLSNotifyEvent adds an
 * event id and starts a single background thread that waits on an auto-reset event, empties the
 * queue and sends each id as WM_LS_NOTIFY to the owner's window. DoCloseLSNotifyThread clears the
 * thread field and the queue and wakes the thread, which returns once it sees it is no longer the
 * current one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

internal static class XLSUserConfigGUI
{
	/// <summary>
	/// A bit value, 0x10, meant to be combined with other flags.
	/// </summary>
	public const int XLS_USERCONFIG_GUI_NOT_NETWORK_LINKS = 0x10;
}

// What the settings dialog asks of the module about the logon: the system and the settings,
// the notification after a save, the card, the certificate and the logon status.
internal partial class Module1
{
	// the notification of a saved setting, handed to the owner's window
	internal const uint WM_LS_NOTIFY = 0x8A03;

	private static readonly Queue<uint> g_pNotifyEvents = new Queue<uint>();
	private static readonly AutoResetEvent g_pNotifyEvent = new AutoResetEvent(false);
	private static Thread g_pNotifyThread;

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DoLSRegIsAdmin(TLSOwner* pLSOwner)
	{
		// Checks whether the process token is in the built-in Administrators role; without
		// elevation under UAC this is false.
		return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool XLS_GetServerInstalled(TLSOwner* pLSOwner, uint dwOption)
	{
		// With no stored value the default 0 means not installed.
		return (int)LSReadSetting(LSRegAdmin(pLSOwner), "ServerInstalled", 0) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool LogonGetSingleMode(TLSOwner* pLSOwner)
	{
		return (int)LSReadSetting(LSRegAdmin(pLSOwner), "SingleMode", 0) != 0;
	}

	internal static unsafe void LogonSetSingleMode(TLSOwner* pLSOwner, int iSingleMode)
	{
		LSWriteSetting(LSRegAdmin(pLSOwner), "SingleMode", iSingleMode);
	}

	// clears the stored "don't show again" answers
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool LogonResetAllMessages(TGUIProp* e, [MarshalAs(UnmanagedType.U1)] bool bAll)
	{
		// DeleteSubKeyTree with false does nothing when the key is missing; afterwards every
		// message with an id shows again.
		using (RegistryKey key = LSOpenSettings(e->iRegAccess != 0, true))
		{
			key.DeleteSubKeyTree(LS_MESSAGES_KEY, false);
		}
		return true;
	}

	// raises the notification dwEvent; the notify thread hands it to the owner's window
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DoSetLSNotifyEvent(TLSOwner* pLSOwner, uint dwEvent, [MarshalAs(UnmanagedType.U1)] bool bWait)
	{
		// The thread needs the owner's window, so a null owner is refused.
		if (pLSOwner == null)
		{
			return false;
		}
		lock (g_pNotifyEvents)
		{
			g_pNotifyEvents.Enqueue(dwEvent);
			// Only the first caller's owner is captured, so events raised with another owner still
			// go to that first window until the thread is closed.
			if (g_pNotifyThread == null)
			{
				IntPtr pOwner = (IntPtr)pLSOwner;
				g_pNotifyThread = new Thread(delegate () { LSNotifyThread((TLSOwner*)pOwner); });
				g_pNotifyThread.IsBackground = true;
				g_pNotifyThread.Start();
			}
		}
		// Set outside the lock; several Sets before the thread wakes merge into one wake, but the
		// queue still holds every event.
		g_pNotifyEvent.Set();
		return true;
	}

	private static unsafe void LSNotifyThread(TLSOwner* pLSOwner)
	{
		while (true)
		{
			g_pNotifyEvent.WaitOne();
			uint[] dwEvents;
			lock (g_pNotifyEvents)
			{
				// After DoCloseLSNotifyThread has cleared the field, or a newer thread replaced
				// it, this thread returns without sending what is queued.
				if (g_pNotifyThread != Thread.CurrentThread)
				{
					return;
				}
				dwEvents = g_pNotifyEvents.ToArray();
				g_pNotifyEvents.Clear();
			}
			foreach (uint dwEvent in dwEvents)
			{
				// SendMessage waits for the window to handle each event; it runs outside the lock
				// so new events can be queued meanwhile.
				SendMessageA((HWND__*)pLSOwner->hWndAppParent.ToPointer(), WM_LS_NOTIFY, dwEvent, 0L);
			}
		}
	}

	// ends the notify thread; *piStatus: 0 when it has ended
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DoCloseLSNotifyThread(TLSOwner* pLSOwner, int* piStatus)
	{
		Thread thread;
		lock (g_pNotifyEvents)
		{
			// Clearing field and queue under the lock drops pending events, and the next
			// DoSetLSNotifyEvent starts a fresh thread.
			thread = g_pNotifyThread;
			g_pNotifyThread = null;
			g_pNotifyEvents.Clear();
		}
		// Wakes the thread so it can see the cleared field and return.
		g_pNotifyEvent.Set();
		// Waits up to 1000 ms; a thread still running after that reports status 1 and false.
		bool bEnded = thread == null || thread.Join(1000);
		if (piStatus != null)
		{
			*piStatus = bEnded ? 0 : 1;
		}
		return bEnded;
	}

	// a cancel asked for before is forgotten
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DoLSDisplayReset(TLogonLight* pLogonLight, [MarshalAs(UnmanagedType.U1)] bool bClose)
	{
		// Only the cancel flag is cleared.
		pLogonLight->bCancel = 0;
		return true;
	}

	// this build shows no splash screen
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DoLSDisplaySplashOff(TLogonLight* pLogonLight, [MarshalAs(UnmanagedType.U1)] bool bWait)
	{
		return true;
	}

	// the user picks the logon certificate from the own certificate store (setting "LogonCertificate")
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool LogonCertSelect(TGUIProp* e, [MarshalAs(UnmanagedType.U1)] bool bShowDlg, [MarshalAs(UnmanagedType.U1)] bool bSilent)
	{
		// The current user's personal store is opened read-only and its certificates copied before
		// it is closed.
		X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
		store.Open(OpenFlags.ReadOnly);
		X509Certificate2Collection certificates = new X509Certificate2Collection(store.Certificates);
		store.Close();
		if (certificates.Count == 0)
		{
			LSShowMessage(e->pLSOwner, 0U, "There is no certificate in your certificate store.");
			return false;
		}
		// Without the dialog the first certificate of the store is taken.
		X509Certificate2 certificate = certificates[0];
		if (bShowDlg)
		{
			using (Form form = new Form())
			{
				form.Name = "frmLSCertSelect";
				form.Text = "Select the logon certificate";
				form.StartPosition = FormStartPosition.CenterScreen;
				ListBox lbCertificates = new ListBox { Name = "lbCertificates", Dock = DockStyle.Fill, DisplayMember = "Subject" };
				foreach (X509Certificate2 item in certificates)
				{
					lbCertificates.Items.Add(item);
				}
				lbCertificates.SelectedIndex = 0;
				Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
				form.Controls.Add(lbCertificates);
				form.Controls.Add(btnOK);
				form.AcceptButton = btnOK;
				// Closing or cancelling the dialog returns false and stores nothing.
				if (form.ShowDialog() != DialogResult.OK || lbCertificates.SelectedItem == null)
				{
					return false;
				}
				certificate = (X509Certificate2)lbCertificates.SelectedItem;
			}
		}
		// The certificate is remembered by its thumbprint, under the root chosen by iRegAccess.
		LSWriteSetting(e->iRegAccess != 0, "LogonCertificate", certificate.Thumbprint);
		return true;
	}

	// the logon status, a line a node
	internal static unsafe void LogonReadStatusToForm(TGUIProp* e, TreeView treeView)
	{
		bool bAdmin = e->iRegAccess != 0;
		string sCardID;
		// The result tells whether a reader is attached; sCardID stays null when no card is in it.
		bool bReader = CardReader.TryRead(out sCardID);
		string sFile = LSGetAccountsFile(e->pLSOwner);
		// The accounts are read only to be counted and are freed at the end.
		List<IntPtr> pAccounts = LSReadLogonAccounts(sFile);
		string sCertificate = (string)LSReadSetting(bAdmin, "LogonCertificate", "");
		treeView.BeginUpdate();
		treeView.Nodes.Clear();
		treeView.Nodes.Add("Card reader: " + (bReader ? "attached" : "not attached"));
		treeView.Nodes.Add("Card: " + (sCardID ?? "none"));
		// Shows the root's name, such as HKEY_LOCAL_MACHINE, followed by the settings key.
		treeView.Nodes.Add("Settings: " + (bAdmin ? Registry.LocalMachine.Name : Registry.CurrentUser.Name) + "\\" + LS_SETTINGS_KEY);
		treeView.Nodes.Add("Logon accounts: " + pAccounts.Count + " in " + sFile);
		treeView.Nodes.Add("Single mode: " + (LogonGetSingleMode(e->pLSOwner) ? "on" : "off"));
		treeView.Nodes.Add("Logon server: " + (XLS_GetServerInstalled(e->pLSOwner, 0U) ? "installed" : "not installed"));
		treeView.Nodes.Add("Logon certificate: " + (sCertificate.Length != 0 ? sCertificate : "none"));
		treeView.EndUpdate();
		LSFreeLogonAccounts(pAccounts);
	}
}
