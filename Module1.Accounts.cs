/*
 * Moves logon accounts between the XML store, malloc'd native records and the settings tree. Each
 * change reads the whole file into fresh records, edits that list, writes the whole file back and
 * frees the list with LSFreeLogonAccounts; the records behind tree nodes are separate copies,
 * freed when their node item is disposed. Accounts count as the same when user, domain and client
 * match regardless of case, so adding one replaces its match. The drop import, the card enrolment
 * and the search's text match build on these same helpers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

/// <summary>
/// Bit values 1 and 2, so the two can be combined with OR.
/// </summary>
internal static class XLSLogonServerAccessAttribute
{
	public const int TO_LOGON_SERVER_ACCESS_ATTRIBUTE_SYSTEM_FLAG = 0x1;
	public const int TO_LOGON_TIME_REG_USER_ACCESS_ATTRIBUTE_SYSTEM_FLAG = 0x2;
}

// The logon accounts: one XML file, LogonAccounts.xml, in the account path (setting "AccountPath",
// by default the user's application-data folder SELVONOR/RalvaRio). In memory an account is a
// TAPMLogonAccounts record; in the tree it is a node, under the node of its domain, tagged with
// a TABYLogonAccountsItem.
internal partial class Module1
{
	internal const string LS_ACCOUNTS_FILE = "LogonAccounts.xml";

	internal static unsafe string LSGetAccountPath(TLSOwner* pLSOwner)
	{
		// An empty setting falls back to the folder under the user's application-data path.
		string sPath = (string)LSReadSetting(LSRegAdmin(pLSOwner), "AccountPath", "");
		return sPath.Length != 0 ? sPath : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SELVONOR", "RalvaRio");
	}

	internal static unsafe string LSGetAccountsFile(TLSOwner* pLSOwner)
	{
		return Path.Combine(LSGetAccountPath(pLSOwner), LS_ACCOUNTS_FILE);
	}

	// the accounts of an accounts file as records; an unreadable file holds none
	internal static unsafe List<IntPtr> LSReadLogonAccounts(string sFile)
	{
		List<IntPtr> pAccounts = new List<IntPtr>();
		XmlDocument document = new XmlDocument();
		try
		{
			// A missing file or folder raises an IOException subclass, so it gives an empty list
			// just like an unreadable or malformed file; other exceptions still propagate.
			document.Load(sFile);
		}
		catch (Exception exception) when (exception is IOException || exception is XmlException || exception is UnauthorizedAccessException)
		{
			return pAccounts;
		}
		// GetElementsByTagName finds Account elements at any depth, not only under the root.
		foreach (XmlElement accountElement in document.GetElementsByTagName("Account"))
		{
			// GetAttribute returns an empty string for a missing attribute, so an account with no
			// user is skipped.
			if (accountElement.GetAttribute("User").Length == 0)
			{
				continue;
			}
			// Each record is a separate malloc block that the returned list owns; the caller must
			// free it through LSFreeLogonAccounts or hand it on.
			TAPMLogonAccounts* pAccount = InitLogonAccounts((TAPMLogonAccounts*)malloc((ulong)sizeof(TAPMLogonAccounts)));
			LSCopyToAnsi(accountElement.GetAttribute("User"), pAccount->szUserName, 256);
			LSCopyToAnsi(accountElement.GetAttribute("Domain"), pAccount->szDomain, 256);
			LSCopyToAnsi(accountElement.GetAttribute("Alias"), pAccount->szAlias, 256);
			LSCopyToAnsi(accountElement.GetAttribute("CardID"), pAccount->szCardID, 256);
			LSCopyToAnsi(accountElement.GetAttribute("Client"), pAccount->szClient, 256);
			int iType;
			// A Type that is not a number leaves iType as InitLogonAccounts set it.
			if (int.TryParse(accountElement.GetAttribute("Type"), out iType))
			{
				pAccount->iType = iType;
			}
			// Only the exact text "0" marks an account deactivated; a missing or any other value
			// reads as active, matching the "0"/"1" written back.
			pAccount->bDeactivated = (byte)(accountElement.GetAttribute("Active") == "0" ? 1 : 0);
			pAccounts.Add((IntPtr)pAccount);
		}
		return pAccounts;
	}

	internal static unsafe void LSWriteLogonAccounts(string sFile, List<IntPtr> pAccounts)
	{
		XmlDocument document = new XmlDocument();
		// The whole file is rebuilt, so only the attributes written here survive a save.
		XmlElement rootElement = document.CreateElement("LogonAccounts");
		document.AppendChild(rootElement);
		foreach (IntPtr pEntry in pAccounts)
		{
			TAPMLogonAccounts* pAccount = (TAPMLogonAccounts*)pEntry;
			XmlElement accountElement = document.CreateElement("Account");
			// new string over an sbyte pointer reads up to the terminating zero using the system
			// ANSI code page.
			accountElement.SetAttribute("User", new string(pAccount->szUserName));
			accountElement.SetAttribute("Domain", new string(pAccount->szDomain));
			accountElement.SetAttribute("Alias", new string(pAccount->szAlias));
			accountElement.SetAttribute("CardID", new string(pAccount->szCardID));
			accountElement.SetAttribute("Client", new string(pAccount->szClient));
			accountElement.SetAttribute("Type", pAccount->iType.ToString());
			accountElement.SetAttribute("Active", pAccount->bDeactivated != 0 ? "0" : "1");
			rootElement.AppendChild(accountElement);
		}
		// Creates the account folder when it is missing and does nothing when it exists; errors
		// from here or from Save propagate.
		Directory.CreateDirectory(Path.GetDirectoryName(sFile));
		document.Save(sFile);
	}

	/// <summary>
	/// The list still holds the freed pointers afterwards, so callers must not use its entries
	/// again.
	/// </summary>
	internal static void LSFreeLogonAccounts(List<IntPtr> pAccounts)
	{
		foreach (IntPtr pAccount in pAccounts)
		{
			unsafe
			{
				free(pAccount.ToPointer());
			}
		}
	}

	// one account is the same as another when user, domain and client are the same
	internal static unsafe bool LSIsSameAccount(TAPMLogonAccounts* pAccount1, TAPMLogonAccounts* pAccount2)
	{
		// __stricmp ignores case, so "ADMIN" and "admin" in the same domain and client match;
		// alias, card and type are not compared.
		return __stricmp(pAccount1->szUserName, pAccount2->szUserName) == 0 && __stricmp(pAccount1->szDomain, pAccount2->szDomain) == 0 && __stricmp(pAccount1->szClient, pAccount2->szClient) == 0;
	}

	// the tree of the store's accounts: a node for each domain, holding its accounts
	internal static unsafe void LSReadLogonAccountsToTree(TGUIProp* e, TreeView treeView)
	{
		treeView.BeginUpdate();
		// The items of the old nodes are disposed first, freeing their records, before the nodes
		// are cleared; only domain and account levels are walked.
		foreach (TreeNode domainNode in treeView.Nodes)
		{
			foreach (TreeNode accountNode in domainNode.Nodes)
			{
				TABYLogonAccountsItem pItem = accountNode.Tag as TABYLogonAccountsItem;
				if (pItem != null)
				{
					pItem.Dispose();
				}
			}
		}
		treeView.Nodes.Clear();
		// The records from this read are not freed here: each passes to the item tagged on its
		// node.
		foreach (IntPtr pEntry in LSReadLogonAccounts(LSGetAccountsFile(e->pLSOwner)))
		{
			TAPMLogonAccounts* pAccount = (TAPMLogonAccounts*)pEntry;
			string sDomain = new string(pAccount->szDomain);
			// The node key is "domain:" plus the domain, and the key lookup ignores case, so
			// domains "WORK" and "work" share one node labelled by the first; an empty domain is
			// labelled "(local)".
			TreeNode domainNode = treeView.Nodes["domain:" + sDomain] ?? treeView.Nodes.Add("domain:" + sDomain, sDomain.Length != 0 ? sDomain : "(local)");
			string sAlias = new string(pAccount->szAlias);
			// With an alias the label is "alias (user)", without one just the user name.
			TreeNode accountNode = domainNode.Nodes.Add(sAlias.Length != 0 ? sAlias + " (" + new string(pAccount->szUserName) + ")" : new string(pAccount->szUserName));
			accountNode.Tag = new TABYLogonAccountsItem { bValid = true, pAPMLogonAccounts = pAccount };
			accountNode.ForeColor = pAccount->bDeactivated != 0 ? SystemColors.GrayText : SystemColors.WindowText;
		}
		treeView.EndUpdate();
	}

	// changes the store's copy of the selected account: bRemove takes it out, else it is active again
	internal static unsafe bool LSChangeSelectedAccount(TGUIProp* e, TreeView treeView, bool bRemove)
	{
		TreeNode selectedNode = treeView.SelectedNode;
		// No selection, or a node without an account record, returns false without touching the
		// file.
		TAPMLogonAccounts* pSelected = selectedNode != null ? (TAPMLogonAccounts*)LSGetNodeRecord(selectedNode, LS_ITEM_LOGONACCOUNTS) : null;
		if (pSelected == null)
		{
			return false;
		}
		string sFile = LSGetAccountsFile(e->pLSOwner);
		List<IntPtr> pAccounts = LSReadLogonAccounts(sFile);
		// The tree record and the file's copies are different blocks, so the match is made on
		// their fields, not their pointers.
		IntPtr pFound = pAccounts.Find(delegate (IntPtr pAccount) { return LSIsSameAccount((TAPMLogonAccounts*)pAccount, pSelected); });
		if (pFound != IntPtr.Zero)
		{
			if (bRemove)
			{
				pAccounts.Remove(pFound);
				// Removed from the list before it is freed so LSFreeLogonAccounts below does not
				// free it a second time.
				free(pFound.ToPointer());
			}
			else
			{
				((TAPMLogonAccounts*)pFound)->bDeactivated = 0;
			}
			// The file is rewritten only when the account was found in it.
			LSWriteLogonAccounts(sFile, pAccounts);
		}
		LSFreeLogonAccounts(pAccounts);
		// The tree changes even when the file held no match, but the result is then false.
		if (bRemove)
		{
			((IDisposable)selectedNode.Tag).Dispose();
			// The item was disposed just above, which frees this node's record before the node
			// goes.
			selectedNode.Remove();
		}
		else
		{
			// The tree's own record is updated as well, since it is a separate copy from the
			// file's.
			pSelected->bDeactivated = 0;
			selectedNode.ForeColor = SystemColors.WindowText;
		}
		return pFound != IntPtr.Zero;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DoLSRemoveEntryFromLogonAccounts(TGUIProp* e, TreeView treeView, [MarshalAs(UnmanagedType.U1)] bool bTimeRegUser, [MarshalAs(UnmanagedType.U1)] bool bParam2, [MarshalAs(UnmanagedType.U1)] bool bParam3, [MarshalAs(UnmanagedType.U1)] bool bParam4)
	{
		return LSChangeSelectedAccount(e, treeView, true);
	}

	/// <summary>
	/// Same as the removal above except that the account is made active again instead of removed.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DoLSReActivateAccountFromLogonAccounts(TGUIProp* e, TreeView treeView, [MarshalAs(UnmanagedType.U1)] bool bTimeRegUser, [MarshalAs(UnmanagedType.U1)] bool bParam2, [MarshalAs(UnmanagedType.U1)] bool bParam3, [MarshalAs(UnmanagedType.U1)] bool bParam4)
	{
		return LSChangeSelectedAccount(e, treeView, false);
	}

	// adds the accounts to the store; one it holds already takes the new one's place
	internal static unsafe void LSAddLogonAccounts(TLSOwner* pLSOwner, List<IntPtr> pNewAccounts)
	{
		string sFile = LSGetAccountsFile(pLSOwner);
		List<IntPtr> pAccounts = LSReadLogonAccounts(sFile);
		foreach (IntPtr pNew in pNewAccounts)
		{
			// A later new account can match an earlier one of the same call: two new entries for
			// the same user, domain and client leave only the second, the first being freed.
			int iIndex = pAccounts.FindIndex(delegate (IntPtr pAccount) { return LSIsSameAccount((TAPMLogonAccounts*)pAccount, (TAPMLogonAccounts*)pNew); });
			if (iIndex >= 0)
			{
				// The old record is freed and the new pointer takes its place, keeping its
				// position in the file.
				free(pAccounts[iIndex].ToPointer());
				pAccounts[iIndex] = pNew;
			}
			else
			{
				pAccounts.Add(pNew);
			}
		}
		LSWriteLogonAccounts(sFile, pAccounts);
		// This frees the new records too, so the caller's pointers in pNewAccounts are invalid
		// once the call returns.
		LSFreeLogonAccounts(pAccounts);
	}

	// imports the accounts of the dropped account files; a file that holds no account is refused
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DoLSDropFiles(TLogonLight* pLogonLight, TLSStringList* pLSDropFiles)
	{
		List<IntPtr> pNewAccounts = new List<IntPtr>();
		List<string> sRefused = new List<string>();
		// Every dropped file is read; dropping a.xml with two accounts and b.txt with none names
		// b.txt in the message, imports the two accounts and returns true.
		for (uint i = 0U; i < GetListCount((TLSList*)pLSDropFiles); i++)
		{
			string sFile = new string(GetStringListItem(pLSDropFiles, i));
			List<IntPtr> pFileAccounts = LSReadLogonAccounts(sFile);
			if (pFileAccounts.Count == 0)
			{
				sRefused.Add(Path.GetFileName(sFile));
			}
			pNewAccounts.AddRange(pFileAccounts);
		}
		if (sRefused.Count != 0)
		{
			LSShowMessage(pLogonLight->pLSOwner, 0U, "These files hold no logon account and were not imported: " + string.Join(", ", sRefused));
		}
		// Nothing is written when no dropped file held an account.
		if (pNewAccounts.Count == 0)
		{
			return false;
		}
		LSAddLogonAccounts(pLogonLight->pLSOwner, pNewAccounts);
		return true;
	}

	// the text match of the account search: pFind in pText (all of it when bWhole), case counts when bCase
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DoLSCheckText(sbyte* pText, sbyte* pFind, uint dwOption, [MarshalAs(UnmanagedType.U1)] bool bCase, [MarshalAs(UnmanagedType.U1)] bool bWhole)
	{
		// A null text or pattern, or an empty pattern, never matches.
		if (pText == null || pFind == null || *pFind == 0)
		{
			return false;
		}
		string sText = new string(pText);
		string sFind = new string(pFind);
		StringComparison comparison = bCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
		// With bCase false and bWhole false, finding "admin" in "WORK\Admin" succeeds; with bWhole
		// true the same pair fails because the whole texts differ.
		return bWhole ? string.Equals(sText, sFind, comparison) : sText.IndexOf(sFind, comparison) >= 0;
	}

	// makes the card in the reader a logon card of this user: a new account for it in the store
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool LogonInitCard(TGUIProp* e)
	{
		string sCardID;
		// A false result (no reader) and a null card id (no card in the reader) both get the same
		// message.
		if (!CardReader.TryRead(out sCardID) || sCardID == null)
		{
			LSShowMessage(e->pLSOwner, 0U, "Put a card into the card reader first.");
			return false;
		}
		TAPMLogonAccounts* pAccount = InitLogonAccounts((TAPMLogonAccounts*)malloc((ulong)sizeof(TAPMLogonAccounts)));
		// The current Windows user and domain; an existing account with the same user, domain and
		// client is replaced, so the new card takes the place of the old one.
		LSCopyToAnsi(Environment.UserName, pAccount->szUserName, 256);
		LSCopyToAnsi(Environment.UserDomainName, pAccount->szDomain, 256);
		LSCopyToAnsi(sCardID, pAccount->szCardID, 256);
		// Ownership of the record passes to LSAddLogonAccounts, which frees it after writing.
		LSAddLogonAccounts(e->pLSOwner, new List<IntPtr> { (IntPtr)pAccount });
		return true;
	}
}
