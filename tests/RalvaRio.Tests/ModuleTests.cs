/*
 * Calls Module1 directly on a native context from Ui.NewContext, with no forms apart from a bare
 * TreeView. The tests cover the XML account store: loading it into a tree, removing and
 * reactivating entries, and importing dropped files. They also cover text matching, a record
 * initializer, the licence check, update version comparison and reading settings back.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

// The rules of the native module that the dialog's jobs rest on.
public unsafe class ModuleTests
{
	/// <summary>
	/// Three accounts: bert is inactive, and carl has no Domain.
	/// </summary>
	private const string Accounts = "<LogonAccounts>"
		+ "<Account User='anna' Domain='CORP' Alias='Anna Meier' CardID='11' Type='1' Active='1'/>"
		+ "<Account User='bert' Domain='CORP' CardID='12' Type='2' Active='0'/>"
		+ "<Account User='carl' CardID='13' Type='1' Active='1'/>"
		+ "</LogonAccounts>";

	[Fact]
	public void AccountsStoreLoadsRemovesAndReactivates()
	{
		// NewSandbox sets AccountPath to this folder, which is where the module finds this file.
		string sStore = Path.Combine(Ui.NewSandbox(), "LogonAccounts.xml");
		File.WriteAllText(sStore, Accounts);
		TGUIProp* pGUIProp = Ui.NewContext();
		TreeView tv = new TreeView();
		Module1.LSReadLogonAccountsToTree(pGUIProp, tv);
		// Accounts are grouped by domain; carl, who has no domain, goes under "(local)".
		Assert.Equal(new[] { "CORP", "(local)" }, new[] { tv.Nodes[0].Text, tv.Nodes[1].Text });
		// An account node's text is the alias followed by the user in brackets.
		Assert.Equal("Anna Meier (anna)", tv.Nodes[0].Nodes[0].Text);
		TreeNode bert = tv.Nodes[0].Nodes[1];
		Assert.Equal(2, ((TABYLogonAccountsItem)bert.Tag).pAPMLogonAccounts->iType);
		// Active='0' is loaded as bDeactivated = 1.
		Assert.Equal(1, ((TABYLogonAccountsItem)bert.Tag).pAPMLogonAccounts->bDeactivated);

		tv.SelectedNode = bert;
		// Reactivating rewrites the store with double quotes and every attribute. Missing Alias
		// and Client are written empty, and Active becomes "1".
		Assert.True(Module1.DoLSReActivateAccountFromLogonAccounts(pGUIProp, tv, true, false, false, false));
		Assert.Contains("User=\"bert\" Domain=\"CORP\" Alias=\"\" CardID=\"12\" Client=\"\" Type=\"2\" Active=\"1\"", File.ReadAllText(sStore));

		tv.SelectedNode = tv.Nodes[0].Nodes[0];
		// Removing anna leaves one account under CORP, and carl stays in the file.
		Assert.True(Module1.DoLSRemoveEntryFromLogonAccounts(pGUIProp, tv, false, false, false, false));
		Assert.Single(tv.Nodes[0].Nodes);
		Assert.DoesNotContain("anna", File.ReadAllText(sStore));
		Assert.Contains("carl", File.ReadAllText(sStore));

		tv.SelectedNode = tv.Nodes[0];
		// A domain node is not an account, so removing it fails.
		Assert.False(Module1.DoLSRemoveEntryFromLogonAccounts(pGUIProp, tv, false, false, false, false));
	}

	[Fact]
	public void DroppedAccountFilesAreImportedAndFilesWithoutAccountRefused()
	{
		string sDir = Ui.NewSandbox();
		// new.xml adds dora and carries anna again with CardID 99.
		File.WriteAllText(Path.Combine(sDir, "new.xml"), "<LogonAccounts><Account User='dora' Domain='CORP' CardID='14'/><Account User='anna' Domain='CORP' CardID='99'/></LogonAccounts>");
		File.WriteAllText(Path.Combine(sDir, "empty.xml"), "<LogonAccounts/>");
		File.WriteAllText(Path.Combine(sDir, "LogonAccounts.xml"), Accounts);
		TGUIProp* pGUIProp = Ui.NewContext();
		TLogonLight* pLogonLight = APMService.Program.LSAlloc<TLogonLight>();
		pLogonLight->pLSOwner = pGUIProp->pLSOwner;

		// A list with only an empty file and a missing one imports nothing and returns false.
		Assert.False(Module1.DoLSDropFiles(pLogonLight, Ui.NewStringList(Path.Combine(sDir, "empty.xml"), Path.Combine(sDir, "missing.xml"))));
		Assert.True(Module1.DoLSDropFiles(pLogonLight, Ui.NewStringList(Path.Combine(sDir, "new.xml"), Path.Combine(sDir, "empty.xml"))));
		string sStore = File.ReadAllText(Path.Combine(sDir, "LogonAccounts.xml"));
		Assert.Contains("User=\"dora\"", sStore);
		// anna's entry is replaced. The new CardID is kept and the alias is now empty, because the
		// dropped entry has none.
		Assert.Contains("User=\"anna\" Domain=\"CORP\" Alias=\"\" CardID=\"99\"", sStore);
		// Three original accounts plus dora gives four, so anna was not added twice. The count is
		// the number of pieces minus one.
		Assert.Equal(4, sStore.Split(new[] { "<Account " }, StringSplitOptions.None).Length - 1);
	}

	[Theory]
	[InlineData("Anna Meier (anna)", "meier", false, false, true)]
	[InlineData("Anna Meier (anna)", "meier", true, false, false)]
	[InlineData("Anna Meier (anna)", "Anna", false, true, false)]
	[InlineData("anna", "ANNA", false, true, true)]
	[InlineData("anna", "", false, false, false)]
	public void SearchTextMatch(string sText, string sFind, bool bCase, bool bWhole, bool bMatch)
	{
		// The rows show how matching works. Without bCase it ignores case, and "meier" finds
		// "Meier". With bCase it does not. bWhole needs the whole text, so "Anna" fails against
		// "Anna Meier (anna)" but "ANNA" matches "anna". An empty search never matches.
		Assert.Equal(bMatch, Module1.DoLSCheckText(Ui.Ansi(sText), Ui.Ansi(sFind), 0U, bCase, bWhole));
	}

	[Fact]
	public void CertInfoRecordKeepsItsPinInfoInitialised()
	{
		// The buffer comes from the module's malloc and is returned with its free. The size,
		// offset and value are used as given.
		byte* p = (byte*)Module1.malloc(2697UL);
		Module1.InitCertInfoRec((TCertInfoRec*)p);
		Assert.Equal(401, *(int*)(p + 520));
		Module1.free(p);
	}

	[Fact]
	public void LicenceStaysRefused()
	{
		TGUIProp* pGUIProp = Ui.NewContext();
		Assert.False(Module1.XLS_IsRegOK(pGUIProp->pLSOwner, Ui.Ansi("RalvaRio"), true));
		// Registering returns false, and the licence check stays false afterwards.
		Assert.False(Module1.DoLSRegister(pGUIProp->pLSOwner, 0U, true));
		Assert.False(Module1.XLS_IsRegOK(pGUIProp->pLSOwner, Ui.Ansi("RalvaRio"), true));
	}

	[Fact]
	public void UpdateIsNewerOnlyWhenThePublishedVersionIs()
	{
		string sVersion = Path.Combine(Ui.NewSandbox(), "version.txt");
		// UpdateURL points at a local file URI, so the test controls the published version.
		Module1.LSWriteSetting(true, "UpdateURL", new Uri(sVersion).AbsoluteUri);
		TGUIProp* pGUIProp = Ui.NewContext();
		File.WriteAllText(sVersion, "99.1\n");
		// 99.1 counts as newer. The same version, unreadable text and a missing file all report no
		// update.
		Assert.True(Module1.ClientAdminUpdates(pGUIProp, true, false));
		File.WriteAllText(sVersion, Module1.LSProgramVersion().ToString());
		Assert.False(Module1.DoLSOnlineUpdate(null, pGUIProp->pLSOwner, true));
		File.WriteAllText(sVersion, "not a version");
		Assert.False(Module1.DoLSOnlineUpdate(null, pGUIProp->pLSOwner, true));
		File.Delete(sVersion);
		Assert.False(Module1.DoLSOnlineUpdate(null, pGUIProp->pLSOwner, true));
	}

	[Fact]
	public void SettingsRoundTrip()
	{
		Ui.NewSandbox();
		TGUIProp* pGUIProp = Ui.NewContext();
		// Both buffers are LS_MAX_JOB long, which is the size LogonGetJobs copies into.
		sbyte* pLogon = (sbyte*)Module1.malloc(Module1.LS_MAX_JOB);
		sbyte* pLogoff = (sbyte*)Module1.malloc(Module1.LS_MAX_JOB);
		bool bLogon, bUnlock, bLogoff, bLock, bShutdown;
		uint dwDelay;
		Assert.True(Module1.LogonSetJobs(pGUIProp, Ui.Ansi("/usr/bin/mount-home"), Ui.Ansi("/usr/bin/umount-home"), true, false, true, false, true, 7U));
		// The read returns the strings, the five flags in argument order and the delay, exactly as
		// they were set.
		Assert.True(Module1.LogonGetJobs(pGUIProp, pLogon, pLogoff, &bLogon, &bUnlock, &bLogoff, &bLock, &bShutdown, &dwDelay));
		Assert.Equal("/usr/bin/mount-home|/usr/bin/umount-home", new string(pLogon) + "|" + new string(pLogoff));
		Assert.Equal(new[] { true, false, true, false, true }, new[] { bLogon, bUnlock, bLogoff, bLock, bShutdown });
		Assert.Equal(7U, dwDelay);

		// Single mode is off in a fresh sandbox and reads back as on once it is set.
		Assert.False(Module1.LogonGetSingleMode(pGUIProp->pLSOwner));
		Module1.LogonSetSingleMode(pGUIProp->pLSOwner, 1);
		Assert.True(Module1.LogonGetSingleMode(pGUIProp->pLSOwner));

		// Writes an entry under the messages key directly in the registry, so that LS_MSG_UPTODATE
		// counts as answered until LogonResetAllMessages clears it.
		Microsoft.Win32.Registry.LocalMachine.CreateSubKey(Module1.LS_SETTINGS_KEY + "\\" + Module1.LS_MESSAGES_KEY).SetValue("1", 1);
		Assert.True(Module1.LSIsMessageAnswered(true, Module1.LS_MSG_UPTODATE));
		Assert.True(Module1.LogonResetAllMessages(pGUIProp, true));
		Assert.False(Module1.LSIsMessageAnswered(true, Module1.LS_MSG_UPTODATE));
	}
}
