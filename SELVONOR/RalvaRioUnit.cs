/*
 * Runs a WinForms window that works on native structures reached through pointers (m_pLSOwner,
 * m_pLogonLight, m_pLSUserConfig) and hands most work to Module1. A one-shot start-up timer points
 * the owner's window handles at this form and runs DoLSUpdate. The close button saves the selected
 * page and starts tmrClose, whose tick calls Close; the FormClosing and FormClosed handlers then
 * write the saved handles back. Picking a tree node rebuilds tabSettings with that node's group of
 * pages and reads their values. Recursive tree searches find the node tagged with a given TabPage,
 * or gather account nodes whose text matches into m_pFoundNodes.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SELVONOR
{
    /// <summary>
    /// Class frmRalvaRio
    /// </summary>
    public partial class frmRalvaRio : System.Windows.Forms.Form
    {
        /// <summary>
        /// Public Procedures 
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        [HandleProcessCorruptedStateExceptions()]
        public bool LSInitializeComponent()
        {
            bool bSuccess = true;

            try
            {
                this.InitializeComponent();

                // Success
                bSuccess = true;
            }
            catch
            {
                // Error
                bSuccess = false;
            }

            return (bSuccess);
        }

        /// <summary>
        /// StartUp of GUI
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool OnStartUpTimer()
        {
            // Runs once per start: the timer is stopped before any work, so later ticks never
            // reach this body again. The owner's window handles are swapped here and written back
            // in OnClosedApp and frmRalvaRio_FormClosing, so those fields must keep the old values
            // until the form closes.
            bool bSuccess = true;
            this.tmrStartUp.Stop();

            // Set SmartLink from StandaloneForm to LogonDialog
            if ((m_pLSUserConfig != null) && (m_pLSUserConfig->bStandalone != 0))
            {
                if (m_pLSOwner != null)
                {
                    // Keeps the owner's previous hWndAltGauge so it can be restored on close; this
                    // only happens in standalone mode with an owner present.
                    this.m_hWndOldAltGauge = (HWND__*)m_pLSOwner->hWndAltGauge.ToPointer();
                    m_pLSOwner->hWndAltGauge = this.Handle;
                    // Reads hWndAltGauge after the line above has set it, so hWndParentOrg also
                    // ends up holding this form's handle.
                    m_pLSOwner->hWndParentOrg = m_pLSOwner->hWndAltGauge;
                }
            }

            // Set ParentHWnd
            if (m_pLSOwner != null)
            {
                // Same pattern for the parent window: the old hWndAppParent is kept in
                // m_hWndParent and the owner then points at this form until close.
                m_hWndParent = (HWND__*)m_pLSOwner->hWndAppParent.ToPointer();
                m_pLSOwner->hWndAppParent = this.Handle;
            }

            // progressBar: Init
            this.progressBar.Maximum = 100;
            this.progressBar.Minimum = 0;
            this.progressBar.Step = 10;
            // The bar moves from 30 to 90 around the update and then drops back to Minimum (0), so
            // it reads empty once start-up is done.
            this.progressBar.Value = 30;

            // Update
            // ----------------------
            this.progressBar.Value = 90;
            // Runs the same update that tbbtnUpdate_Click and OnUpdate use, here on the UI thread
            // before the splash screen is turned off.
            this.DoLSUpdate();

            // progressBar: End
            this.progressBar.Value = this.progressBar.Minimum;

            // TopMost = false
            {
                // Setting TopMost and then clearing it after 100 ms lifts the window above others
                // once without leaving it pinned on top. The sleep blocks the UI thread for that
                // time.
                this.TopMost = true;
                System.Threading.Thread.Sleep(100);
                this.TopMost = false;
            }

            // OFF SplashScreen			
            Module1.DoLSDisplaySplashOff(m_pLogonLight, false);

            // Save TabAppearance
            this.m_tvLogonAccountsHeight = this.tvLogonAccounts.Height;

            // Success
            bSuccess = true;

            // Returns true whenever the body runs to this point; no step above changes the result.
            return (bSuccess);
        }

        /// <summary>
        /// Desktop-Test
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool DoDesktopTest()
        {
            // Returns true with no checks.
            bool bSuccess = true;

            return (bSuccess);
        }

        /// <summary>
        /// Facebook-Link
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool OnFacebook()
        {
            // Returns the result of DoExecuteLSInternetLink. The 100 ms sleep afterwards blocks
            // the UI thread, and the same call-then-sleep pattern is used by OnTwitter and
            // btnNews_Click.
            bool bSuccess = true;

            // Facebook-Link
            bSuccess = Module1.DoExecuteLSInternetLink(m_pLSOwner, Module1.XLS_TXT_FACEBOOKLINK(m_pLSOwner), false);
            // Pause on the UI thread after the link call; it does not change the result.
            System.Threading.Thread.Sleep(100);

            return (bSuccess);
        }

        /// <summary>
        /// Twitter-Link
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool OnTwitter()
        {
            bool bSuccess = true;

            // Twitter-Link
            bSuccess = Module1.DoExecuteLSInternetLink(m_pLSOwner, Module1.XLS_TXT_TWITTERLINK(m_pLSOwner), false);
            System.Threading.Thread.Sleep(100);

            return (bSuccess);
        }

        /// <summary>
        /// HomePage-Link
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool OnHomepage()
        {
            // The link call runs only when the NOT_NETWORK_LINKS bit is set in iGUI; otherwise the
            // method returns true without calling anything. m_pLSUserConfig is dereferenced
            // without a null check.
            bool bSuccess = true;

            // GUI
            if ((m_pLSUserConfig->iGUI & XLSUserConfigGUI.XLS_USERCONFIG_GUI_NOT_NETWORK_LINKS) != 0)
            {
                // WebBrowser
                bSuccess = Module1.DoExecuteLSInternetLink(m_pLSOwner, null, true);
            }

            return (bSuccess);
        }

        /// <summary>
        /// Reg.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool OnReg()
        {
            // Calls DoLSRegister first, then recomputes the toolbar and button visibility from the
            // new registration and admin state. The flags are kept in bytes and turned into
            // Visible values through "!= 0".
            bool bSuccess = true;
            byte btnRegAdmin, btnReg, btnRegUser, btnChkUpdate;

            bSuccess = Module1.DoLSRegister(m_pLSOwner, 0, true);

            // RunAsAdmin and RunAsUser need the same two conditions (m_bAdminCallVisible and
            // DoLSRegIsAdmin) and differ only in bTestUser. Example: with bTestUser = 0 only
            // RunAsAdmin can show, and with bTestUser = 1 only RunAsUser can show, so at most one
            // of them is visible.
            if ((m_pLogonLight->bTestUser == 0) && (m_bAdminCallVisible == true) && (Module1.DoLSRegIsAdmin(m_pLSOwner) == true))
            {
                btnRegAdmin = 1;
            }
            else
            {
                btnRegAdmin = 0;
            }
            this.tbbtnRunAsAdmin.Visible = (btnRegAdmin != 0);

            if ((m_pLogonLight->bTestUser != 0) && (m_bAdminCallVisible == true) && (Module1.DoLSRegIsAdmin(m_pLSOwner) == true))
            {
                btnRegUser = 1;
            }
            else
            {
                btnRegUser = 0;
            }
            this.tbbtnRunAsUser.Visible = (btnRegUser != 0);

            // The register button stays visible for as long as XLS_IsRegOK reports false, so a
            // successful DoLSRegister call above hides it.
            if (Module1.XLS_IsRegOK(m_pLSOwner, m_pProductID, true) == false)
            {
                btnReg = 1;
            }
            else
            {
                btnReg = 0;
            }
            this.btnReg.Visible = (btnReg != 0);

            // XLS_Online-Update
            if (m_pLSOwner != null)
            {
                // The update-check button shows only when the owner's bRelease is 0 and
                // CCO.bChkUdFrm is set; with no owner it is hidden.
                if ((m_pLSOwner->bRelease == 0) && (m_pLogonLight->CCO.bChkUdFrm != 0))
                    btnChkUpdate = 1;
                else
                    btnChkUpdate = 0;
                this.tbbtnChkUpdate.Visible = (btnChkUpdate != 0);
            }
            else
                this.tbbtnChkUpdate.Visible = false;

            // About
            this.tbbtnAbout.Visible = true;

            // Help
            this.tbbtnHelp.Visible = true;

            // Update
            this.tbbtnUpdate.Visible = true;

            // The result comes from DoLSRegister alone; the visibility steps do not change it.
            return (bSuccess);
        }

        /// <summary>
        /// About
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool OnAbout()
        {
            // Shows the about box with the text from XLS_TXT_BZN_LOGON and returns that call's
            // result.
            bool bSuccess = true;

            // AboutBox
            bSuccess = Module1.DoLSAboutBox(m_pLSOwner, 0, Module1.XLS_TXT_BZN_LOGON(m_pLSOwner), false);

            return (bSuccess);
        }

        /// <summary>
        /// Help
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool OnHelp()
        {
            // Opens XLS_PROGRAM_INFO_URL with the third argument true, where the social links pass
            // false.
            bool bSuccess = true;

            // ProgramInfoURL
            bSuccess = Module1.DoExecuteLSInternetLink(m_pLSOwner, Module1.XLS_PROGRAM_INFO_URL(m_pLSOwner, 0), true);

            return (bSuccess);
        }

        /// <summary>
        /// Update
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool OnUpdate()
        {
            // Calls DoLSDisplayReset with false before DoLSUpdate. OnClosedApp passes true to the
            // same call.
            bool bSuccess = true;

            Module1.DoLSDisplayReset(m_pLogonLight, false);

            // Update
            bSuccess = DoLSUpdate();

            return (bSuccess);
        }

        /// <summary>
        /// Close App.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool OnCloseApp()
        {
            // Saves the page of the selected tree node, then starts tmrClose instead of closing
            // here. tmrClose_Tick later calls Close, which raises FormClosing and then FormClosed
            // (OnClosedApp). The result is always true.
            bool bSuccess = true;

            // The nested checks skip the save when there is no tree or no selected node. The Tag
            // is cast straight to TabPage, so every node in tvProp must carry a TabPage or null.
            if (tvProp != null)
                if (tvProp.SelectedNode != null)
                    // Save TabAppearance
                    DoSaveTabToReg((TabPage)tvProp.SelectedNode.Tag);

            // Start Timer			
            this.tmrClose.Start();

            return (bSuccess);
        }

        /// <summary>
        /// Closed App.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool OnClosedApp()
        {
            // Runs from FormClosed. It cancels the work in m_pLogonLight, stops the notify thread,
            // saves the window rectangle and gives the owner back the window handles it held
            // before OnStartUpTimer. btnClose stays disabled for the whole sequence.
            bool bSuccess = true;

            this.btnClose.Enabled = false;

            // progressBar: Init
            this.progressBar.Maximum = 100;
            this.progressBar.Minimum = 0;
            this.progressBar.Step = 10;
            this.progressBar.Value = 30;

            // Parameter
            Module1.DoLSDisplayReset(m_pLogonLight, true);
            // bCancel and bNoMsgBox are set before the thread is closed, so any work still running
            // sees the cancel flag and shows no message boxes while shutting down.
            m_pLogonLight->bCancel = 1;
            if (m_pLSOwner != null)
                m_pLSOwner->bNoMsgBox = 1;

            // CloseAddThread
            Module1.DoCloseLSNotifyThread(m_pLSOwner, &m_pLogonLight->hc_iTestAddExitThreadStatus);

            // progressBar: Value
            this.progressBar.Value = 60;

            // SaveWindowRect
            APMSaveWindowRect();

            // progressBar: End
            this.progressBar.Value = this.progressBar.Maximum;

            // GUI
            if (m_pLSOwner != null)
                m_pLSOwner->bGUIExist = 0;

            // Reset Smart-Link
            if (m_pLSOwner != null)
                m_pLSOwner->hWndAltGauge = new IntPtr(this.m_hWndOldAltGauge);

            // Reset Parent-Window
            if (m_pLSOwner != null)
                m_pLSOwner->hWndAppParent = new IntPtr(m_hWndParent);

            // Enables the button again once the handles have been restored.
            this.btnClose.Enabled = true;

            return (bSuccess);
        }

        /// <summary>
        /// Protected Procedures 
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // WndProc
            // we have to check all the messages hardly
            // if our message text is in the message then we return true
            if (!this.OnMsgApp(m))
            {
                // OnMsgApp returning true means it handled the message, so the base form never
                // sees it; any other message goes through normal WinForms processing.
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Public Procedures 
        /// </summary>
        /// <param name="pLSDropFiles"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool OnDropFiles(TLSStringList* pLSDropFiles)
        {
            // DoLSUpdate runs only when DoLSDropFiles succeeds; a failed drop leaves the view as
            // it is and returns false.
            bool bSuccess = true;

            // DoLSDropFiles
            bSuccess = Module1.DoLSDropFiles(m_pLogonLight, pLSDropFiles);
            if (bSuccess == true)
                DoLSUpdate();

            return (bSuccess);
        }

        /// <summary>
        /// Treeview, Recursive: Find TabPage in the TreeNode-Tag-Objects, returns the first Treenode
        /// </summary>
        /// <param name="ptvProp"></param>
        /// <param name="pFindThisTab"></param>
        /// <param name="pbExist"></param>
        /// <returns></returns>
        public unsafe TreeNode DoFindNode(TreeView ptvProp, TabPage pFindThisTab, bool* pbExist)
        {
            // Returns the first node, in depth-first pre-order, whose Tag is the same TabPage
            // object (reference equality), or null. A null view or tab gives null without
            // searching. *pbExist is reset to false first and set to true only on a match, and a
            // null pbExist is allowed.
            bool bSuccess;
            TreeNode pFoundNode = null;

            // Locals
            bSuccess = true; pFoundNode = null;
            if ((ptvProp != null) && (pFindThisTab != null))
                bSuccess = true;
            else
                bSuccess = false;
            if (pbExist != null) *pbExist = false;

            // Recursive Algorithm
            if (bSuccess == true)
                pFoundNode = CallFindRecursive(ptvProp, pFindThisTab, pbExist);

            return (pFoundNode);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="treeNode"></param>
        /// <param name="pFindThisTab"></param>
        /// <param name="pbExist"></param>
        /// <returns></returns>
        public unsafe TreeNode SetFindRecursive(TreeNode treeNode, TabPage pFindThisTab, bool* pbExist)
        {
            // Checks this node first, then each child subtree in order, and returns on the first
            // hit. For a tree Root{A, B{C}} looking for C's page, the checks go Root, A, B, C, and
            // C's node is returned. A Tag that is not a TabPage makes the cast throw.
            TabPage pTestNodeTabPage = null; bool bSuccess;
            TreeNode pFoundNode;
            TreeNode pTestNode = null;

            // Err-Set
            pFoundNode = null;

            if ((treeNode != null) && (pFindThisTab != null))
            {
                // Locals
                bSuccess = true;

                // Get the Tag-Object
                pTestNodeTabPage = (TabPage)(treeNode.Tag);
                // A null Tag never matches, even when it is compared with a null target; a null
                // target has already been ruled out above.
                if ((pTestNodeTabPage != null) && (pTestNodeTabPage == pFindThisTab))
                    bSuccess = true;
                else
                    bSuccess = false;

                // Found the TabPage
                if (bSuccess == true)
                {
                    // Return value of pbExist
                    if (pbExist != null) *pbExist = true;

                    // Get out of here...
                    return (treeNode);
                }

                // Next TreeNode-Level......
                foreach (TreeNode pTestNode0 in treeNode.Nodes)
                {
                    // Recursive Call
                    pTestNode = pTestNode0;
                    // A null result only means that subtree had no match, so the loop goes on to
                    // the next sibling.
                    pFoundNode = SetFindRecursive(pTestNode, pFindThisTab, pbExist);
                    if (pFoundNode != null)
                        return (pFoundNode);
                } // for
            }

            // Err-Set
            return (null);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="treeView"></param>
        /// <param name="pFindThisTab"></param>
        /// <param name="pbExist"></param>
        /// <returns></returns>
        public unsafe TreeNode CallFindRecursive(TreeView treeView, TabPage pFindThisTab, bool* pbExist)
        {
            // Entry point over the top-level nodes; it does not check treeView for null, and
            // DoFindNode does that before calling. pbExist is not reset here, so a direct caller
            // must set it to false first.
            System.Windows.Forms.TreeNodeCollection nodesCollection = null;
            TreeNode pFoundNode = null, pTestNode = null;

            // Local Node-Collection
            nodesCollection = treeView.Nodes;
            // Stops at the first root whose subtree holds the tab, so earlier roots take priority
            // over later ones.
            foreach (TreeNode pTestNode0 in nodesCollection)
            {
                // Recursive Call
                pTestNode = pTestNode0;
                pFoundNode = SetFindRecursive(pTestNode, pFindThisTab, pbExist);
                if (pFoundNode != null)
                    return (pFoundNode);
            }

            // Err-Set
            return (null);
        }

        /// <summary>
        /// The U1 return attribute marshals the bool as a single byte for native callers; this is
        /// the same on every method here that carries it. DoSetEnabled turns the settings area on
        /// or off as a unit, and the result is always true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool DoSetEnabled([MarshalAs(UnmanagedType.U1)] bool bEnable)
        {
            bool bSuccess;

            if (bEnable == true)
            {
                // GUI-ON
                this.tvProp.Enabled = true;
                // tabSettings copies tvProp's Enabled state, so the tree and the page area are
                // never enabled apart from each other by this method.
                this.tabSettings.Enabled = this.tvProp.Enabled;
                // Restores the tree color kept in m_ptvPropBackColor; turning the area off greys
                // it to ButtonFace.
                this.tvProp.BackColor = m_ptvPropBackColor;
            }
            else
            {
                // GUI-OFF
                this.tvProp.Enabled = false;
                this.tabSettings.Enabled = this.tvProp.Enabled;
                this.tvProp.BackColor = System.Drawing.SystemColors.ButtonFace;
            }
            // Success
            bSuccess = true;

            return (bSuccess);
        }

        /// <summary>
        /// Treeview, Recursive: Find Text in the TreeNode-Accounts
        /// </summary>
        /// <param name="treeNode"></param>
        /// <param name="pText"></param>
        /// <param name="pbExist"></param>
        /// <returns></returns>
        public unsafe TreeNode SetFindRecursiveAccounts(TreeNode treeNode, sbyte* pText, bool* pbExist)
        {
            // Marks every node in the subtree whose text matches pText (via DoLSCheckText) and
            // appends it, without duplicates, to m_pFoundNodes. An empty or null pText skips the
            // whole subtree. *pbExist is only ever set to true here, never reset, so the caller
            // must clear it.
            sbyte* pszFullPath;
            System.IntPtr ptrBuffer;
            TreeNode pFoundNode;
            bool bSuccess;
            TreeNode pTestNode = null;

            // Err-Set
            pFoundNode = null;

            // The first-byte test means an empty search string matches nothing, including the
            // children.
            if ((treeNode != null) && (pText != null) && (*(pText + 0) != 0))
            {
                // Locals
                bSuccess = false;

                // Get the Tag-Object
                ptrBuffer = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(treeNode.Text);
                // The node text is copied into an unmanaged ANSI buffer, since DoLSCheckText takes
                // sbyte* strings.
                pszFullPath = (sbyte*)(void*)ptrBuffer;
                // An empty node text counts as no match, but the children are still searched.
                if ((pszFullPath != null) && (*(pszFullPath + 0) != 0))
                {
                    bool bFoundText;

                    // DoLSCheckText is called with 0, false, false as its last three arguments for
                    // every node, so each node is tested with the same settings.
                    bFoundText = Module1.DoLSCheckText(pszFullPath, pText, 0, false, false);
                    if (bFoundText == true)
                        bSuccess = true;
                    else
                        bSuccess = false;
                }
                // The buffer is freed before recursing, so no unmanaged text stays allocated while
                // the subtree is walked.
                System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)(void*)pszFullPath);
                pszFullPath = null;

                // Found Text
                if (bSuccess == true)
                {
                    // Return value of pbExist
                    if (pbExist != null) *pbExist = true;

                    // Insert found Node to BYTE-Array
                    if (m_iCurFoundNode < 128)
                    {
                        bool bSave; int iCount;

                        // Adds the node only while m_iCurFoundNode is below 128, after a linear
                        // scan of the whole array for the same node. m_iCurFoundNode holds the
                        // last used index: starting from -1, two matches A and B raise it to 0 and
                        // then 1, with A in slot 0 and B in slot 1.
                        bSave = false; iCount = 0;
                        while ((iCount < m_pFoundNodes.Length) && (bSave == false))
                        {
                            if (m_pFoundNodes[iCount] == treeNode)
                                bSave = true;
                            iCount++;
                        }
                        if (bSave == false)
                        {
                            // The index is raised before the store, so the first match goes into
                            // slot 0.
                            m_iCurFoundNode++;
                            m_pFoundNodes[m_iCurFoundNode] = treeNode;
                        }
                    }
                }

                // Next TreeNode-Level......
                foreach (TreeNode pTestNode0 in treeNode.Nodes)
                {
                    // Recursive Call
                    pTestNode = pTestNode0;
                    // Depth-first, parent before children, so m_pFoundNodes lists the matches in
                    // tree display order.
                    pFoundNode = SetFindRecursiveAccounts(pTestNode, pText, pbExist);
                    if ((pFoundNode != null) && (m_iCurFoundNode < 128))
                    {
                        bool bSave; int iCount;

                        bSave = false; iCount = 0;
                        while ((iCount < m_pFoundNodes.Length) && (bSave == false))
                        {
                            if (m_pFoundNodes[iCount] == pFoundNode)
                                bSave = true;
                            iCount++;
                        }
                        if (bSave == false)
                        {
                            m_iCurFoundNode++;
                            m_pFoundNodes[m_iCurFoundNode] = pFoundNode;
                        }
                    }
                } // for
            }

            // Err-Set
            return (null);
        }

        /// <summary>
        /// Treeview, Recursive: Find Text in the TreeNode-Accounts
        /// </summary>
        /// <param name="treeView"></param>
        /// <param name="pText"></param>
        /// <param name="pbExist"></param>
        /// <returns></returns>
        public unsafe TreeNode CallFindRecursiveAccounts(TreeView treeView, sbyte* pText,
            bool* pbExist)
        {
            // Clears m_pFoundNodes and sets m_iCurFoundNode to -1, then collects the matches from
            // each root. Callers read the results from m_pFoundNodes and m_iCurFoundNode, not from
            // the return value, which is always null.
            System.Windows.Forms.TreeNodeCollection nodesCollection = null;
            TreeNode pTestNode = null;
            TreeNode pFoundNode;

            // Err-Init			
            m_iCurFoundNode = -1;
            // Clearing the array matters because the duplicate check in SetFindRecursiveAccounts
            // scans every slot; results left from an earlier search would otherwise block those
            // nodes from being added.
            Array.Clear(m_pFoundNodes, 0, m_pFoundNodes.Length);

            // Local Node-Collection
            nodesCollection = treeView.Nodes;
            foreach (TreeNode pTestNode0 in nodesCollection)
            {
                // Recursive Call
                pTestNode = pTestNode0;
                // Each root is searched in turn, so the matches from one call gather across all
                // roots.
                pFoundNode = SetFindRecursiveAccounts(pTestNode, pText, pbExist);
                if ((pFoundNode != null) && (m_iCurFoundNode < 128))
                {
                    bool bSave; int iCount;

                    bSave = false; iCount = 0;
                    while ((iCount < m_pFoundNodes.Length) && (bSave == false))
                    {
                        if (m_pFoundNodes[iCount] == pFoundNode)
                            bSave = true;
                        iCount++;
                    }
                    if (bSave == false)
                    {
                        m_iCurFoundNode++;
                        m_pFoundNodes[m_iCurFoundNode] = pFoundNode;
                    }
                }
            }
            // After the search, m_iCurFoundNode stops being a count and becomes a cursor on the
            // first hit. Example: three matches leave it at 2, and it is reset here to 0; with no
            // match it stays -1.
            if (m_iCurFoundNode != -1)
                m_iCurFoundNode = 0;

            return (null);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DoRemoveEntryFromLogonAccounts()
        {
            // Works on the node selected in tvLogonAccounts. Its Tag must be a
            // TABYLogonAccountsItem (any other type makes the cast throw) that is valid and points
            // at native account data. It returns false when nothing is selected or when neither
            // access flag is set in iType.
            TAPMLogonAccounts* pAPMLogonAccounts;
            TABYLogonAccountsItem pItem = null;
            TreeNode pNode = null;
            bool bSuccess = false;

            // With no selection, pItem stays null and the method returns false.
            pNode = tvLogonAccounts.SelectedNode;

            // Err-Init
            pItem = null;
            if (pNode != null)
                pItem = (TABYLogonAccountsItem)pNode.Tag;

            if ((pNode != null) && (pItem != null) && (pItem.bValid == true))
            {
                pAPMLogonAccounts = pItem.pAPMLogonAccounts;
                if (pAPMLogonAccounts != null)
                {
                    // When both flags are set, the TIME_REG_USER branch is taken first, so the
                    // call gets true as its third argument. The SERVER flag alone gives false.
                    if (((pAPMLogonAccounts->iType & XLSLogonServerAccessAttribute.TO_LOGON_SERVER_ACCESS_ATTRIBUTE_SYSTEM_FLAG) != 0) ||
                        ((pAPMLogonAccounts->iType & XLSLogonServerAccessAttribute.TO_LOGON_TIME_REG_USER_ACCESS_ATTRIBUTE_SYSTEM_FLAG) != 0))
                    {
                        // System
                        if ((pAPMLogonAccounts->iType & XLSLogonServerAccessAttribute.TO_LOGON_TIME_REG_USER_ACCESS_ATTRIBUTE_SYSTEM_FLAG) != 0)
                            bSuccess = Module1.DoLSRemoveEntryFromLogonAccounts(m_pGUIProp, this.tvLogonAccounts, true, false, false, false);
                        // Time,User
                        else if ((pAPMLogonAccounts->iType & XLSLogonServerAccessAttribute.TO_LOGON_SERVER_ACCESS_ATTRIBUTE_SYSTEM_FLAG) != 0)
                            bSuccess = Module1.DoLSRemoveEntryFromLogonAccounts(m_pGUIProp, this.tvLogonAccounts, false, false, false, false);
                    }
                }
            }

            // bSuccess starts false, so it is true only when Module1 reports success.
            return (bSuccess);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DoReactivateAccountFromLogonAccounts()
        {
            // Same selection checks and flag order as DoRemoveEntryFromLogonAccounts, but it calls
            // the reactivate routine with the same argument choice: true when the TIME_REG_USER
            // flag is set, false for the SERVER flag alone.
            TAPMLogonAccounts* pAPMLogonAccounts;
            TABYLogonAccountsItem pItem = null;
            TreeNode pNode = null;
            bool bSuccess = false;

            // Uses whichever node is selected now; with no selection the method returns false.
            pNode = tvLogonAccounts.SelectedNode;

            // Err-Init
            pItem = null;
            if (pNode != null)
                pItem = (TABYLogonAccountsItem)pNode.Tag;

            if ((pNode != null) && (pItem != null) && (pItem.bValid == true))
            {
                pAPMLogonAccounts = pItem.pAPMLogonAccounts;
                if (pAPMLogonAccounts != null)
                {
                    // With both flags set, the TIME_REG_USER flag wins here as well.
                    if (((pAPMLogonAccounts->iType & XLSLogonServerAccessAttribute.TO_LOGON_SERVER_ACCESS_ATTRIBUTE_SYSTEM_FLAG) != 0) ||
                        ((pAPMLogonAccounts->iType & XLSLogonServerAccessAttribute.TO_LOGON_TIME_REG_USER_ACCESS_ATTRIBUTE_SYSTEM_FLAG) != 0))
                    {
                        // System
                        if ((pAPMLogonAccounts->iType & XLSLogonServerAccessAttribute.TO_LOGON_TIME_REG_USER_ACCESS_ATTRIBUTE_SYSTEM_FLAG) != 0)
                            bSuccess = Module1.DoLSReActivateAccountFromLogonAccounts(m_pGUIProp, this.tvLogonAccounts, true, false, false, false);
                        // Time,User
                        else if ((pAPMLogonAccounts->iType & XLSLogonServerAccessAttribute.TO_LOGON_SERVER_ACCESS_ATTRIBUTE_SYSTEM_FLAG) != 0)
                            bSuccess = Module1.DoLSReActivateAccountFromLogonAccounts(m_pGUIProp, this.tvLogonAccounts, false, false, false, false);
                    }
                }
            }

            return (bSuccess);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsSyncClient()
        {
            // Returns true exactly when XLS_GetServerInstalled reports false for index 0.
            return !Module1.XLS_GetServerInstalled(m_pLSOwner, 0);
        }

        /// <summary>
        /// Read Tab from Registry
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DoReadTabFromReg(TabPage pTabPage)
        {
            // Shows a page picked in the tree. It first refreshes the toolbar buttons, then
            // rebuilds tabSettings for the group the page belongs to and calls that group's read
            // method. m_bOnReadTab is true for the whole call, so code running during the rebuild
            // can tell it is inside a page load. A null page returns false but still re-enables
            // the settings area.
            bool bSuccess = true;
            byte btnRegUser, btnReg, btnRegAdmin, btnChkUpdate;

            bool bMyDoSetEnabled = true;

            // Cleared again just before the return; an exception on the way out would leave it
            // set.
            m_bOnReadTab = true;

            // !!!No MessageBox - Reset!!!
            if ((m_pLSOwner != null) && (m_pLSOwner->bNoMsgBox != 0))
                m_pLSOwner->bNoMsgBox = 0;

            // This follows OnReg, but the admin and user buttons depend on m_bRegAccessAdm instead
            // of bTestUser. The two flags still exclude each other, so at most one of the two
            // buttons shows.
            if (Module1.XLS_IsRegOK(m_pLSOwner, m_pProductID, true) == false)
            {
                btnReg = 1;
            }
            else
            {
                btnReg = 0;
            }
            this.btnReg.Visible = (btnReg != 0);

            // RunAsAdmin needs m_bRegAccessAdm false; RunAsUser below needs it true. Both also
            // need m_bAdminCallVisible and DoLSRegIsAdmin.
            if ((m_bRegAccessAdm == false) && (m_bAdminCallVisible == true) && (Module1.DoLSRegIsAdmin(m_pLSOwner) == true))
            {
                btnRegAdmin = 1;
            }
            else
            {
                btnRegAdmin = 0;
            }
            this.tbbtnRunAsAdmin.Visible = (btnRegAdmin != 0);

            // The user button is the mirror of the admin button above.
            if ((m_bRegAccessAdm == true) && (m_bAdminCallVisible == true) && (Module1.DoLSRegIsAdmin(m_pLSOwner) == true))
            {
                btnRegUser = 1;
            }
            else
            {
                btnRegUser = 0;
            }
            this.tbbtnRunAsUser.Visible = (btnRegUser != 0);

            if (Module1.XLS_IsRegOK(m_pLSOwner, m_pProductID, true) == false)
            {
                btnReg = 1;
            }
            else
            {
                btnReg = 0;
            }
            this.btnReg.Visible = (btnReg != 0);

            // XLS_Online-Update
            if (m_pLSOwner != null)
            {
                // Same update-check rule as in OnReg: the owner's bRelease must be 0 and
                // CCO.bChkUdFrm must be set.
                if ((m_pLSOwner->bRelease == 0) && (m_pLogonLight->CCO.bChkUdFrm != 0))
                    btnChkUpdate = 1;
                else
                    btnChkUpdate = 0;
                this.tbbtnChkUpdate.Visible = (btnChkUpdate != 0);
            }
            else
                this.tbbtnChkUpdate.Visible = false;
            // The separator follows the update-check button so no orphan divider remains when that
            // button is hidden.
            this.tbsepChkUpdate.Visible = this.tbbtnChkUpdate.Visible;

            // About
            this.tbbtnAbout.Visible = true;

            // Update
            this.tbbtnUpdate.Visible = true;

            // The pages are taken out below (a main page, or one not shown): the focus leaves them first (Mono's TabControl fails otherwise)
            if (this.tabSettings.ContainsFocus && ((DoFindNode(this.tvProp, pTabPage, null)?.Parent == null) || !this.tabSettings.TabPages.Contains(pTabPage)))
                this.tvProp.Focus();

            // Tab-Selection
            if (pTabPage != null)
                bSuccess = true;
            else
                bSuccess = false;
            if (bSuccess == true)
            {
                // Each group has a main page (tabLogon, tabAdmin, tabAllgemein, tsODBC, tabHMR)
                // and optional sub-pages. Choosing the main page always rebuilds the tab control.
                // Choosing a sub-page rebuilds it only when that page is missing, so moving
                // between pages already loaded keeps the control as it is. A page outside every
                // group changes nothing here.
                if ((pTabPage == this.tabLogon) || (pTabPage == this.tabLogon1) || (pTabPage == this.tabLogon2) || (pTabPage == this.tabLogon3))
                {
                    // Dynamic -> Static TabControl (reload)...
                    if (pTabPage == this.tabLogon)
                    {
                        // Only the Logon pages whose visibility flags are set are added back, in
                        // the fixed order 0, 1, 2, 3. Example: with flags 0 and 2 set, the control
                        // holds tabLogon and tabLogon2.
                        this.tabSettings.TabPages.Clear();
                        if (m_btabLogon0TabVisible == true)
                            this.tabSettings.TabPages.Add(this.tabLogon);
                        if (m_btabLogon1TabVisible == true)
                            this.tabSettings.TabPages.Add(this.tabLogon1);
                        if (m_btabLogon2TabVisible == true)
                            this.tabSettings.TabPages.Add(this.tabLogon2);
                        if (m_btabLogon3TabVisible == true)
                            this.tabSettings.TabPages.Add(this.tabLogon3);

                        DoReadTabLogon(this.tabLogon, false);
                    }

                    else
                    {
                        // Rebuilds only when the sub-page is missing, for example after switching
                        // from another group. Selecting a sub-page whose visibility flag is false
                        // still sets SelectedTab even though the page was not added.
                        if (this.tabSettings.TabPages.Contains(pTabPage) == false)
                        {
                            this.tabSettings.TabPages.Clear();
                            if (m_btabLogon0TabVisible == true)
                                this.tabSettings.TabPages.Add(this.tabLogon);
                            if (m_btabLogon1TabVisible == true)
                                this.tabSettings.TabPages.Add(this.tabLogon1);
                            if (m_btabLogon2TabVisible == true)
                                this.tabSettings.TabPages.Add(this.tabLogon2);
                            if (m_btabLogon3TabVisible == true)
                                this.tabSettings.TabPages.Add(this.tabLogon3);
                        }
                        // Selection happens after the rebuild, so the chosen sub-page is in front
                        // rather than the first page added.
                        this.tabSettings.SelectedTab = pTabPage;

                        DoReadTabLogon(pTabPage, false);
                    }
                }

                else if ((pTabPage == this.tabAdmin) || (pTabPage == this.tabAdmin1))
                {
                    // Dynamic -> Static TabControl (reload)...
                    if (pTabPage == this.tabAdmin)
                    {
                        // tabAdmin is always added; tabAdmin1 only when m_btabAdminTabVisible1 is
                        // set. The Allgemein group below follows the same rule.
                        this.tabSettings.TabPages.Clear();
                        this.tabSettings.TabPages.Add(this.tabAdmin);
                        if (m_btabAdminTabVisible1 == true)
                            this.tabSettings.TabPages.Add(this.tabAdmin1);

                        DoReadTabAdmin(this.tabAdmin, false);
                    }

                    else
                    {
                        // A sub-page that is already loaded is just selected, without clearing the
                        // control.
                        if (this.tabSettings.TabPages.Contains(pTabPage) == false)
                        {
                            this.tabSettings.TabPages.Clear();
                            this.tabSettings.TabPages.Add(this.tabAdmin);
                            if (m_btabAdminTabVisible1 == true)
                                this.tabSettings.TabPages.Add(this.tabAdmin1);
                        }
                        this.tabSettings.SelectedTab = pTabPage;

                        DoReadTabAdmin(pTabPage, false);
                    }
                }

                else if ((pTabPage == this.tabAllgemein) || (pTabPage == this.tabAllgemein1))
                {
                    // Dynamic -> Static TabControl (reload)...
                    if (pTabPage == this.tabAllgemein)
                    {
                        this.tabSettings.TabPages.Clear();
                        this.tabSettings.TabPages.Add(this.tabAllgemein);
                        if (m_btabAllgemeinTabVisible1 == true)
                            this.tabSettings.TabPages.Add(this.tabAllgemein1);

                        DoReadTabAllgemein(this.tabAllgemein, false);
                    }

                    else
                    {
                        if (this.tabSettings.TabPages.Contains(pTabPage) == false)
                        {
                            this.tabSettings.TabPages.Clear();
                            this.tabSettings.TabPages.Add(this.tabAllgemein);
                            if (m_btabAllgemeinTabVisible1 == true)
                                this.tabSettings.TabPages.Add(this.tabAllgemein1);
                        }
                        this.tabSettings.SelectedTab = pTabPage;

                        DoReadTabAllgemein(pTabPage, false);
                    }
                }

                else if ((pTabPage == this.tsODBC) && (m_bShowODBCTab == true))
                {
                    // Dynamic -> Static TabControl (reload)...
                    if (pTabPage == this.tsODBC)
                    {
                        // The ODBC and HMR pages are handled only when their show flags are set;
                        // otherwise they match no branch and the tab control is left as it was.
                        this.tabSettings.TabPages.Clear();
                        this.tabSettings.TabPages.Add(this.tsODBC);

                        DoReadTabODBC(this.tsODBC, false);
                    }

                    else
                    {
                        if (this.tabSettings.TabPages.Contains(pTabPage) == false)
                        {
                            this.tabSettings.TabPages.Clear();
                            this.tabSettings.TabPages.Add(this.tsODBC);
                        }
                        this.tabSettings.SelectedTab = pTabPage;

                        DoReadTabODBC(pTabPage, false);
                    }
                }

                else if ((pTabPage == this.tabHMR) && (m_bShowHMRTab == true))
                {
                    // Dynamic -> Static TabControl (reload)...
                    if (pTabPage == this.tabHMR)
                    {
                        this.tabSettings.TabPages.Clear();
                        this.tabSettings.TabPages.Add(this.tabHMR);

                        DoReadTabHMR(this.tabHMR, false);
                    }

                    else
                    {
                        if (this.tabSettings.TabPages.Contains(pTabPage) == false)
                        {
                            this.tabSettings.TabPages.Clear();
                            this.tabSettings.TabPages.Add(this.tabHMR);
                        }
                        this.tabSettings.SelectedTab = pTabPage;

                        DoReadTabHMR(pTabPage, false);
                    }
                }

                else if (pTabPage == this.tsExecuteAsAdmin)
                {
                    // This page opens no tab. It locks both panels, skips DoSetEnabled and runs
                    // the run-as-admin button handler directly, with null sender and arguments.
                    bMyDoSetEnabled = false;
                    this.pnlMain.Enabled = false;
                    this.pnlLeft.Enabled = false;
                    // The panels stay disabled after this returns; nothing in this method enables
                    // them again.
                    tbbtnRunAsAdmin_Click(null, null);
                }
            }

            // ReSize
            if (bMyDoSetEnabled == true)
                DoSetEnabled(true);

            // Reset at the end of the normal path so later events are not treated as part of a
            // page load.
            m_bOnReadTab = false;
            return (bSuccess);
        }

        /// <summary>
        /// Save Tab to Registry
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DoSaveTabToReg(TabPage pTabPage)
        {
            // Saves one page through its group's save method. It does nothing while m_bOnStartUp
            // is true or when the page is null, and returns false only for a null page.
            bool bSuccess = true;

            // Tab-Selection
            if (pTabPage != null)
                bSuccess = true;
            else
                bSuccess = false;

            // !!!No MessageBox - Reset!!!
            if ((m_pLSOwner != null) && (m_pLSOwner->bNoMsgBox != 0))
                m_pLSOwner->bNoMsgBox = 0;

            // The start-up guard stops page changes made while the form is still being set up from
            // writing values back.
            if ((bSuccess == true) && (m_bOnStartUp == false))
            {
                // Both the main page and the sub-pages of a group go to the same save method,
                // which takes the page so it can tell which one it got.
                if (pTabPage == this.tabLogon)
                    DoSaveTabLogon(pTabPage);
                else if (pTabPage == this.tabLogon1)
                    DoSaveTabLogon(pTabPage);
                else if (pTabPage == this.tabLogon2)
                    DoSaveTabLogon(pTabPage);
                else if (pTabPage == this.tabLogon3)
                    DoSaveTabLogon(pTabPage);

                else if (pTabPage == this.tabAdmin)
                    DoSaveTabAdmin(pTabPage);
                else if (pTabPage == this.tabAdmin1)
                    DoSaveTabAdmin(pTabPage);

                else if (pTabPage == this.tabAllgemein)
                    DoSaveTabAllgemein(pTabPage);
                else if (pTabPage == this.tabAllgemein1)
                    DoSaveTabAllgemein(pTabPage);

                else if (pTabPage == this.tsODBC)
                    DoSaveTabODBC(pTabPage);

                else if (pTabPage == this.tabHMR)
                    DoSaveTabHMR(pTabPage);

                // Synchro-Event
                Module1.DoSetLSNotifyEvent(m_pLSOwner, 7292u, false);
            }

            return (bSuccess);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DoSaveTabAllgemein(TabPage pTabPage)
        {
            // Returns false only for a null page. The 4098-byte buffer is allocated and freed in
            // this method and does not leave it.
            bool bSuccess = true;
            sbyte* pszString = (sbyte*)Module1.malloc(4096 + 2);

            // Tab-Selection
            if (pTabPage != null)
                bSuccess = true;
            else
                bSuccess = false;

            if (pszString != null)
                Module1.free((void*)pszString);
            pszString = null;

            return (bSuccess);
        }

        #region Events

        #region Mouse

        /// <summary>
        /// StatusBar-ButtonStyle -> Enter, Change: Relation to reset e_Button_Mouse_Leave
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void re_MouseHover(object sender, EventArgs e)
        {
            // The hover color is undone by re_MouseLeave. A sender that is not a Control makes the
            // direct cast throw before the null check.
            Control control = null;

            // A null sender passes the cast and is then skipped.
            control = (Control)sender;
            if (control != null)
                control.BackColor = System.Drawing.SystemColors.InactiveBorder;
        }

        /// <summary>
        /// StatusBar-ButtonStyle -> Leave, Change: Relation to reset e_Button_Mouse_Will
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void re_MouseLeave(object sender, EventArgs e)
        {
            // Restores the ButtonFace color, the pair to the hover color set in re_MouseHover.
            Control control = null;

            control = (Control)sender;
            if (control != null)
                control.BackColor = System.Drawing.SystemColors.ButtonFace;
        }

        #endregion

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblTitle_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on the title label acts like the maximize button.
            this.btnMaximize_Click(sender, e);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStrip_DoubleClick(object sender, EventArgs e)
        {
            this.btnMaximize_Click(sender, e);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStrip_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Records where the left button went down, in toolStrip coordinates, to use as the
            // drag anchor for toolStrip_MouseMove.
            if ((e != null) && (e.Button == MouseButtons.Left))
            {
                // m_bLocPointValid keeps a move event from using an old anchor after the window
                // has been deactivated.
                m_LocPoint = e.Location;
                m_bLocPointValid = true;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStrip_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Moves the form by how far the cursor has moved from the anchor. Because the strip
            // moves with the form, the cursor comes back near the anchor after each step. Example:
            // anchor (10,5) and a move event at (16,4) shift the form 6 px right and 1 px up.
            if ((m_bLocPointValid == true) && (e != null) && (e.Button == MouseButtons.Left))
            {
                // Both offsets use the strip-relative positions, so this only works while the
                // strip keeps the same place inside the form.
                Left = Left + (e.Location.X - m_LocPoint.X);
                Top = Top + (e.Location.Y - m_LocPoint.Y);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmRalvaRio_Deactivate(object sender, EventArgs e)
        {
            // Losing focus ends any drag, so returning to the window does not move it until a
            // fresh left press on the strip.
            m_bLocPointValid = false;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void frmRalvaRio_FormClosing(object sender, FormClosingEventArgs e)
        {
            // SaveWindowRect
            APMSaveWindowRect();

            // Reset Smart-Link
            if (m_pLSOwner != null)
                m_pLSOwner->hWndAltGauge = new IntPtr(m_hWndOldAltGauge);

            // Cancel Links to SSI only
            Module1.DoLSCancelLinks(m_pLSOwner, false);

            // Reset Parent-Window
            if (m_pLSOwner != null)
                m_pLSOwner->hWndAppParent = new IntPtr(m_hWndParent);
        }

        #region Buttons and co.

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReg_Click(object sender, EventArgs e)
        {
            // The result of OnReg is ignored; only the refreshed button visibility is visible to
            // the user.
            this.OnReg();
        }

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbbtnUpdate_Click(object sender, EventArgs e)
        {
            // Runs DoLSUpdate directly, without the display reset that OnUpdate does first.
            this.DoLSUpdate();
        }

        /// <summary>
        /// Button-Minimize
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMinimize_Click(object sender, EventArgs e)
        {
            // Only minimizes; nothing is saved and the owner's handles stay pointed at this form.
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Button-Close App.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Starts the deferred close; the window actually closes on the next tmrClose tick.
            this.OnCloseApp();
        }

        #endregion

        /// <summary>
        /// Start-Up-Timer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrStartUp_Tick(object sender, EventArgs e)
        {
            // OnStartUpTimer stops tmrStartUp itself, so this handler runs the start-up work only
            // once.
            OnStartUpTimer();
        }

        /// <summary>
        /// Shown the GUI, used RelaunchWindow=false
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmRalvaRio_Shown(object sender, EventArgs e)
        {
            // Init App.
            OnShowApp();
        }

        /// <summary>
        /// FormClosed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmRalvaRio_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs OnClosedApp after FormClosing, so the owner's handles are restored a second
            // time with the same saved values.
            this.OnClosedApp();
        }

        #region Buttons and co.

        #region Network

        /// <summary>
        /// Facebook-Link
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFacebook_Click(object sender, EventArgs e)
        {
            // The link result is ignored.
            this.OnFacebook();
        }

        /// <summary>
        /// Twitter-Link
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTwitter_Click(object sender, EventArgs e)
        {
            this.OnTwitter();
        }

        /// <summary>
        /// NewsLetter-Link
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void btnNews_Click(object sender, EventArgs e)
        {
            // NewsLetter-Link
            Module1.DoExecuteLSInternetLink(m_pLSOwner, Module1.XLS_TXT_NEWSLETTERLINK(m_pLSOwner), false);
            // Same 100 ms pause on the UI thread as in OnFacebook and OnTwitter.
            System.Threading.Thread.Sleep(100);
        }

        #endregion

        #region Hilfe

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbbtnHelp_Click(object sender, EventArgs e)
        {
            // Forwards to OnHelp and ignores its result.
            this.OnHelp();
        }

        /// <summary>
        /// Support
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void tbbtnSupport_Click(object sender, EventArgs e)
        {
            // Support-Mail
            Module1.DoExecuteLSInternetLink(m_pLSOwner, Module1.XLS_MAIL_Support(m_pLSOwner, 0), false);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbbtnAbout_Click(object sender, EventArgs e)
        {
            // Forwards to OnAbout and ignores its result.
            this.OnAbout();
        }

        /// <summary>
        /// XLS_ONLINE-UPDATE
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void tbbtnChkUpdate_Click(object sender, EventArgs e)
        {
            // The button stays disabled while DoLSOnlineUpdate runs on the UI thread, which blocks
            // a second click until the call returns.
            tbbtnChkUpdate.Enabled = false;
            // A real click passes true; a call with a null sender passes false to the same
            // routine.
            if (sender != null)
                Module1.DoLSOnlineUpdate(m_pLogonLight, m_pLSOwner, true);
            else
                Module1.DoLSOnlineUpdate(m_pLogonLight, m_pLSOwner, false);
            // Enabled again only on a normal return; an exception from the update call would leave
            // the button disabled.
            tbbtnChkUpdate.Enabled = true;
        }

        #endregion

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrClose_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so Close runs only once. Close then raises FormClosing
            // and FormClosed, which restore the owner's handles.
            this.tmrClose.Stop();
            // CloseForm -> FormClosed
            Close();
        }

        #endregion
        #endregion
    }
}
