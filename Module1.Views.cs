/*
 * These helpers drive a Windows Forms front end over native structures that are reached through
 * raw pointers. They walk TreeView and ListView controls and cast each node's or item's Tag to a
 * wrapper object. They then either pass the wrapper's native data to other routines or dispose it
 * before the control is cleared. A TGUIProp pointer runs through most calls and supplies
 * iRegAccess, bWriteAccess and a scratch string buffer at a fixed offset. Several Init routines
 * write default values at fixed offsets and return the same pointer, and the rest wrap logon-job
 * storage, XML callbacks and module startup flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal static partial class Module1
{
    /// <summary>
    /// Hands each top-level node to CollectTreeNodeItems, along with the list, the type filter and
    /// the ownership flag. Child nodes are reached only if that routine visits them. An empty tree
    /// leaves pLSList as it was, as far as this method goes.
    /// </summary>
    internal static unsafe void iih(TGUIProp* e, TreeView treeView, TLSList* pLSList, uint dwType, [MarshalAs(UnmanagedType.U1)] bool bOwnAlloc)
    {
        IEnumerator iEnumerator = null;
        TreeNode treeNode = null;

        TreeNodeCollection nodes = treeView.Nodes;
        iEnumerator = ((IEnumerable)nodes).GetEnumerator();
        try
        {
            while (iEnumerator != null && iEnumerator.MoveNext())
            {
                // The current position of the enumerator.
                treeNode = (TreeNode)iEnumerator.Current;
                CollectTreeNodeItems(e, treeNode, pLSList, dwType, bOwnAlloc);
            }
        }
        finally
        {
        }
    }

    /// <summary>
    /// Depth-first scan that updates two flags shared with the caller. A node counts when it is
    /// checked and its Tag is a valid TABYLogonAccountsItem with a native pointer. In that case
    /// pbChecked becomes true, and pbResult becomes true only if bit 0 of iType is set and
    /// LSIsCurrentUser returns false; any other counted node sets pbResult to false. Example: iType
    /// 3 for a user who is not current keeps pbResult true, while iType 2 sets it false.
    /// </summary>
    internal static unsafe void CheckTreeNode(TGUIProp* e, TreeNode treeNode, bool* pbResult, bool* pbChecked)
    {
        TABYLogonAccountsItem pItem = null;
        IEnumerator iEnumerator = null;
        TAPMLogonAccounts* ptr;
        bool flag;
        TreeNode treeNode2 = null;

        if (treeNode != null && pbResult != null && pbChecked != null)
        {
            pItem = null;
            // A null Tag yields a null pItem and the node is skipped, but a Tag of any other type
            // makes the cast throw InvalidCastException.
            pItem = (TABYLogonAccountsItem)(treeNode.Tag);
            if (treeNode.Checked && pItem != null && pItem.bValid)
            {
                ptr = pItem.pAPMLogonAccounts;
                if (ptr != null)
                {
                    *pbChecked = true;
                    // Only bit 0 of iType is tested, so for example iType 1, 3 and 5 all take this
                    // branch.
                    if ((ptr->iType & 1) != 0)
                    {
                        flag = LSIsCurrentUser(e->iRegAccess, ptr->szUserName);
                        if (!flag)
                        {
                            *pbResult = true;
                        }
                        else
                        {
                            *pbResult = false;
                        }
                    }
                    else
                    {
                        *pbResult = false;
                    }
                }
            }

            // Children are scanned even when this node itself was unchecked, so a checked node
            // deep in an unchecked branch is still found.
            iEnumerator = ((IEnumerable)treeNode.Nodes).GetEnumerator();
            try
            {
                // The bool is read as a signed byte and compared with 1, so descent continues only
                // while pbResult is true. The first counted node that sets it false stops the
                // remaining siblings and every deeper level. pbChecked is never reset here, so
                // once it is true it stays true.
                while (*(sbyte*)pbResult == 1 && iEnumerator != null && iEnumerator.MoveNext())
                {
                    // The current position of the enumerator.
                    treeNode2 = (TreeNode)iEnumerator.Current;
                    CheckTreeNode(e, treeNode2, pbResult, pbChecked);
                }
            }
            finally
            {
            }
        }
    }

    /// <summary>
    /// Entry point for CheckTreeNode over all root nodes. The loop runs only if *pbResult is
    /// nonzero on entry, so the caller has to preset it to true. pbChecked is only ever set to
    /// true, so presetting it to false shows whether any qualifying node was seen. A null tree or a
    /// null flag pointer leaves both flags untouched.
    /// </summary>
    internal static unsafe void iik(TGUIProp* e, TreeView treeView, bool* pbResult, bool* pbChecked)
    {
        IEnumerator iEnumerator = null;
        TreeNode treeNode = null;

        if (treeView != null && pbResult != null && pbChecked != null)
        {
            var nodes = treeView.Nodes;
            iEnumerator = ((IEnumerable)nodes).GetEnumerator();
            try
            {
                // This level tests for any nonzero byte, whereas CheckTreeNode tests for exactly
                // 1.
                while (*(sbyte*)pbResult != 0 && iEnumerator != null && iEnumerator.MoveNext())
                {
                    // The current position of the enumerator.
                    treeNode = (TreeNode)iEnumerator.Current;
                    CheckTreeNode(e, treeNode, pbResult, pbChecked);
                }
            }
            finally
            {
            }
        }
    }

    /// <summary>
    /// Guard for iin: it returns null without searching when the tree or the item is null or when
    /// dwType is zero.
    /// </summary>
    internal static unsafe TreeNode iil(TGUIProp* e, TreeView ptv, void* pItem, uint dwType)
    {
        TreeNode treeNode;

        treeNode = null;
        if (ptv != null && pItem != null && dwType != 0)
        {
            treeNode = iin(e, ptv, pItem, dwType);
        }

        return treeNode;
    }

    /// <summary>
    /// Asks FindTreeNodeInBranch to search each root branch in order and returns the first non-null
    /// match, so a match in an earlier branch wins over later ones. Returns null when no branch
    /// matches. ptv is dereferenced without a check, which is why iil tests it first.
    /// </summary>
    internal static unsafe TreeNode iin(TGUIProp* e, TreeView ptv, void* pItem, uint dwType)
    {
        TreeNode treeNode;
        IEnumerator iEnumerator = null;
        TreeNode treeNode2 = null;
        TreeNode treeNode3 = null;

        treeNode3 = null;
        var nodes = ptv.Nodes;
        iEnumerator = ((IEnumerable)nodes).GetEnumerator();
        try
        {
            while (iEnumerator.MoveNext())
            {
                // The current position of the enumerator.
                treeNode2 = (TreeNode)iEnumerator.Current;
                treeNode = FindTreeNodeInBranch(e, treeNode2, pItem, dwType);
                if (treeNode != null)
                {
                    treeNode3 = treeNode;
                    return treeNode3;
                }
            }
        }
        finally
        {
        }

        return null;
    }

    /// <summary>
    /// Returns false and does nothing for a null tree. Otherwise it disposes the TABYOLEItem tags
    /// through iiq and only then clears the nodes, because once the collection is cleared the tags
    /// can no longer be reached through the tree.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iio(TGUIProp* e, TreeView ptv)
    {
        bool returnValue = true;

        if (ptv != null)
        {
            returnValue = true;
        }
        else
        {
            returnValue = false;
        }
        if (returnValue)
        {
            iiq(e, ptv);
            ptv.Nodes.Clear();
        }

        return returnValue;
    }

    /// <summary>
    /// Disposes the TABYOLEItem held in this node's Tag and then, by recursion, those of every
    /// descendant, parent before children. The Tag itself is not set to null, so nodes keep
    /// referring to disposed items until the tree is cleared. Every path returns null.
    /// </summary>
    internal static unsafe TreeNode iip(TGUIProp* e, TreeNode treeNode)
    {
        TABYOLEItem item = null;
        IEnumerator iEnumerator = null;
        TABYOLEItem item2 = null;
        TreeNode treeNode2 = null;
        TreeNode treeNode3 = null;
        IDisposable disposable;
        IDisposable disposable2;

        treeNode3 = null;
        item = null;
        if (treeNode != null)
        {
            // A Tag of another type throws at this cast, while a null Tag skips the disposal but
            // still lets the descendants be visited.
            item2 = (TABYOLEItem)(treeNode.Tag);
            if (item2 != null)
            {
                disposable2 = item2;
                if (disposable2 != null)
                {
                    disposable2.Dispose();
                }
            }

            item2 = null;
            iEnumerator = ((IEnumerable)treeNode.Nodes).GetEnumerator();
            try
            {
                while (iEnumerator != null && iEnumerator.MoveNext())
                {
                    // The current position of the enumerator.
                    treeNode2 = (TreeNode)iEnumerator.Current;
                    treeNode3 = iip(e, treeNode2);
                    if (treeNode3 != null)
                    {
                        item = (TABYOLEItem)(treeNode3.Tag);
                        if (item != null)
                        {
                            disposable = item;
                            if (disposable != null)
                            {
                                disposable.Dispose();
                            }
                        }

                        item = null;
                    }
                }
            }
            finally
            {
            }
        }
        return null;
    }

    /// <summary>
    /// Runs iip on each root node, which disposes the whole tree's TABYOLEItem tags. It returns
    /// true even for an empty tree. treeView must be non-null; iio checks this before calling.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iiq(TGUIProp* e, TreeView treeView)
    {
        TABYOLEItem item = null;
        IEnumerator iEnumerator = null;
        TreeNode tagnode = null;
        TreeNode treeNode2 = null;
        IDisposable disposable;

        tagnode = null;
        item = null;
        var nodes = treeView.Nodes;
        iEnumerator = ((IEnumerable)nodes).GetEnumerator();
        try
        {
            while (iEnumerator != null && iEnumerator.MoveNext())
            {
                // The current position of the enumerator.
                tagnode = (TreeNode)iEnumerator.Current;
                treeNode2 = iip(e, tagnode);
                if (treeNode2 != null)
                {
                    item = (TABYOLEItem)(treeNode2.Tag);
                    if (item != null)
                    {
                        disposable = item;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }

                    item = null;
                }
            }
        }
        finally
        {
        }

        return true;
    }

    /// <summary>
    /// Same sequence as iio, but for TABYWipeInternetItem tags: iit disposes them first, and then
    /// the nodes are cleared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iir(TGUIProp* e, TreeView ptv)
    {
        bool returnValue = true;

        if (ptv != null)
        {
            returnValue = true;
        }
        else
        {
            returnValue = false;
        }
        if (returnValue)
        {
            iit(e, ptv);
            ptv.Nodes.Clear();
        }

        return returnValue;
    }

    /// <summary>
    /// Recursive disposal like iip, for TABYWipeInternetItem tags. The difference is the Tag test
    /// at the top: a node with a null Tag is skipped together with its whole subtree. For example,
    /// an untagged root whose children are tagged leaves those children's items undisposed. Every
    /// path returns null.
    /// </summary>
    internal static unsafe TreeNode iis(TGUIProp* e, TreeNode treeNode)
    {
        TABYWipeInternetItem item = null;
        IEnumerator iEnumerator = null;
        TABYWipeInternetItem item2 = null;
        TreeNode treeNode2 = null;
        TreeNode treeNode3 = null;
        IDisposable disposable;
        IDisposable disposable2;

        treeNode3 = null;
        item = null;
        if (treeNode != null && treeNode.Tag != null)
        {
            item2 = (TABYWipeInternetItem)(treeNode.Tag);
            if (item2 != null)
            {
                disposable2 = item2;
                if (disposable2 != null)
                {
                    disposable2.Dispose();
                }
            }

            item2 = null;
            iEnumerator = ((IEnumerable)treeNode.Nodes).GetEnumerator();
            try
            {
                while (iEnumerator != null && iEnumerator.MoveNext())
                {
                    // The current position of the enumerator.
                    treeNode2 = (TreeNode)iEnumerator.Current;
                    treeNode3 = iis(e, treeNode2);
                    if (treeNode3 != null)
                    {
                        item = (TABYWipeInternetItem)(treeNode3.Tag);
                        if (item != null)
                        {
                            disposable = item;
                            if (disposable != null)
                            {
                                disposable.Dispose();
                            }
                        }

                        item = null;
                    }
                }
            }
            finally
            {
            }
        }

        return null;
    }

    /// <summary>
    /// Runs iis on each root node and returns true in every case. treeView is dereferenced without
    /// a check, so iir tests it first.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iit(TGUIProp* e, TreeView treeView)
    {
        TABYWipeInternetItem item = null;
        TreeNode tagnode = null;
        IEnumerator iEnumerator = null;
        TreeNode treeNode2 = null;
        IDisposable disposable;

        tagnode = null;
        treeNode2 = null;
        item = null;
        var nodes = treeView.Nodes;
        iEnumerator = ((IEnumerable)nodes).GetEnumerator();
        try
        {
            while (iEnumerator != null && iEnumerator.MoveNext())
            {
                // The current position of the enumerator.
                tagnode = (TreeNode)iEnumerator.Current;
                treeNode2 = iis(e, tagnode);
                if (treeNode2 != null && treeNode2.Tag != null)
                {
                    item = (TABYWipeInternetItem)(treeNode2.Tag);
                    if (item != null)
                    {
                        disposable = item;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }

                    item = null;
                }
            }
        }
        finally
        {
        }

        return true;
    }

    /// <summary>
    /// Returns the first non-null selected item. It returns null when the list is null, has no
    /// items or has no selection. The loop ends either by that return or when the selection runs
    /// out.
    /// </summary>
    internal static unsafe ListViewItem iiv(TGUIProp* e, ListView pLV)
    {
        ListViewItem selItem = null;
        IEnumerator iEnumerator = null;
        ListViewItem item2 = null;
        bool bFound = false;

        selItem = null;
        if (pLV != null && pLV.Items.Count > 0 && pLV.SelectedItems != null && pLV.SelectedItems.Count > 0)
        {
            iEnumerator = pLV.SelectedItems.GetEnumerator();
            while (iEnumerator.MoveNext() && !bFound)
            {
                selItem = (ListViewItem)iEnumerator.Current;
                if (selItem != null)
                {
                    item2 = selItem;
                    return item2;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Passes e's iRegAccess value to LSHasSettings and returns its answer unchanged; e is
    /// dereferenced, so it must be non-null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LogonHasSettings(TGUIProp* e)
    {
        bool returnValue = false;

        returnValue = LSHasSettings(e->iRegAccess);
        return returnValue;
    }

    /// <summary>
    /// All eight output pointers must be non-null; if any is null, the method returns false and
    /// reads nothing. Otherwise the buffers and flags are filled by LSReadLogonJobs, and its result
    /// is returned as is.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LogonGetJobs(TGUIProp* e, sbyte* pLogonJob, sbyte* pLogoffJob, bool* pbExecuteOnLogon, bool* pbExecuteOnUnlock, bool* pbExecuteOnLogoff, bool* pbExecuteOnLock, bool* pbExecuteOnShutdown, uint* pdwExecuteDelay)
    {
        bool returnValue = true;

        if (pLogonJob != null && pLogoffJob != null && pbExecuteOnLogon != null && pbExecuteOnUnlock != null && pbExecuteOnLogoff != null && pbExecuteOnLock != null && pbExecuteOnShutdown != null && pdwExecuteDelay != null)
        {
            returnValue = true;
        }
        else
        {
            returnValue = false;
        }
        if (returnValue)
        {
            returnValue = LSReadLogonJobs(e->iRegAccess, pLogonJob, pLogoffJob, pbExecuteOnLogon, pbExecuteOnUnlock, pbExecuteOnLogoff, pbExecuteOnLock, pbExecuteOnShutdown, pdwExecuteDelay);
        }
        return returnValue;
    }

    /// <summary>
    /// Writes only when both job strings are non-null and e's bWriteAccess is nonzero. Without
    /// write access but with valid strings, it returns true and writes nothing, so a true result
    /// does not prove that LSWriteLogonJobs ran.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LogonSetJobs(TGUIProp* e, sbyte* pLogonJob, sbyte* pLogoffJob, [MarshalAs(UnmanagedType.U1)] bool bExecuteOnLogon, [MarshalAs(UnmanagedType.U1)] bool bExecuteOnUnlock, [MarshalAs(UnmanagedType.U1)] bool bExecuteOnLogoff, [MarshalAs(UnmanagedType.U1)] bool bExecuteOnLock, [MarshalAs(UnmanagedType.U1)] bool bExecuteOnShutdown, uint dwExecuteDelay)
    {
        bool returnValue = true;

        if (pLogonJob != null && pLogoffJob != null)
        {
            returnValue = true;
        }
        else
        {
            returnValue = false;
        }

        // Any nonzero value in the field counts as write access.
        bool bWriteAccess = e->bWriteAccess != 0;
        if (returnValue && bWriteAccess)
        {
            returnValue = LSWriteLogonJobs(e->iRegAccess, pLogonJob, pLogoffJob, bExecuteOnLogon, bExecuteOnUnlock, bExecuteOnLogoff, bExecuteOnLock, bExecuteOnShutdown, dwExecuteDelay);
        }
        return returnValue;
    }

    /// <summary>
    /// Returns a pointer to a default-user string chosen by GetNodeType. For type 2 the result
    /// points into the node's native TAPMLogonSAFE and is not copied into pDefUsr. For type 1 the
    /// node text is copied into pDefUsr, or into e's scratch buffer when pDefUsr is null. For any
    /// other type, pDefUsr comes back unchanged, or the scratch buffer comes back empty. The
    /// scratch buffer is emptied on every call, so a pointer kept from an earlier call changes too.
    /// </summary>
    internal static unsafe sbyte* GetNodeDefaultUser(TGUIProp* e, TreeNode pNode, sbyte* pDefUsr)
    {
        sbyte* pANSI;
        TAPMLogonSAFE* ptr;
        TSSOSafeItem item;
        sbyte* returnValue;

        *(sbyte*)((nint)e + 1101) = 0;
        // A null node skips both branches and ends at the final return of pDefUsr or the empty
        // scratch buffer.
        if (pNode != null)
        {
            if (GetNodeType(e, pNode) == 2)
            {
                if (pNode.Tag != null)
                {
                    ptr = null;
                    item = (TSSOSafeItem)(pNode.Tag);
                    if (item != null && item.bValid)
                    {
                        ptr = item.pAPMLogonSAFE;
                    }
                    else
                    {
                        ptr = null;
                    }

                    if (ptr != null)
                    {
                        // This pointer lies inside the native block, so it stays meaningful only
                        // as long as that block does, and callers must not free it.
                        returnValue = (sbyte*)((nint)ptr + 68 + 1280);
                        return returnValue;
                    }
                }
            }
            else if (GetNodeType(e, pNode) == 1)
            {
                // StringToHGlobalAnsi allocates unmanaged memory, and the FreeHGlobal below
                // releases it. strcpy does no bounds checking, so the destination must hold the
                // whole node text plus its terminator.
                pANSI = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(pNode.Text.ToString());
                if (pANSI != null)
                {
                    if (pDefUsr != null)
                    {
                        strcpy(pDefUsr, pANSI);
                    }
                    else
                    {
                        strcpy((sbyte*)((nint)e + 1101), pANSI);
                    }
                }

                Marshal.FreeHGlobal((IntPtr)((void*)pANSI));
                pANSI = null;
            }
        }

        if (pDefUsr != null)
        {
            return pDefUsr;
        }

        return (sbyte*)((nint)e + 1101);
    }

    /// <summary>
    /// Classifies a node by its Tag. It returns 2 when the Tag is a valid TSSOSafeItem whose native
    /// block holds the int 2 at offset 4620, and 1 when the Tag is null. Everything else returns 8,
    /// including a null node and a valid item whose value there is, say, 0. A Tag of another type
    /// throws at the cast.
    /// </summary>
    internal static unsafe uint GetNodeType(TGUIProp* e, TreeNode pNode)
    {
        TSSOSafeItem item = null;
        uint returnValue = 0;
        TAPMLogonSAFE* ptr;

        bool flag = false;
        if (pNode != null && pNode.Tag != null)
        {
            item = (TSSOSafeItem)(pNode.Tag);
            if (item != null && item.bValid)
            {
                ptr = item.pAPMLogonSAFE;
                if (ptr != null && *(int*)((nint)ptr + 4620) == 2)
                {
                    flag = true;
                }
            }
        }
        // The Tag checks are repeated so that flag alone cannot select 2 for a node without a Tag.
        if (pNode != null && pNode.Tag != null && flag)
        {
            returnValue = 2;
        }
        else if (pNode != null && pNode.Tag == null)
        {
            returnValue = 1;
        }
        else
        {
            returnValue = 8;
        }

        return returnValue;
    }

    /// <summary>
    /// Callback adapter: pvParam carries the TGUIProp pointer. A null pointer returns false without
    /// exporting; otherwise the arguments go unchanged to ExportSettingsXml.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DoExportSettingsXMLInt(sbyte* pXMLCtrlPad, sbyte* pUserName, [MarshalAs(UnmanagedType.U1)] bool bShowGauge, [MarshalAs(UnmanagedType.U1)] bool bDummy, void* pvParam)
    {
        TGUIProp* ptr;

        bool returnValue = true;
        ptr = (TGUIProp*)(pvParam);
        if (ptr != null)
        {
            returnValue = true;
        }
        else
        {
            returnValue = false;
        }
        if (returnValue)
        {
            returnValue = ExportSettingsXml(ptr, pXMLCtrlPad, pUserName, bShowGauge, bDummy);
        }
        return returnValue;
    }

    /// <summary>
    /// Callback adapter for import. A null pvParam returns false; otherwise ImportSettingsXml is
    /// called with a fixed set of the remaining arguments.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DoImportSettingsXMLInt(sbyte* pXMLCtrlPad, void* pvParam)
    {
        TGUIProp* ptr;

        bool returnValue = true;
        ptr = (TGUIProp*)(pvParam);
        if (ptr != null)
        {
            returnValue = true;
        }
        else
        {
            returnValue = false;
        }
        if (returnValue)
        {
            returnValue = ImportSettingsXml(ptr, pXMLCtrlPad, false, true, 0, false, 0, 0);
        }
        return returnValue;
    }

    /// <summary>
    /// Tests whether pFileName is in the string list, ignoring case, so for example "A.TXT" matches
    /// "a.txt". It returns false for a null list, a null name or an empty list.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iof(TGUIProp* e, TLSStringList* pStringList, sbyte* pFileName)
    {
        bool returnValue = true;

        if (pStringList != null && pFileName != null)
        {
            returnValue = true;
        }
        else
        {
            returnValue = false;
        }
        if (returnValue)
        {
            returnValue = false;
            // The !returnValue term stops the loop at the first match. GetListCount is evaluated
            // again on every pass.
            for (uint num = 0u; num < (uint)GetListCount((TLSList*)pStringList) && !returnValue; num++)
            {
                if (__stricmp(GetStringListItem(pStringList, num), pFileName) == 0)
                {
                    returnValue = true;
                }
            }
        }
        return returnValue;
    }

    /// <summary>
    /// For each item whose Tag is a TDeletedFileInfoItem, it deletes the native record, nulls the
    /// pointer and disposes the wrapper, and then it clears the list. Items with a null Tag are
    /// skipped. The method returns true even for a null list.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iou(TGUIProp* e, ListView lvScanDrives)
    {
        TDeletedFileInfoItem deletedFileInfoItem = null;
        int num;
        IDisposable disposable2;

        if (lvScanDrives != null)
        {
            for (num = 0; num < lvScanDrives.Items.Count; num++)
            {
                deletedFileInfoItem = (TDeletedFileInfoItem)(lvScanDrives.Items[num].Tag);
                if (deletedFileInfoItem != null)
                {
                    if (deletedFileInfoItem.pDeletedFileInfo != null)
                    {
                        delete((void*)deletedFileInfoItem.pDeletedFileInfo, 832u);
                    }

                    // The pointer is nulled before disposal, so the wrapper no longer points to
                    // the freed native block.
                    deletedFileInfoItem.pDeletedFileInfo = null;
                    if (deletedFileInfoItem != null)
                    {
                        disposable2 = deletedFileInfoItem;
                        if (disposable2 != null)
                        {
                            disposable2.Dispose();
                        }
                    }

                    deletedFileInfoItem = null;
                }
            }

            lvScanDrives.Items.Clear();
        }
        return true;
    }

    /// <summary>
    /// Applies ReplaceClientInNode to each root node with the same source and target client strings
    /// and the same error flag. It does not reset pbError itself. A null tree does nothing.
    /// </summary>
    internal static unsafe void ipz(TGUIProp* e, TreeView treeView, sbyte* pSrcClient, sbyte* pTrgClient, bool* pbError)
    {
        IEnumerator iEnumerator = null;
        TreeNode treeNode = null;

        if (treeView != null)
        {
            var nodes = treeView.Nodes;
            iEnumerator = ((IEnumerable)nodes).GetEnumerator();
            try
            {
                while (iEnumerator != null && iEnumerator.MoveNext())
                {
                    // The current position of the enumerator.
                    treeNode = (TreeNode)iEnumerator.Current;
                    ReplaceClientInNode(e, treeNode, pSrcClient, pTrgClient, pbError);
                }
            }
            finally
            {
            }
        }
    }

    /// <summary>
    /// Writes the default state at fixed offsets: a zero int, a run of flag bytes from offset 4 to
    /// 24 with their 0 or 1 defaults, zeroed ints, longs and a double, and a zero first byte at
    /// each of several larger offsets. Bytes between those offsets keep whatever was in memory. It
    /// returns e so that the call can be chained.
    /// </summary>
    internal static unsafe TLSProgressPara* InitProgressPara(TLSProgressPara* e)
    {
        *(int*)e = 0;
        *(sbyte*)((nint)e + 4) = 0;
        *(sbyte*)((nint)e + 5) = 0;
        *(sbyte*)((nint)e + 6) = 0;
        *(sbyte*)((nint)e + 7) = 0;
        *(sbyte*)((nint)e + 8) = 1;
        *(sbyte*)((nint)e + 9) = 0;
        *(sbyte*)((nint)e + 10) = 0;
        *(sbyte*)((nint)e + 11) = 1;
        *(sbyte*)((nint)e + 12) = 1;
        *(sbyte*)((nint)e + 13) = 1;
        *(sbyte*)((nint)e + 14) = 1;
        *(sbyte*)((nint)e + 15) = 0;
        *(sbyte*)((nint)e + 16) = 0;
        *(sbyte*)((nint)e + 17) = 1;
        *(sbyte*)((nint)e + 18) = 0;
        *(sbyte*)((nint)e + 19) = 0;
        *(sbyte*)((nint)e + 20) = 0;
        *(sbyte*)((nint)e + 21) = 0;
        *(sbyte*)((nint)e + 22) = 0;
        *(sbyte*)((nint)e + 23) = 0;
        *(sbyte*)((nint)e + 24) = 1;
        *(int*)((nint)e + 56) = 0;
        *(int*)((nint)e + 60) = 0;
        *(long*)((nint)e + 32) = 0L;
        *(long*)((nint)e + 40) = 0L;
        *(double*)((nint)e + 48) = 0.0;
        *(sbyte*)((nint)e + 64) = 0;
        *(sbyte*)((nint)e + 129) = 0;
        *(sbyte*)((nint)e + 194) = 0;
        *(sbyte*)((nint)e + 1219) = 0;
        *(sbyte*)((nint)e + 2244) = 0;
        *(sbyte*)((nint)e + 2500) = 0;
        *(sbyte*)((nint)e + 2756) = 0;
        *(sbyte*)((nint)e + 2757) = 0;
        return e;
    }

    /// <summary>
    /// Initializes the block through its tag_TSigInfoInt layout and then zeroes the first byte; it
    /// returns e.
    /// </summary>
    internal static unsafe TSigInfo* InitSigInfo(TSigInfo* e)
    {
        InitSigInfoInt((tag_TSigInfoInt*)e);
        *(sbyte*)e = 0;
        return e;
    }

    /// <summary>
    /// Only the TCertInfoRec at offset 512 is initialized; the first 512 bytes are left untouched.
    /// </summary>
    internal static unsafe tag_TSigInfoInt* InitSigInfoInt(tag_TSigInfoInt* e)
    {
        InitCertInfoRec((TCertInfoRec*)((nint)e + 512));
        return e;
    }

    /// <summary>
    /// Reads the 32-bit value at offset 36 of the owner. It returns that value as a window handle
    /// only when the value is nonzero and IsWindow accepts it. A null owner, a zero value or a
    /// handle that is not a window returns null.
    /// </summary>
    internal static unsafe HWND__* LSGetAltGaugeWnd(TLSOwner* pLSOwner)
    {
        HWND__* hWND;
        HWND__* returnValue;

        hWND = null;
        if (pLSOwner != null && *(int*)((nint)pLSOwner + 36) != 0 && IsWindow(*(int*)((nint)pLSOwner + 36)) != 0)
        {
            hWND = (HWND__*)*(int*)((nint)pLSOwner + 36);
        }

        returnValue = hWND;
        return returnValue;
    }

    /// <summary>
    /// Zeroes the first byte and the byte at offset 260, and sets the int at offset 256 to 1; it
    /// returns e.
    /// </summary>
    internal static unsafe TProviderList* InitProviderList(TProviderList* e)
    {
        *(sbyte*)e = 0;
        *(int*)((nint)e + 256) = 1;
        *(sbyte*)((nint)e + 260) = 0;
        return e;
    }

    /// <summary>
    /// Sets bytes 0 through 14 to 1 and byte 15 to 0; it returns e.
    /// </summary>
    internal static unsafe TUserConfigXML* InitUserConfigXml(TUserConfigXML* e)
    {
        *(sbyte*)e = 1;
        *(sbyte*)((nint)e + 1) = 1;
        *(sbyte*)((nint)e + 2) = 1;
        *(sbyte*)((nint)e + 3) = 1;
        *(sbyte*)((nint)e + 4) = 1;
        *(sbyte*)((nint)e + 5) = 1;
        *(sbyte*)((nint)e + 6) = 1;
        *(sbyte*)((nint)e + 7) = 1;
        *(sbyte*)((nint)e + 8) = 1;
        *(sbyte*)((nint)e + 9) = 1;
        *(sbyte*)((nint)e + 10) = 1;
        *(sbyte*)((nint)e + 11) = 1;
        *(sbyte*)((nint)e + 12) = 1;
        *(sbyte*)((nint)e + 13) = 1;
        *(sbyte*)((nint)e + 14) = 1;
        *(sbyte*)((nint)e + 15) = 0;
        return e;
    }

    /// <summary>
    /// The first int holds a design handle, and zero means there is none to release. The field is
    /// not cleared after ReleaseDesignHandle.
    /// </summary>
    internal static unsafe void iqi(APMGUIDesign* e)
    {
        if (*(int*)e != 0)
        {
            ReleaseDesignHandle(*(int*)e);
        }
    }

    /// <summary>
    /// Zeroes three consecutive ints and returns e.
    /// </summary>
    internal static unsafe TLSCryptAPI* InitCryptApi(TLSCryptAPI* e)
    {
        *(int*)e = 0;
        *(int*)((nint)e + 4) = 0;
        *(int*)((nint)e + 8) = 0;
        return e;
    }

    /// <summary>
    /// Writes the default flag bytes and the int at offset 8, then returns e.
    /// </summary>
    internal static unsafe TStpMgr* InitStpMgr(TStpMgr* e)
    {
        *(sbyte*)e = 1;
        *(sbyte*)((nint)e + 1) = 1;
        *(sbyte*)((nint)e + 2) = 0;
        *(sbyte*)((nint)e + 3) = 1;
        *(sbyte*)((nint)e + 4) = 1;
        *(sbyte*)((nint)e + 5) = 0;
        *(int*)((nint)e + 8) = 0;
        *(sbyte*)((nint)e + 12) = 1;
        return e;
    }

    /// <summary>
    /// Event-filter callback that clears bit 2048 (0x800) in the event mask. For example, 0x801
    /// becomes 0x001 and 0x001 stays as it is. It returns false when pvParam or pdwEvent is null.
    /// Together with the bare catch, the attribute lets even an access violation from a bad pointer
    /// end in false instead of ending the process on runtimes that honor it.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool iqu(TLSOwner* pLSOwner, uint* pdwEvent, void* pvParam)
    {
        bool returnValue = true;
        uint num = 0;
        TLogonLight* pLogonLight = null;

        try
        {
            pLogonLight = (TLogonLight*)(pvParam);
            if (pLogonLight != null)
            {
                returnValue = true;
            }
            else
            {
                returnValue = false;
            }
            if (returnValue)
            {
                if (pdwEvent != null)
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = false;
                }
            }
            if (returnValue)
            {
                // The int is reinterpreted as uint so that the bit operations work on an unsigned
                // mask.
                num = (uint)(*(int*)pdwEvent);
                if ((num & 2048) != 0)
                {
                    if ((num & 2048) != 0)
                    {
                        // The bit is known to be set at this point, so XOR clears it.
                        num ^= 2048;
                    }

                    *(int*)pdwEvent = (int)num;
                }
            }
        }
        catch
        {
            returnValue = false;
        }

        return returnValue;
    }

    /// <summary>
    /// Disposes every TDATItem held in a Tag and then clears the list. plvImages must be non-null.
    /// The method returns true in every case.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ClearImagesView(TLogonLight* e, ListView plvImages)
    {
        uint num;
        TDATItem tagItem = null;
        IDisposable disposable2;

        for (num = 0; num < (uint)Convert.ToInt32(plvImages.Items.Count); num++)
        {
            if (plvImages.Items[(int)num].Tag != null)
            {
                tagItem = (TDATItem)(plvImages.Items[(int)num].Tag);
                if (tagItem != null)
                {
                    disposable2 = tagItem;
                    if (disposable2 != null)
                    {
                        disposable2.Dispose();
                    }
                }

                tagItem = null;
            }
        }

        plvImages.Items.Clear();
        return true;
    }

    /// <summary>
    /// Works in two modes. With a tree and no node, each root's direct children are handled by a
    /// recursive call, and then the root's own TDATItem is disposed and its Tag nulled. With a
    /// node, only that node's direct children are disposed and nulled. If ptvJobs is non-null, the
    /// tree is cleared in either mode. The result is false only when both arguments are null.
    /// Example: passing both a tree and a node disposes the node's children and then clears the
    /// tree.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ClearJobsTree(TLogonLight* e, TreeView ptvJobs, TreeNode pNodes)
    {
        int num;
        bool bLabel;

        TreeNode treeNode = null;
        TreeNodeCollection nodes = null;
        TDATItem item = null;
        TDATItem tdatItem = null;
        treeNode = null;
        nodes = null;
        tdatItem = null;
        item = null;
        bLabel = true;
        if (ptvJobs != null && pNodes == null)
        {
            nodes = ptvJobs.Nodes;
            for (int i = 0; i < nodes.Count; i++)
            {
                treeNode = nodes[i];
                // The tree is passed as null so that the inner call does not clear the collection
                // being iterated.
                ClearJobsTree(e, null, treeNode);
                if (treeNode.Tag != null)
                {
                    tdatItem = (TDATItem)(treeNode.Tag);
                    if (tdatItem != null)
                    {
                        IDisposable disposable = tdatItem;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }

                    tdatItem = null;
                    treeNode.Tag = null;
                }
            }
        }
        else
        {
            // bLabel is still true here, so the result depends only on whether pNodes is non-null.
            if (bLabel)
            {
                if (pNodes != null)
                {
                    bLabel = true;
                }
                else
                {
                    bLabel = false;
                }
            }
            if (bLabel)
            {
                for (num = 0; num < pNodes.Nodes.Count; num++)
                {
                    if (pNodes.Nodes[num].Tag != null)
                    {
                        item = (TDATItem)(pNodes.Nodes[num].Tag);
                        if (item != null)
                        {
                            IDisposable disposable = item;
                            if (disposable != null)
                            {
                                disposable.Dispose();
                            }
                        }

                        item = null;
                        pNodes.Nodes[num].Tag = null;
                    }
                }
            }
        }

        if (ptvJobs != null)
        {
            ptvJobs.Nodes.Clear();
        }

        return bLabel;
    }

    /// <summary>
    /// Per-file search callback. It ignores the file name, the counter and pvParam, refreshes the
    /// progress display and pumps pending window messages so the UI keeps responding. DoEvents can
    /// run other event handlers before this returns. The result is always true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool OnSearchFiles(sbyte* pFileName, uint dwCur, void* pvParam)
    {
        bool returnValue = true;
        TLogonLight* pLogonLight = (TLogonLight*)(pvParam);

        ShowSearchProgress(0, 0, 0);
        Application.DoEvents();
        return returnValue;
    }

    /// <summary>
    /// Wraps the original and the later exception into a single
    /// ModuleLoadExceptionHandlerException.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        throw new ModuleLoadExceptionHandlerException(
            "A nested exception occurred after the primary exception that caused the C++ module to fail " +
            "to load.\n",
            innerException, nestedException);
    }

    /// <summary>
    /// Raises ModuleLoadException with only a message.
    /// </summary>
    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new ModuleLoadException(errorMessage);
    }

    /// <summary>
    /// Raises ModuleLoadException with the given cause attached.
    /// </summary>
    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
        throw new ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Adds the handler to the ModuleUninitializer's list.
    /// </summary>
    internal static void RegisterModuleUninitializer(EventHandler handler)
    {
        ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Copies the native GUID into a System.Guid field by field: Data1, Data2, Data3 and then the
    /// eight Data4 bytes in order. guid must be non-null.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Guid FromGUID(_GUID* guid)
    {
        System.Guid result = new System.Guid((UInt32)guid->Data1,
            (UInt16)guid->Data2, (UInt16)guid->Data3,
            (Byte)guid->Data4[0], (Byte)guid->Data4[1],
            (Byte)guid->Data4[2], (Byte)guid->Data4[3],
            (Byte)guid->Data4[4], (Byte)guid->Data4[5],
            (Byte)guid->Data4[6], (Byte)guid->Data4[7]);

        return result;
    }

    /// <summary>
    /// True only when __scrt_native_dllmain_reason is greater than 1; the values 0 and 1 give
    /// false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        return __scrt_native_dllmain_reason > 1u ? true : false;
    }

    /// <summary>
    /// Returns 0 whatever the cookie is.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe int DoNothing(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);

        return 0;
    }

    [System.Security.SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsInitialization()
    {
        // && binds more tightly than ||. The result is true when the per-process part exists and
        // hvo is false, or when the native part exists, hvv is false and native startup is still
        // uninitialized.
        return (HasPerProcess() && !hvo || HasNative() &&
            !hvv && __scrt_current_native_startup_state == __scrt_native_startup_state.__scrt_native_startup_uninitialized) ? true : false;
    }

    /// <summary>
    /// Reports the current value of hvm without changing it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool irs()
    {
        return hvm;
    }

    /// <summary>
    /// Sets hvq back to zero.
    /// </summary>
    internal static void iru()
    {
        hvq = 0;
    }

    /// <summary>
    /// Sets hvk back to zero.
    /// </summary>
    internal static void irv()
    {
        hvk = 0;
    }

    /// <summary>
    /// Clears the hvt flag.
    /// </summary>
    internal static void irw()
    {
        hvt = false;
    }

    /// <summary>
    /// Sets hvu to Progress.not_started.
    /// </summary>
    internal static void irx()
    {
        hvu = Progress.not_started;
    }

    /// <summary>
    /// Sets hvr to Progress.not_started.
    /// </summary>
    internal static void iry()
    {
        hvr = Progress.not_started;
    }

    /// <summary>
    /// Sets hvi to Progress.not_started.
    /// </summary>
    internal static void irz()
    {
        hvi = Progress.not_started;
    }
}
