/*
 * Drives the settings dialog the way a user does: each test writes its data into a fresh sandbox,
 * starts the tray, opens the dialog from it, clicks buttons, sets fields or raises key and drag
 * events through the protected handlers, then checks the account tree, the settings the program
 * reads back, the files it rewrites and the message texts it shows. The shared helpers of Ui and
 * DialogTests start, open, select, answer message boxes and close, so every test ends with the
 * dialog closed and the tray shut.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using APMService;
using SELVONOR;
using Xunit;

// The settings dialog's pages and tools, used as a user uses them.
public unsafe class DialogJobTests
{
	/// <summary>
	/// Three accounts across two clients: annika is the only inactive one, "ANN" matches anna and
	/// annika, and bert gives a single distinct match.
	/// </summary>
	private const string Accounts = "<LogonAccounts>"
		+ "<Account User='anna' Domain='CORP' CardID='11' Client='North' Type='1' Active='1'/>"
		+ "<Account User='annika' Domain='CORP' CardID='12' Client='South' Type='2' Active='0'/>"
		+ "<Account User='bert' Domain='CORP' CardID='13' Client='South' Type='1' Active='1'/>"
		+ "</LogonAccounts>";

	/// <summary>
	/// Puts the account store into the given sandbox folder and returns its path, so a test can
	/// check what the program writes back.
	/// </summary>
	private static string WriteAccounts(string sDir)
	{
		string sStore = Path.Combine(sDir, "LogonAccounts.xml");
		File.WriteAllText(sStore, Accounts);
		return sStore;
	}

	private static TreeView AccountsTree(frmRalvaRio frm)
	{
		return Ui.Get<TreeView>(frm, "tvLogonAccounts");
	}

	/// <summary>
	/// Flattens one level only: the text of each child of each top node, in tree order, ignoring
	/// the top nodes themselves and anything deeper.
	/// </summary>
	private static string[] Names(TreeView tv)
	{
		return tv.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Select(n => n.Text).ToArray();
	}

	/// <summary>
	/// Sets the search text and raises Enter through OnKeyDown, as typing and pressing the key
	/// would, instead of clicking the search button.
	/// </summary>
	private static void Search(frmRalvaRio frm, string sText)
	{
		ToolStripTextBox box = Ui.Get<ToolStripTextBox>(frm, "toolStripSearchBox");
		box.Text = sText;
		Ui.Call(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
	}

	[Fact]
	public void AccountsPageListsExpandsSearchesAndEscCloses()
	{
		WriteAccounts(Ui.NewSandbox());
		TfrmDoCaller tray = DialogTests.StartTray();
		frmRalvaRio frm = DialogTests.Open(tray, "toolStripMenuItemAddAccount");
		TreeView tv = AccountsTree(frm);
		Assert.Equal(new[] { "anna", "annika", "bert" }, Names(tv));
		Ui.Get<ToolStripButton>(frm, "toolStripButtonCollapse").PerformClick();
		Assert.False(tv.Nodes[0].IsExpanded);
		Ui.Get<ToolStripButton>(frm, "toolStripButtonExpand").PerformClick();
		Assert.True(tv.Nodes[0].IsExpanded);

		// Search is case-insensitive and selects the first match; the search button moves on to
		// the next match, and a fresh Enter starts again from the first.
		Search(frm, "ANN");
		Assert.Equal("anna", tv.SelectedNode.Text);
		Ui.Get<ToolStripButton>(frm, "toolStripButtonSearchAccount").PerformClick();
		Assert.Equal("annika", tv.SelectedNode.Text);
		Search(frm, "ANN");
		Assert.Equal("anna", tv.SelectedNode.Text);
		Search(frm, "bert");
		Assert.Equal("bert", tv.SelectedNode.Text);
		// Empty text and text that matches nothing both leave the previous selection as it was.
		Search(frm, "");
		Assert.Equal("bert", tv.SelectedNode.Text);
		Search(frm, "nobody");
		Assert.Equal("bert", tv.SelectedNode.Text);

		// Escape on the tree closes the dialog; the pump waits until the form is disposed, since
		// closing may not finish inside the key handler.
		Ui.Call(tv, "OnKeyDown", new KeyEventArgs(Keys.Escape));
		Assert.True(Ui.Pump(() => frm.IsDisposed));
		tray.Close();
	}

	[Fact]
	public void DeleteAndReactivateTheSelectedAccount()
	{
		string sStore = WriteAccounts(Ui.NewSandbox());
		TfrmDoCaller tray = DialogTests.StartTray();
		frmRalvaRio frm = DialogTests.Open(tray, "toolStripMenuItemAddAccount");
		TreeView tv = AccountsTree(frm);
		// Second child of the first group is annika, the inactive account.
		tv.SelectedNode = tv.Nodes[0].Nodes[1];
		Ui.Get<ToolStripButton>(frm, "toolStripButtonReactivateSelAccounts").PerformClick();
		// The program rewrites the whole store with double quotes and an Alias attribute, so the
		// check matches that written form rather than the input text.
		Assert.Contains("User=\"annika\" Domain=\"CORP\" Alias=\"\" CardID=\"12\" Client=\"South\" Type=\"2\" Active=\"1\"", File.ReadAllText(sStore));
		// The native account record behind the node's Tag must also be cleared, not only the file.
		Assert.Equal(0, ((TABYLogonAccountsItem)tv.SelectedNode.Tag).pAPMLogonAccounts->bDeactivated);

		tv.SelectedNode = tv.Nodes[0].Nodes[0];
		Ui.Get<ToolStripButton>(frm, "toolStripButtonDeleteSelAccounts").PerformClick();
		Assert.Equal(new[] { "annika", "bert" }, Names(tv));
		Assert.DoesNotContain("\"anna\"", File.ReadAllText(sStore));
		DialogTests.Close(tray, frm);
	}

	[Fact]
	public void DroppedAccountFilesAreImportedAndTheTreeRefreshed()
	{
		string sDir = Ui.NewSandbox();
		WriteAccounts(sDir);
		// One real account file and one that holds none, dropped together.
		File.WriteAllText(Path.Combine(sDir, "dora.xml"), "<LogonAccounts><Account User='dora' Domain='CORP' CardID='14'/></LogonAccounts>");
		File.WriteAllText(Path.Combine(sDir, "notes.txt"), "no account here");
		TfrmDoCaller tray = DialogTests.StartTray();
		frmRalvaRio frm = DialogTests.Open(tray, "toolStripMenuItemAddAccount");
		DataObject data = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(sDir, "dora.xml"), Path.Combine(sDir, "notes.txt") });
		// The unreadable file is named in a message, while the valid one is still imported and
		// appended after the existing accounts.
		string sText = Ui.Answer(() => Ui.Call(frm, "OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy)));
		Assert.Contains("notes.txt", sText);
		Assert.Equal(new[] { "anna", "annika", "bert", "dora" }, Names(AccountsTree(frm)));
		DialogTests.Close(tray, frm);
	}

	[Fact]
	public void CheckForUpdateTellsTheUserAndResetMessagesShowsAnsweredOnesAgain()
	{
		string sVersion = Path.Combine(Ui.NewSandbox(), "version.txt");
		Module1.LSWriteSetting(true, "UpdateURL", new Uri(sVersion).AbsoluteUri);
		File.WriteAllText(sVersion, "99.0.0.0");
		TfrmDoCaller tray = DialogTests.StartTray();
		frmRalvaRio frm = DialogTests.Open(tray);
		ToolStripMenuItem tbbtnChkUpdate = Ui.Get<ToolStripMenuItem>(frm, "tbbtnChkUpdate");
		Assert.True(tbbtnChkUpdate.Available);
		Assert.Contains("Version 99.0.0.0 of RalvaRio is available", Ui.Answer(() => tbbtnChkUpdate.PerformClick()));

		// Writing the program's own version makes the next check report no update.
		File.WriteAllText(sVersion, Module1.LSProgramVersion().ToString());
		DialogTests.Select(frm, "tabAdmin");
		// This answer ticks the message's "don't show again" option, so the very next check shows
		// nothing and Answer returns null.
		Assert.Contains("is up to date", Ui.Answer(() => Ui.Call(Ui.Get<RichTextBox>(frm, "reAdminUpdate"), "OnClick", EventArgs.Empty), bDontShow: true));
		Assert.Null(Ui.Answer(() => tbbtnChkUpdate.PerformClick()));

		DialogTests.Select(frm, "tabAllgemein1");
		// Resetting messages clears that choice, so the same message shows again; the order of
		// these three steps is what the test proves.
		Ui.Get<ToolStripButton>(frm, "tbResetMessages").PerformClick();
		Assert.Contains("is up to date", Ui.Answer(() => tbbtnChkUpdate.PerformClick()));
		DialogTests.Close(tray, frm);
	}

	[Fact]
	public void CardToolsInitCardSelectCertificateAndLogonStatus()
	{
		string sDir = Ui.NewSandbox();
		TfrmDoCaller tray = DialogTests.StartTray();
		frmRalvaRio frm = DialogTests.Open(tray);
		DialogTests.Select(frm, "tabLogon2");
		ToolStripButton tbLogonInitCard = Ui.Get<ToolStripButton>(frm, "tbLogonInitCard");
		// With no card present the init tool only asks for one.
		Assert.Contains("Put a card", Ui.Answer(() => tbLogonInitCard.PerformClick()));
		// The card id goes into the card-reader file of the sandbox; init then adds an account for
		// the current user with that card.
		File.WriteAllText(Path.Combine(sDir, "card-reader"), "4711");
		tbLogonInitCard.PerformClick();
		Assert.Equal(new[] { Environment.UserName }, Names(AccountsTree(frm)));
		Assert.Contains("CardID=\"4711\"", File.ReadAllText(Path.Combine(sDir, "LogonAccounts.xml")));

		// Before a certificate exists the tool refuses and single mode stays off.
		Assert.Contains("no certificate", Ui.Answer(() => Ui.Get<ToolStripButton>(frm, "tbLogonCert").PerformClick()));
		Assert.False(Module1.LogonGetSingleMode(tray.m_pLSOwner));
		X509Certificate2 certificate = new X509Certificate2(Convert.FromBase64String("MIICFjCCAX+gAwIBAgIUV+Od3XHm2Lsp8eNTv88hglNBE2wwDQYJKoZIhvcNAQELBQAwHTEbMBkGA1UEAwwSUmFsdmFSaW8gVGVzdCBVc2VyMB4XDTI2MTIxMDE1MTk1OFoXDTM2MTIwNzE1MTk1OFowHTEbMBkGA1UEAwwSUmFsdmFSaW8gVGVzdCBVc2VyMIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQDF2532FZhIhXmpYR+A1FQYBn8L7qaXnC1rWltHeo8v8S6SQtj1wFbiRKk++2I/YSNB9Ioa2u2p26GfwHMEoZXqxOu9MhjyMfCCg/We1d+/ZaOTGxDhXLDc1SriECbn7Qb0AoepDfHeG1jeI76b0PGUDoQVIcEQlU+K4q03HIVhjQIDAQABo1MwUTAdBgNVHQ4EFgQUD4hAXxvrNz/6gtIZuek/85XgpU4wHwYDVR0jBBgwFoAUD4hAXxvrNz/6gtIZuek/85XgpU4wDwYDVR0TAQH/BAUwAwEB/zANBgkqhkiG9w0BAQsFAAOBgQC8PFy3NJ2cdn3p7virFRObpXXv3bFQNu8CqRFy4D2U6XWkQmtbRaZeljwKZ9wMAozZ2YCYRBahcphNT2+7EtcSHm6xpLGcvx8XaHuA9QUssEBjpmUhEpRK/0OnY3b4FKmODuOAA8gNnWIlePuNOIxHtH4ecg5mEVHAR8M/OrLfFg=="));
		X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
		store.Open(OpenFlags.ReadWrite);
		store.Add(certificate);
		store.Close();
		// Picking the certificate in frmLSCertSelect saves its thumbprint and switches single mode
		// on.
		Ui.Answer(() => Ui.Get<ToolStripButton>(frm, "tbLogonCert").PerformClick(), "frmLSCertSelect");
		Assert.Equal(certificate.Thumbprint, (string)Module1.LSReadSetting(true, "LogonCertificate", ""));
		Assert.True(Module1.LogonGetSingleMode(tray.m_pLSOwner));

		// Clicking status fills tvLogonStatus and hides the button; the next init-card click shows
		// it again with its text.
		Ui.Get<Button>(frm, "btnLogonStatus").PerformClick();
		string[] sStatus = Ui.Get<TreeView>(frm, "tvLogonStatus").Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
		Assert.Contains("Card: 4711", sStatus);
		Assert.Contains("Single mode: on", sStatus);
		Assert.Contains("Logon certificate: " + certificate.Thumbprint, sStatus);
		Assert.False(Ui.Get<Button>(frm, "btnLogonStatus").Visible);
		tbLogonInitCard.PerformClick();
		Assert.True(Ui.Get<Button>(frm, "btnLogonStatus").Visible);
		Assert.Equal("Logon status", Ui.Get<Button>(frm, "btnLogonStatus").Text);
		DialogTests.Close(tray, frm);
	}

	[Fact]
	public void ExecuteAsAdminAsksTheSessionToStartTheDialogAgain()
	{
		string sLog = Path.Combine(Ui.NewSandbox(), "session.log");
		TfrmDoCaller tray = DialogTests.StartTray();
		frmRalvaRio frm = DialogTests.Open(tray);
		// Only selecting this page already sends exactly one request: runas with the quoted
		// program path and /settings.
		DialogTests.Select(frm, "tsExecuteAsAdmin");
		string[] sRequests = File.ReadAllLines(sLog);
		Assert.Single(sRequests);
		Assert.StartsWith("runas \"", sRequests[0]);
		Assert.EndsWith("RalvaRio.exe\" /settings", sRequests[0]);
		// The panels stay usable after the request.
		Assert.True(Ui.Get<Panel>(frm, "pnlMain").Enabled && Ui.Get<Panel>(frm, "pnlLeft").Enabled);
		ToolStripButton tbbtnRunAsUser = Ui.Get<ToolStripButton>(frm, "tbbtnRunAsUser");
		Assert.True(tbbtnRunAsUser.Visible);
		tbbtnRunAsUser.PerformClick();
		// Run-as-user sends the same command line, differing only by the runasuser prefix.
		Assert.Equal("runasuser" + sRequests[0].Substring("runas".Length), File.ReadAllLines(sLog)[1]);
		DialogTests.Close(tray, frm);
	}

	[Fact]
	public void SyncCheckBoxEnablesTheSyncDomainForAdmins()
	{
		Ui.NewSandbox();
		TfrmDoCaller tray = DialogTests.StartTray();
		frmRalvaRio frm = DialogTests.Open(tray);
		DialogTests.Select(frm, "tabAdmin1");
		CheckBox chkLogonSyncActive = Ui.Get<CheckBox>(frm, "chkLogonSyncActive");
		TextBox edtUserServiceDom = Ui.Get<TextBox>(frm, "edtUserServiceDom");
		// Without admin rights the domain box stays disabled.
		Assert.False(edtUserServiceDom.Enabled);
		frm.m_bIsUserWithAdminrightsActive = true;
		chkLogonSyncActive.Checked = true;
		Assert.True(edtUserServiceDom.Enabled && !edtUserServiceDom.ReadOnly);
		// Focus in the box and then moving it to edtSyncServer commits the text on leaving, which
		// is when both settings are written.
		Assert.True(edtUserServiceDom.Focus());
		edtUserServiceDom.Text = "corp.example";
		Assert.True(Ui.Get<TextBox>(frm, "edtSyncServer").Focus());
		Assert.True(chkLogonSyncActive.Checked);
		Assert.Equal("corp.example", edtUserServiceDom.Text);
		Assert.Equal("corp.example", (string)Module1.LSReadSetting(true, "UserServiceDomain", ""));
		Assert.Equal(1, (int)Module1.LSReadSetting(true, "SyncActive", 0));
		// Unchecking first makes the next check a real change, so the box is re-evaluated without
		// admin rights and stays disabled.
		chkLogonSyncActive.Checked = false;
		frm.m_bIsUserWithAdminrightsActive = false;
		chkLogonSyncActive.Checked = true;
		Assert.False(edtUserServiceDom.Enabled);
		DialogTests.Close(tray, frm);
	}

	[Fact]
	public void OdbcEditEnablesApplyWhichSavesAndReloads()
	{
		Ui.NewSandbox();
		// ShowODBC makes the ODBC page available; its apply button starts disabled and is enabled
		// by any edit.
		Module1.LSWriteSetting(true, "ShowODBC", 1);
		TfrmDoCaller tray = DialogTests.StartTray();
		frmRalvaRio frm = DialogTests.Open(tray);
		DialogTests.Select(frm, "tsODBC");
		Button btnApply = Ui.Get<Button>(frm, "btnUebernehmenODBC");
		Assert.False(btnApply.Enabled);
		Ui.Get<TextBox>(frm, "txtODBCSQLQuery").Text = "SELECT name, card FROM staff";
		Assert.True(btnApply.Enabled);
		// Apply takes focus as a user click would, then saves the query and goes back to disabled.
		Assert.True(btnApply.Focus());
		btnApply.PerformClick();
		Assert.False(btnApply.Enabled);
		Assert.Equal("SELECT name, card FROM staff", (string)Module1.LSReadSetting(true, "ODBCQuery", ""));
		DialogTests.Close(tray, frm);
	}

	[Fact]
	public void HmrSourceClientSavesAndReloadsThePage()
	{
		WriteAccounts(Ui.NewSandbox());
		// ShowHMR makes the HMR page available.
		Module1.LSWriteSetting(true, "ShowHMR", 1);
		TfrmDoCaller tray = DialogTests.StartTray();
		frmRalvaRio frm = DialogTests.Open(tray);
		DialogTests.Select(frm, "tabHMR");
		ComboBox cmbHMRSrcClient = Ui.Get<ComboBox>(frm, "cmbHMRSrcClient");
		// The client list is an empty entry followed by the clients found in the store, each once.
		Assert.Equal(new[] { "", "North", "South" }, cmbHMRSrcClient.Items.Cast<string>());
		Assert.True(cmbHMRSrcClient.Focus());
		// Choosing a client saves it at once and reloads tvClientMgmt with that client's accounts,
		// the inactive annika included.
		cmbHMRSrcClient.SelectedItem = "South";
		Assert.Equal("South", (string)Module1.LSReadSetting(true, "HMRSourceClient", ""));
		Assert.Equal(new[] { "annika", "bert" }, Ui.Get<TreeView>(frm, "tvClientMgmt").Nodes.Cast<TreeNode>().Select(n => n.Text));
		DialogTests.Close(tray, frm);
	}
}
