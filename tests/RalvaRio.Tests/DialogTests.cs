/*
 * Tests that open the settings window through the tray icon's context menu and check its page
 * tree, its tabs, how settings are saved, its toolbar actions and its window handling. Each test
 * calls Ui.NewSandbox first so that settings, card reader and logs start empty. It then uses
 * StartTray and Open, and ends with Close, which shuts the settings window before the tray form.
 * Open raises the menu's click handler by reflection rather than by showing the menu. Saved values
 * are read back through Module1 to prove they reached the settings store, not just the controls.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using APMService;
using SELVONOR;
using Xunit;

// The settings dialog, opened from the tray's menu as a user opens it.
public unsafe class DialogTests
{
	/// <summary>
	/// Creates the tray form and sets bRegAccessAdm on its native owner, as Ui.NewContext does. It
	/// then pumps messages for up to Pump's default 5000 ms until pIconCardOnline is set, and fails
	/// the test if that never happens.
	/// </summary>
	internal static TfrmDoCaller StartTray()
	{
		TfrmDoCaller tray = Program.LSCreateCaller();
		// Writes through the pointer into the owner struct, which is why the class is declared
		// unsafe.
		tray.m_pLSOwner->bRegAccessAdm = 1;
		tray.Show();
		Assert.True(Ui.Pump(() => tray.pIconCardOnline != null));
		return tray;
	}

	/// <summary>
	/// Calls OnItemClicked on the context menu with the chosen item, so no menu has to be visible.
	/// Single() throws if no settings window is open, or if more than one is. The wait ends once
	/// the owner's hWndAppParent points at the new window.
	/// </summary>
	internal static frmRalvaRio Open(TfrmDoCaller tray, string sItem = "toolStripMenuItemSettings")
	{
		Ui.Call(Ui.Get<ContextMenuStrip>(tray, "contextMenuStrip"), "OnItemClicked", new ToolStripItemClickedEventArgs(Ui.Get<ToolStripMenuItem>(tray, sItem)));
		frmRalvaRio frm = Application.OpenForms.OfType<frmRalvaRio>().Single();
		Assert.True(Ui.Pump(() => tray.m_pLSOwner->hWndAppParent == frm.Handle));
		return frm;
	}

	/// <summary>
	/// Closes the settings window first and waits until it is disposed, then closes the tray.
	/// SettingsOpensFromTheTray relies on this order to check that hWndAppParent returns to the
	/// tray.
	/// </summary>
	internal static void Close(TfrmDoCaller tray, frmRalvaRio frm)
	{
		Ui.Get<ToolStripButton>(frm, "btnClose").PerformClick();
		Assert.True(Ui.Pump(() => frm.IsDisposed));
		tray.Close();
	}

	/// <summary>
	/// Find searches every level of the tree, so child page nodes can be selected too; a name that
	/// is not found throws on [0]. The pump condition is never true, so it always waits the full
	/// 100 ms to let the selection handlers run.
	/// </summary>
	internal static void Select(frmRalvaRio frm, string sPage)
	{
		TreeView tvProp = Ui.Get<TreeView>(frm, "tvProp");
		tvProp.SelectedNode = tvProp.Nodes.Find(sPage, true)[0];
		Ui.Pump(() => false, 100);
	}

	/// <summary>
	/// Returns the pages currently in the tab control, in order. The tests show that this set
	/// changes with the selected tree node.
	/// </summary>
	private static TabPage[] Pages(frmRalvaRio frm)
	{
		return Ui.Get<TabControl>(frm, "tabSettings").TabPages.Cast<TabPage>().ToArray();
	}

	[Fact]
	public void SettingsOpensFromTheTray()
	{
		Ui.NewSandbox();
		TfrmDoCaller tray = StartTray();
		frmRalvaRio frm = Open(tray);
		Assert.True(frm.Visible);
		// Right after opening, the four logon pages are shown and the first is selected.
		Assert.Equal(new[] { "tabLogon", "tabLogon1", "tabLogon2", "tabLogon3" }, Pages(frm).Select(p => p.Name));
		Assert.Equal("tabLogon", Ui.Get<TabControl>(frm, "tabSettings").SelectedTab.Name);
		// The handle is read before Close, because the tray form is closed there.
		IntPtr hTray = tray.Handle;
		Close(tray, frm);
		// Closing the settings window hands the parent handle back to the tray.
		Assert.Equal(hTray, tray.m_pLSOwner->hWndAppParent);
	}

	[Fact]
	public void AddAccountOpensTheAccountsPage()
	{
		Ui.NewSandbox();
		TfrmDoCaller tray = StartTray();
		frmRalvaRio frm = Open(tray, "toolStripMenuItemAddAccount");
		// The Add Account item opens the same window with tabLogon1 selected both in the tree,
		// whose node Tag holds the TabPage, and in the tab control.
		Assert.Equal("tabLogon1", ((TabPage)Ui.Get<TreeView>(frm, "tvProp").SelectedNode.Tag).Name);
		Assert.Equal("tabLogon1", Ui.Get<TabControl>(frm, "tabSettings").SelectedTab.Name);
		Close(tray, frm);
	}

	[Fact]
	public void PageTreeShowsThePagesAndTabsSelectTheirNode()
	{
		Ui.NewSandbox();
		TfrmDoCaller tray = StartTray();
		frmRalvaRio frm = Open(tray);
		TreeView tvProp = Ui.Get<TreeView>(frm, "tvProp");
		// In a fresh sandbox the tree's top level holds exactly these four nodes, in this order.
		Assert.Equal(new[] { "tabLogon", "tabAdmin", "tabAllgemein", "tsExecuteAsAdmin" }, tvProp.Nodes.Cast<TreeNode>().Select(n => n.Name));
		Select(frm, "tabAdmin");
		Assert.Equal(new[] { "tabAdmin", "tabAdmin1" }, Pages(frm).Select(p => p.Name));
		// Selecting the child node tabAllgemein1 shows its parent's group of pages and selects
		// that child's tab.
		Select(frm, "tabAllgemein1");
		Assert.Equal(new[] { "tabAllgemein", "tabAllgemein1" }, Pages(frm).Select(p => p.Name));
		Assert.Equal("tabAllgemein1", Ui.Get<TabControl>(frm, "tabSettings").SelectedTab.Name);
		// The link works the other way too: changing the tab moves the tree selection.
		Ui.Get<TabControl>(frm, "tabSettings").SelectedIndex = 0;
		Assert.Equal("tabAllgemein", tvProp.SelectedNode.Name);
		Close(tray, frm);
	}

	[Fact]
	public void OdbcAndHmrPagesShowWhereTheSettingsEnableThem()
	{
		Ui.NewSandbox();
		// Both flags are written before StartTray, so the window finds them when it opens.
		Module1.LSWriteSetting(true, "ShowODBC", 1);
		Module1.LSWriteSetting(true, "ShowHMR", 1);
		TfrmDoCaller tray = StartTray();
		frmRalvaRio frm = Open(tray);
		Select(frm, "tsODBC");
		Assert.Equal(new[] { "tsODBC" }, Pages(frm).Select(p => p.Name));
		Select(frm, "tabHMR");
		Assert.Equal(new[] { "tabHMR" }, Pages(frm).Select(p => p.Name));
		Close(tray, frm);
	}

	[Fact]
	public void SettingsAreSavedWhenThePageIsLeftAndShownAgain()
	{
		Ui.NewSandbox();
		TfrmDoCaller tray = StartTray();
		frmRalvaRio frm = Open(tray);
		// The values are set on the controls only. Moving to other pages and closing must store
		// them, which the second run below shows.
		Select(frm, "tabLogon3");
		Ui.Get<TextBox>(frm, "edtLogonJob").Text = "/usr/bin/mount-home";
		Ui.Get<CheckBox>(frm, "chkLogonJobOffLock").Checked = true;
		Select(frm, "tabAdmin1");
		Ui.Get<TextBox>(frm, "edtSyncServer").Text = "sync.example";
		Select(frm, "tabLogon2");
		Ui.Get<ToolStripComboBox>(frm, "toolStripComboBoxLogonEnc").SelectedIndex = 2;
		// The encryption choice is stored at once, without leaving the page.
		Assert.Equal(2, (int)Module1.LSReadSetting(true, "Encryption", 0));
		Close(tray, frm);

		// A fresh tray and window must load every value back from the store.
		tray = StartTray();
		frm = Open(tray);
		Select(frm, "tabLogon3");
		Assert.Equal("/usr/bin/mount-home", Ui.Get<TextBox>(frm, "edtLogonJob").Text);
		Assert.True(Ui.Get<CheckBox>(frm, "chkLogonJobOffLock").Checked);
		// An option that was never ticked stays false.
		Assert.False(Ui.Get<CheckBox>(frm, "chkLogonJobOnLogon").Checked);
		Assert.Equal(2, Ui.Get<ToolStripComboBox>(frm, "toolStripComboBoxLogonEnc").SelectedIndex);
		Select(frm, "tabAdmin1");
		Assert.Equal("sync.example", Ui.Get<TextBox>(frm, "edtSyncServer").Text);
		Close(tray, frm);
	}

	[Fact]
	public void LinksReachTheBrowserAndMailStandIn()
	{
		// NewSandbox points RALVARIO_LINK_LOG at this file. Each click below appends one line to
		// it.
		string sLog = Path.Combine(Ui.NewSandbox(), "links.log");
		TfrmDoCaller tray = StartTray();
		frmRalvaRio frm = Open(tray);
		foreach (string sItem in new[] { "btnFacebook", "btnTwitter", "btnNews", "tbbtnHelp", "tbbtnSupport" })
		{
			Ui.Get<ToolStripMenuItem>(frm, sItem).PerformClick();
		}
		Ui.Get<ToolStripButton>(frm, "btnShop").PerformClick();
		// The log must hold exactly one line per click, in click order, so an extra or missing
		// write fails the test.
		Assert.Equal(new[] { "https://www.facebook.com/selvonor", "https://twitter.com/selvonor", "https://www.selvonor.com/newsletter",
			"https://www.selvonor.com/ralvario", "mailto:support@selvonor.com?subject=RalvaRio", "https://www.selvonor.com/shop/ralvario" }, File.ReadAllLines(sLog));
		Close(tray, frm);
	}

	[Fact]
	public void AboutShowsTheProductText()
	{
		Ui.NewSandbox();
		TfrmDoCaller tray = StartTray();
		frmRalvaRio frm = Open(tray);
		// Ui.Answer clicks OK on the message window from a timer while the click is still running,
		// and returns that window's text.
		string sText = Ui.Answer(() => Ui.Get<ToolStripMenuItem>(frm, "tbbtnAbout").PerformClick());
		// Only the prefix is checked, because the version number follows it.
		Assert.StartsWith("RalvaRio - smart-card logon\nSELVONOR\nVersion ", sText);
		Close(tray, frm);
	}

	[Fact]
	public void RegisterIsRefusedAndTheProgramStaysUnregistered()
	{
		Ui.NewSandbox();
		TfrmDoCaller tray = StartTray();
		frmRalvaRio frm = Open(tray);
		ToolStripButton btnReg = Ui.Get<ToolStripButton>(frm, "btnReg");
		Assert.True(btnReg.Visible);
		// The refused registration is reported in a message, and the button stays visible.
		string sText = Ui.Answer(() => btnReg.PerformClick());
		Assert.Contains("refused", sText);
		Assert.True(btnReg.Visible);
		Close(tray, frm);
	}

	[Fact]
	public void UpdateReadsThePageAgain()
	{
		Ui.NewSandbox();
		Module1.LSWriteSetting(true, "ShowODBC", 1);
		TfrmDoCaller tray = StartTray();
		frmRalvaRio frm = Open(tray);
		Select(frm, "tsODBC");
		TextBox txtODBCDataSrc = Ui.Get<TextBox>(frm, "txtODBCDataSrc");
		// Focus is set before typing, as a user would do it.
		Assert.True(txtODBCDataSrc.Focus());
		txtODBCDataSrc.Text = "staff";
		// The edit enables the apply button. After Update it is disabled again, while the text
		// stays and is found in the store.
		Assert.True(Ui.Get<Button>(frm, "btnUebernehmenODBC").Enabled);
		Ui.Get<ToolStripButton>(frm, "tbbtnUpdate").PerformClick();
		Assert.False(Ui.Get<Button>(frm, "btnUebernehmenODBC").Enabled);
		Assert.Equal("staff", txtODBCDataSrc.Text);
		Assert.Equal("staff", (string)Module1.LSReadSetting(true, "ODBCDataSource", ""));
		Close(tray, frm);
	}

	[Fact]
	public void WindowMovesMinimizesMaximizesClosesAndKeepsItsPlace()
	{
		Ui.NewSandbox();
		TfrmDoCaller tray = StartTray();
		frmRalvaRio frm = Open(tray);
		ToolStrip toolStrip = Ui.Get<ToolStrip>(frm, "toolStrip");
		Point location = frm.Location;
		// Dragging the toolbar from (10,10) to (40,30) moves the window by (30,20).
		Ui.Call(toolStrip, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
		Ui.Call(toolStrip, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 40, 30, 0));
		Assert.Equal(new Point(location.X + 30, location.Y + 20), frm.Location);

		Rectangle bounds = frm.Bounds;
		// Maximize fills the working area of the window's screen. Double-clicking the title label
		// restores the bounds saved just above, and double-clicking the toolbar maximizes again.
		Ui.Get<ToolStripButton>(frm, "btnMaximize").PerformClick();
		Assert.Equal(Screen.FromControl(frm).WorkingArea, frm.Bounds);
		Ui.Call(Ui.Get<ToolStripLabel>(frm, "lblTitle"), "OnDoubleClick", EventArgs.Empty);
		Assert.Equal(bounds, frm.Bounds);
		Ui.Call(toolStrip, "OnDoubleClick", EventArgs.Empty);
		Assert.Equal(Screen.FromControl(frm).WorkingArea, frm.Bounds);

		// The logoff job is edited while the window is maximized. Close alone must save it.
		Select(frm, "tabLogon3");
		Ui.Get<TextBox>(frm, "edtLogoffJob").Text = "/usr/bin/umount-home";
		Close(tray, frm);
		Assert.Equal("/usr/bin/umount-home", (string)Module1.LSReadSetting(true, "LogoffJob", ""));
		tray = StartTray();
		frm = Open(tray);
		// On reopening, the window has the bounds it had before it was maximized, which include
		// the drag.
		Assert.Equal(bounds, frm.Bounds);
		Close(tray, frm);
	}
}
