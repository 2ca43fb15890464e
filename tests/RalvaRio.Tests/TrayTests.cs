/*
 * Tests the tray icon as the card-reader file that RALVARIO_CARD_READER names changes. An empty
 * file means no card, any content means a card, and a missing file means no reader. They also test
 * the tray menu's actions and the window messages the form handles. Start writes the file's first
 * state and waits until the form has loaded its icons.
 */
using System;
using System.IO;
using System.Windows.Forms;
using APMService;
using Xunit;

public class TrayTests
{
	/// <summary>
	/// A null sCard leaves the file as it is. The wait ends once the icons are set and
	/// g_dwCardStatus has a value other than 2.
	/// </summary>
	private static TfrmDoCaller Start(string sCard)
	{
		if (sCard != null)
		{
			File.WriteAllText(Environment.GetEnvironmentVariable("RALVARIO_CARD_READER"), sCard);
		}
		TfrmDoCaller frm = Program.LSCreateCaller();
		frm.Show();
		Assert.True(Ui.Pump(() => frm.pIconCardOnline != null && Module1.g_dwCardStatus != 2U));
		return frm;
	}

	private static NotifyIcon Tray(TfrmDoCaller frm)
	{
		return Ui.Get<NotifyIcon>(frm, "CallerTray");
	}

	private static void Click(TfrmDoCaller frm, string sItem)
	{
		Ui.Call(Ui.Get<ContextMenuStrip>(frm, "contextMenuStrip"), "OnItemClicked", new ToolStripItemClickedEventArgs(Ui.Get<ToolStripMenuItem>(frm, sItem)));
	}

	[Fact]
	public void StartShowsTheTrayAndHidesTheForm()
	{
		Ui.NewSandbox();
		TfrmDoCaller frm = Start("");
		Assert.True(Ui.Pump(() => Tray(frm).Visible && Tray(frm).Icon == frm.pIconOffline1));
		// Starting leaves the form hidden and out of the taskbar, with only the tray icon shown.
		Assert.False(frm.Visible);
		Assert.False(frm.ShowInTaskbar);
		Assert.Equal("RalvaRio: no card inserted", Tray(frm).Text);
		frm.Close();
	}

	[Fact]
	public void CardInAndOutChangesIconAndText()
	{
		string sReader = Path.Combine(Ui.NewSandbox(), "card-reader");
		TfrmDoCaller frm = Start("");
		File.WriteAllText(sReader, "4711");
		Assert.True(Ui.Pump(() => Tray(frm).Icon == frm.pIconCardOnline));
		Assert.Equal("RalvaRio: card inserted", Tray(frm).Text);
		File.WriteAllText(sReader, "");
		// Taking the card out gives pIconOffline2, which differs from the pIconOffline1 shown at
		// start.
		Assert.True(Ui.Pump(() => Tray(frm).Icon == frm.pIconOffline2));
		Assert.Equal("RalvaRio: card taken out", Tray(frm).Text);
		frm.Close();
	}

	[Fact]
	public unsafe void NoReaderHidesTheTrayUnlessLightLogon()
	{
		string sReader = Path.Combine(Ui.NewSandbox(), "card-reader");
		TfrmDoCaller frm = Start("4711");
		Assert.True(Ui.Pump(() => Tray(frm).Visible));
		File.Delete(sReader);
		// With the reader gone, the status becomes 1 and the icon is hidden.
		Assert.True(Ui.Pump(() => Module1.g_dwCardStatus == 1U && !Tray(frm).Visible));
		// With bLightLogon set, the icon stays visible after the reader goes away.
		frm.m_pLSOwner->bLightLogon = 1;
		File.WriteAllText(sReader, "4711");
		Assert.True(Ui.Pump(() => Tray(frm).Visible));
		File.Delete(sReader);
		Assert.True(Ui.Pump(() => Module1.g_dwCardStatus == 1U));
		// Waits a fixed 1500 ms to prove the icon does not hide later.
		Ui.Pump(() => false, 1500);
		Assert.True(Tray(frm).Visible);
		Assert.Equal("RalvaRio: no card reader", Tray(frm).Text);
		frm.Close();
	}

	[Fact]
	public void MenuCloseEndsTheProgram()
	{
		Ui.NewSandbox();
		TfrmDoCaller frm = Start("");
		Click(frm, "toolStripMenuItemClose");
		Assert.True(Ui.Pump(() => frm.IsDisposed));
		// Close disposes the form, sets g_bCloseApp and hides the icon.
		Assert.True(Module1.g_bCloseApp);
		Assert.False(Tray(frm).Visible);
	}

	[Fact]
	public void MenuLockLogoffShutdownReachTheSession()
	{
		string sLog = Path.Combine(Ui.NewSandbox(), "session.log");
		TfrmDoCaller frm = Start("");
		Click(frm, "toolStripMenuItemLock");
		Click(frm, "toolStripMenuItemLogoff");
		Click(frm, "toolStripMenuItemShutdown");
		// Each item appends one line to the session log, and the tray form stays open.
		Assert.Equal(new[] { "lock", "logoff", "shutdown" }, File.ReadAllLines(sLog));
		Assert.False(frm.IsDisposed);
		frm.Close();
	}

	[Fact]
	public unsafe void MessagesSetTheStatusOrCloseAndTheRestPassOn()
	{
		Ui.NewSandbox();
		TfrmDoCaller frm = Start("4711");
		HWND__* hWnd = (HWND__*)frm.Handle.ToPointer();
		// SendMessageA returns only after the form has handled the message, so the icon can be
		// checked at once.
		Module1.SendMessageA(hWnd, Module1.WM_LS_CARDSTATUS, 4UL, 0L);
		Assert.Same(frm.pIconOffline2, Tray(frm).Icon);
		// OnMsgApp returns false for 0x0400 (WM_USER), a message it does not handle.
		Assert.False(frm.OnMsgApp(Message.Create(frm.Handle, 0x0400, IntPtr.Zero, IntPtr.Zero)));
		Module1.SendMessageA(hWnd, Module1.WM_LS_CLOSEAPP, 0UL, 0L);
		Assert.True(Ui.Pump(() => frm.IsDisposed));
	}
}
