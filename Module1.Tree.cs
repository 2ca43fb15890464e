using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

// The module's work on the tree views whose nodes carry account items.
internal partial class Module1
{
	internal const uint LS_ITEM_LOGONACCOUNTS = 1U;
	internal const uint LS_ITEM_SSOSAFE = 2U;

	// the native record that a node's item stands for, of the kind dwType names
	internal static unsafe void* LSGetNodeRecord(TreeNode treeNode, uint dwType)
	{
		// The Tag is tested with as, so a node carrying another item, or none, gives null rather
		// than throwing.
		TABYLogonAccountsItem pAccountsItem = treeNode.Tag as TABYLogonAccountsItem;
		// Items marked not valid count as having no record.
		if (dwType == LS_ITEM_LOGONACCOUNTS && pAccountsItem != null && pAccountsItem.bValid)
		{
			return pAccountsItem.pAPMLogonAccounts;
		}
		TSSOSafeItem pSafeItem = treeNode.Tag as TSSOSafeItem;
		if (dwType == LS_ITEM_SSOSAFE && pSafeItem != null && pSafeItem.bValid)
		{
			return pSafeItem.pAPMLogonSAFE;
		}
		return null;
	}

	// adds the records of the branch to the list; bOwnAlloc: the list gets copies of its own
	internal static unsafe void CollectTreeNodeItems(TGUIProp* e, TreeNode treeNode, TLSList* pLSList, uint dwType, [MarshalAs(UnmanagedType.U1)] bool bOwnAlloc)
	{
		// The walk is depth-first, so a node's record goes in before those of its children.
		void* pRecord = LSGetNodeRecord(treeNode, dwType);
		if (pRecord != null)
		{
			if (bOwnAlloc)
			{
				ulong dwSize = dwType == LS_ITEM_LOGONACCOUNTS ? (ulong)sizeof(TAPMLogonAccounts) : (ulong)sizeof(TAPMLogonSAFE);
				// The copy is made with malloc and is therefore released with free.
				pRecord = memcpy(malloc(dwSize), pRecord, dwSize);
			}
			AddListItem(pLSList, pRecord);
		}
		foreach (TreeNode childNode in treeNode.Nodes)
		{
			CollectTreeNodeItems(e, childNode, pLSList, dwType, bOwnAlloc);
		}
	}

	/// <summary>
	/// pItem must not be null, because every node with no record of the kind yields null and would
	/// match; iil checks this.
	/// </summary>
	internal static unsafe TreeNode FindTreeNodeInBranch(TGUIProp* e, TreeNode treeNode, void* pItem, uint dwType)
	{
		if (LSGetNodeRecord(treeNode, dwType) == pItem)
		{
			return treeNode;
		}
		foreach (TreeNode childNode in treeNode.Nodes)
		{
			TreeNode foundNode = FindTreeNodeInBranch(e, childNode, pItem, dwType);
			if (foundNode != null)
			{
				return foundNode;
			}
		}
		return null;
	}

	// moves the accounts of the branch from the source client to the target client
	internal static unsafe void ReplaceClientInNode(TGUIProp* e, TreeNode treeNode, sbyte* pSrcClient, sbyte* pTrgClient, bool* pbError)
	{
		TAPMLogonAccounts* pAccount = (TAPMLogonAccounts*)LSGetNodeRecord(treeNode, LS_ITEM_LOGONACCOUNTS);
		// Client names match without regard to case.
		if (pAccount != null && __stricmp(pAccount->szClient, pSrcClient) == 0)
		{
			// Names of 256 characters or more are not copied; *pbError is set and the walk goes
			// on. It is never reset here, so the caller clears it first.
			if (Marshal.PtrToStringAnsi((IntPtr)pTrgClient).Length < 256)
			{
				strcpy(pAccount->szClient, pTrgClient);
			}
			else if (pbError != null)
			{
				*pbError = true;
			}
		}
		foreach (TreeNode childNode in treeNode.Nodes)
		{
			ReplaceClientInNode(e, childNode, pSrcClient, pTrgClient, pbError);
		}
	}
}
