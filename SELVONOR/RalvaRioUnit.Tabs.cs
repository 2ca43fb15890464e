/*
 * Loads and saves the dialog's window bounds and each settings page through Module1.LSReadSetting
 * and LSWriteSetting, with RegAdmin passed as the scope of every such call. OnShowApp restores the
 * bounds, marks every page visible, selects the start page in tvProp and then starts tmrStartUp.
 * Each page has a DoReadTab method, and most have a DoSaveTab partner; DoLSUpdate saves and then
 * re-reads the page tagged on the selected tree node. The save methods return false while
 * m_bOnReadTab is set. The rest covers the borderless maximize toggle, relaunching as admin or
 * user, the account search over tvLogonAccounts, and dropped files passed on as an unmanaged
 * string list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SELVONOR
{
    /// <summary>
    /// Class frmRalvaRio: start, messages, window and the pages read from and saved to the settings
    /// </summary>
    public partial class frmRalvaRio : System.Windows.Forms.Form
    {
        /// <summary>
        /// m_dwShowOptions: open on the logon accounts page
        /// </summary>
        public const uint LS_SHOW_ACCOUNTS = 0x1;

        /// <summary>
        /// btnLogonStatus: its caption while no status is pending
        /// </summary>
        private const string LS_TXT_LOGON_STATUS = "Logon status";

        /// <summary>
        /// Evaluated again on every access by passing m_pLSOwner to Module1.LSRegAdmin. A page's
        /// read and its later save use the same scope only if this result does not change between
        /// them.
        /// </summary>
        private unsafe bool RegAdmin
        {
            get { return Module1.LSRegAdmin(m_pLSOwner); }
        }

        /// <summary>
        /// Init App.: the window where it was, the pages visible, the start page selected
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool OnShowApp()
        {
            // This stays true only while the body runs, which covers the SelectedNode assignment
            // below that raises tvProp's select events.
            m_bOnStartUp = true;
            m_btabLogon0TabVisible = m_btabLogon1TabVisible = m_btabLogon2TabVisible = m_btabLogon3TabVisible = true;
            m_btabAdminTabVisible = m_btabAdminTabVisible1 = true;
            m_btabAllgemeinTabVisible = m_btabAllgemeinTabVisible1 = true;
            m_ptvPropBackColor = this.tvProp.BackColor;

            // Window-Rect
            string[] sRect = ((string)Module1.LSReadSetting(RegAdmin, "WindowRect", "")).Split(',');
            int x, y, w, h;
            // The setting holds "x,y,w,h": "100,50,760,520" gives Rectangle(100,50,760,520). The
            // empty default splits into one part, and a wrong count or a non-integer part keeps
            // the designer's centred bounds.
            if ((sRect.Length == 4) && int.TryParse(sRect[0], out x) && int.TryParse(sRect[1], out y) && int.TryParse(sRect[2], out w) && int.TryParse(sRect[3], out h))
                this.Bounds = new Rectangle(x, y, w, h);

            // Start-Page
            this.tvProp.ExpandAll();
            // ExpandAll runs first so that a child page such as tabLogon1 can be selected while
            // visible. The LS_SHOW_ACCOUNTS bit picks the accounts page over the Logon overview.
            this.tvProp.SelectedNode = DoFindNode(this.tvProp, ((m_dwShowOptions & LS_SHOW_ACCOUNTS) != 0) ? this.tabLogon1 : this.tabLogon, null);

            m_bOnStartUp = false;
            // The timer is started only after the flag is cleared, so its Tick handler runs after
            // this method has returned.
            this.tmrStartUp.Start();
            return (true);
        }

        /// <summary>
        /// The messages the program sends the dialog: close
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool OnMsgApp(Message m)
        {
            // Only the close message is handled here. Returning false leaves every other message
            // to the caller.
            if ((uint)m.Msg == Module1.WM_LS_CLOSEAPP)
            {
                OnCloseApp();
                return (true);
            }
            return (false);
        }

        /// <summary>
        /// Update: the page shown is saved, with what the user entered, and read again
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool DoLSUpdate()
        {
            // LSNewNode stores each page as its node's Tag. Saving first keeps the user's edits,
            // and reading back makes the page show what was stored. The result is the read's; with
            // no tree or no selection, true is returned.
            if ((tvProp != null) && (tvProp.SelectedNode != null))
            {
                DoSaveTabToReg((TabPage)tvProp.SelectedNode.Tag);
                return DoReadTabFromReg((TabPage)tvProp.SelectedNode.Tag);
            }
            return (true);
        }

        /// <summary>
        /// SaveWindowRect: the window's place, used again at the next start
        /// </summary>
        public void APMSaveWindowRect()
        {
            // When the window is minimized or maximized, RestoreBounds is stored. In the normal
            // state after btnMaximize, the bounds saved before filling the screen are stored, not
            // the working area.
            Rectangle rect = (this.WindowState != FormWindowState.Normal) ? this.RestoreBounds : (m_rectRestore.IsEmpty ? this.Bounds : m_rectRestore);
            Module1.LSWriteSetting(RegAdmin, "WindowRect", rect.X + "," + rect.Y + "," + rect.Width + "," + rect.Height);
        }

        /// <summary>
        /// Button-Maximize: the borderless window fills the screen's working area / gets its place back
        /// </summary>
        private void btnMaximize_Click(object sender, EventArgs e)
        {
            // An empty m_rectRestore means the window is not enlarged. The first click saves the
            // bounds and fills the working area; the second click restores them and clears the
            // field.
            if (m_rectRestore.IsEmpty)
            {
                m_rectRestore = this.Bounds;
                this.Bounds = Screen.FromControl(this).WorkingArea;
            }
            else
            {
                this.Bounds = m_rectRestore;
                m_rectRestore = Rectangle.Empty;
            }
        }

        /// <summary>
        /// Set only by btnMaximize_Click and read by APMSaveWindowRect, so a maximized borderless
        /// window still saves its normal size.
        /// </summary>
        private Rectangle m_rectRestore;

        /// <summary>
        /// Run as admin: the dialog is started again as admin; this one is disabled meanwhile
        /// </summary>
        private void tbbtnRunAsAdmin_Click(object sender, EventArgs e)
        {
            // Both panels stay disabled, and m_bCallAsAdminInt stays true, only for the duration
            // of the Request call. Everything is switched back once it returns.
            this.pnlMain.Enabled = false;
            this.pnlLeft.Enabled = false;
            m_bCallAsAdminInt = true;
            // The assembly path is quoted so that a path containing spaces stays one argument;
            // LS_ARG_SETTINGS follows it.
            OsSession.Request("runas \"" + typeof(frmRalvaRio).Assembly.Location + "\" " + APMService.Program.LS_ARG_SETTINGS);
            m_bCallAsAdminInt = false;
            this.pnlMain.Enabled = true;
            this.pnlLeft.Enabled = true;
        }

        /// <summary>
        /// Run as user: the dialog is started again as the plain user
        /// </summary>
        private void tbbtnRunAsUser_Click(object sender, EventArgs e)
        {
            OsSession.Request("runasuser \"" + typeof(frmRalvaRio).Assembly.Location + "\" " + APMService.Program.LS_ARG_SETTINGS);
        }

        /// <summary>
        /// Search: selects the first account that matches, the next one when asked again
        /// </summary>
        private unsafe void toolStripButtonSearchAccount_Click(object sender, EventArgs e)
        {
            string sText = this.toolStripSearchBox.Text;
            if (sText.Length == 0)
                return;

            // The stored results are reused only when the text equals the last search exactly
            // (ordinal ==). A change of case therefore starts a new search.
            if (m_bOnFindNode && (sText == m_sFindText))
            {
                // Next
                m_iCurFoundNode++;
                // This cycles through the matches and wraps at the first null slot or at the array
                // end. The designer sizes m_pFoundNodes at 129. With 3 matches, indices go 0, 1,
                // 2, then slot 3 is null, so the index returns to 0.
                if ((m_iCurFoundNode >= m_pFoundNodes.Length) || (m_pFoundNodes[m_iCurFoundNode] == null))
                    m_iCurFoundNode = 0;
            }
            else
            {
                // New search
                IntPtr pText = Marshal.StringToHGlobalAnsi(sText);
                // The native search takes an ANSI string, so the text is copied to unmanaged
                // memory and freed right after the call. The search fills m_pFoundNodes and
                // m_iCurFoundNode, and -1 means no match.
                CallFindRecursiveAccounts(this.tvLogonAccounts, (sbyte*)pText, null);
                Marshal.FreeHGlobal(pText);
                m_bOnFindNode = (m_iCurFoundNode != -1);
                m_sFindText = sText;
            }

            if (m_bOnFindNode)
            {
                this.tvLogonAccounts.SelectedNode = m_pFoundNodes[m_iCurFoundNode];
                this.tvLogonAccounts.SelectedNode.EnsureVisible();
            }
        }

        /// <summary>
        /// Holds the text of the last search that was run. DoReadTabLogon clears m_bOnFindNode when
        /// the tree reloads, so stale node references are never selected.
        /// </summary>
        private string m_sFindText;

        /// <summary>
        /// Files dropped on the dialog
        /// </summary>
        private void frmRalvaRio_DragEnter(object sender, DragEventArgs e)
        {
            // A copy drop is offered only when the data holds a file list; anything else shows no
            // drop.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private unsafe void frmRalvaRio_DragDrop(object sender, DragEventArgs e)
        {
            string[] sFiles = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (sFiles == null)
                return;

            // Each path is copied to its own ANSI block with StringToHGlobalAnsi and added to the
            // list passed to OnDropFiles.
            TLSStringList list = new TLSStringList();
            foreach (string sFile in sFiles)
                Module1.AddListItem((TLSList*)&list, Marshal.StringToHGlobalAnsi(sFile).ToPointer());
            OnDropFiles(&list);
            // The items are freed one by one with FreeHGlobal before ppItems is released. Freeing
            // the array first would lose the item pointers.
            for (uint i = 0; i < list.List.dwCount; i++)
                Marshal.FreeHGlobal((IntPtr)list.List.ppItems[i]);
            Module1.free(list.List.ppItems);
        }

        #region Tabs

        /// <summary>
        /// Logon: the accounts, the card reader and encryption, the logon jobs
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DoReadTabLogon(TabPage pTabPage, [MarshalAs(UnmanagedType.U1)] bool bRefresh)
        {
            // Accounts
            Module1.LSReadLogonAccountsToTree(m_pGUIProp, this.tvLogonAccounts);
            // The tree was just rebuilt, so any earlier match nodes are stale; clearing this flag
            // forces the next search to start fresh.
            m_bOnFindNode = false;

            // Reader, Encryption
            this.toolStripComboBoxLogonReader.SelectedIndex = (int)Module1.LSReadSetting(RegAdmin, "CardReader", 1);
            this.toolStripComboBoxLogonEnc.SelectedIndex = (int)Module1.LSReadSetting(RegAdmin, "Encryption", 0);
            this.btnLogonStatus.Text = LS_TXT_LOGON_STATUS;
            this.btnLogonStatus.Visible = true;

            // Logon jobs
            sbyte* pLogonJob = (sbyte*)Module1.malloc(Module1.LS_MAX_JOB);
            // Both buffers are freed at the end whether or not LogonGetJobs succeeds. The controls
            // change only on success, and dwDelay is read but shown nowhere.
            sbyte* pLogoffJob = (sbyte*)Module1.malloc(Module1.LS_MAX_JOB);
            bool bOnLogon, bOnUnlock, bOffLogoff, bOffLock, bOffShutdown;
            uint dwDelay;
            bool bSuccess = Module1.LogonGetJobs(m_pGUIProp, pLogonJob, pLogoffJob, &bOnLogon, &bOnUnlock, &bOffLogoff, &bOffLock, &bOffShutdown, &dwDelay);
            if (bSuccess)
            {
                // new string(sbyte*) reads the ANSI text up to its terminating null.
                this.edtLogonJob.Text = new string(pLogonJob);
                this.edtLogoffJob.Text = new string(pLogoffJob);
                this.chkLogonJobOnLogon.Checked = bOnLogon;
                this.chkLogonJobOnUnlock.Checked = bOnUnlock;
                this.chkLogonJobOffLogoff.Checked = bOffLogoff;
                this.chkLogonJobOffLock.Checked = bOffLock;
                this.chkLogonJobOffShutdown.Checked = bOffShutdown;
            }
            Module1.free(pLogonJob);
            Module1.free(pLogoffJob);
            return (bSuccess);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DoSaveTabLogon(TabPage pTabPage)
        {
            // Returning early here keeps control changes made while a page is being read from
            // being written back.
            if (m_bOnReadTab)
                return (false);

            // Reader, Encryption
            Module1.LSWriteSetting(RegAdmin, "CardReader", Math.Max(this.toolStripComboBoxLogonReader.SelectedIndex, 0));
            Module1.LSWriteSetting(RegAdmin, "Encryption", Math.Max(this.toolStripComboBoxLogonEnc.SelectedIndex, 0));

            // Logon jobs: the delay stays as it is
            sbyte* pLogonJob = (sbyte*)Module1.malloc(Module1.LS_MAX_JOB);
            sbyte* pLogoffJob = (sbyte*)Module1.malloc(Module1.LS_MAX_JOB);
            bool bOnLogon, bOnUnlock, bOffLogoff, bOffLock, bOffShutdown;
            uint dwDelay;
            // The current jobs are read first only to obtain dwDelay, which has no control, so the
            // same delay is passed back to LogonSetJobs.
            Module1.LogonGetJobs(m_pGUIProp, pLogonJob, pLogoffJob, &bOnLogon, &bOnUnlock, &bOffLogoff, &bOffLock, &bOffShutdown, &dwDelay);
            // Each text is copied into its buffer bounded by LS_MAX_JOB.
            Module1.LSCopyToAnsi(this.edtLogonJob.Text, pLogonJob, Module1.LS_MAX_JOB);
            Module1.LSCopyToAnsi(this.edtLogoffJob.Text, pLogoffJob, Module1.LS_MAX_JOB);
            bool bSuccess = Module1.LogonSetJobs(m_pGUIProp, pLogonJob, pLogoffJob, this.chkLogonJobOnLogon.Checked, this.chkLogonJobOnUnlock.Checked,
                this.chkLogonJobOffLogoff.Checked, this.chkLogonJobOffLock.Checked, this.chkLogonJobOffShutdown.Checked, dwDelay);
            Module1.free(pLogonJob);
            Module1.free(pLogoffJob);
            return (bSuccess);
        }

        /// <summary>
        /// Admin: paths and the logon service
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DoReadTabAdmin(TabPage pTabPage, [MarshalAs(UnmanagedType.U1)] bool bRefresh)
        {
            // Refreshed on every read of this page.
            m_bIsUserWithAdminrightsActive = Module1.DoLSRegIsAdmin(m_pLSOwner);
            // The account path is read from LSGetAccountPath, but DoSaveTabAdmin writes it to the
            // "AccountPath" setting.
            this.edtAdminAccountPath.Text = Module1.LSGetAccountPath(m_pLSOwner);
            this.edtAdminPrivatePath.Text = (string)Module1.LSReadSetting(RegAdmin, "PrivatePath", "");
            this.edtUserServiceName.Text = (string)Module1.LSReadSetting(RegAdmin, "UserServiceName", "");
            this.edtUserServiceDom.Text = (string)Module1.LSReadSetting(RegAdmin, "UserServiceDomain", "");
            this.edtSyncServer.Text = (string)Module1.LSReadSetting(RegAdmin, "SyncServer", "");
            this.chkLogonSyncActive.Checked = (int)Module1.LSReadSetting(RegAdmin, "SyncActive", 0) != 0;
            // Setting Checked to its current value raises no CheckedChanged, so the handler is
            // called directly to keep the dependent controls in step.
            chkLogonSyncActive_CheckedChanged(this.chkLogonSyncActive, EventArgs.Empty);
            return (true);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DoSaveTabAdmin(TabPage pTabPage)
        {
            if (m_bOnReadTab)
                return (false);

            Module1.LSWriteSetting(RegAdmin, "AccountPath", this.edtAdminAccountPath.Text);
            Module1.LSWriteSetting(RegAdmin, "PrivatePath", this.edtAdminPrivatePath.Text);
            Module1.LSWriteSetting(RegAdmin, "UserServiceName", this.edtUserServiceName.Text);
            Module1.LSWriteSetting(RegAdmin, "UserServiceDomain", this.edtUserServiceDom.Text);
            Module1.LSWriteSetting(RegAdmin, "SyncServer", this.edtSyncServer.Text);
            // Written as 1 or 0; the read treats any nonzero value as checked.
            Module1.LSWriteSetting(RegAdmin, "SyncActive", this.chkLogonSyncActive.Checked ? 1 : 0);
            return (true);
        }

        /// <summary>
        /// General: the CT-API library
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DoReadTabAllgemein(TabPage pTabPage, [MarshalAs(UnmanagedType.U1)] bool bRefresh)
        {
            this.lblCT32DLLInfo.Text = (string)Module1.LSReadSetting(RegAdmin, "CT32DLL", "");
            return (true);
        }

        /// <summary>
        /// ODBC: data source, query, columns
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DoReadTabODBC(TabPage pTabPage, [MarshalAs(UnmanagedType.U1)] bool bRefresh)
        {
            this.txtODBCDataSrc.Text = (string)Module1.LSReadSetting(RegAdmin, "ODBCDataSource", "");
            this.txtODBCSQLQuery.Text = (string)Module1.LSReadSetting(RegAdmin, "ODBCQuery", "");
            this.cmbODBCUserName.Text = (string)Module1.LSReadSetting(RegAdmin, "ODBCUserNameColumn", "");
            this.cmbODBCCardNumber.Text = (string)Module1.LSReadSetting(RegAdmin, "ODBCCardNumberColumn", "");
            // Disabled after the Text assignments above, which may raise TextChanged, so the page
            // always starts with Apply off.
            this.btnUebernehmenODBC.Enabled = false;
            return (true);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DoSaveTabODBC(TabPage pTabPage)
        {
            if (m_bOnReadTab)
                return (false);

            Module1.LSWriteSetting(RegAdmin, "ODBCDataSource", this.txtODBCDataSrc.Text);
            Module1.LSWriteSetting(RegAdmin, "ODBCQuery", this.txtODBCSQLQuery.Text);
            Module1.LSWriteSetting(RegAdmin, "ODBCUserNameColumn", this.cmbODBCUserName.Text);
            Module1.LSWriteSetting(RegAdmin, "ODBCCardNumberColumn", this.cmbODBCCardNumber.Text);
            return (true);
        }

        /// <summary>
        /// HMR: the clients of the accounts; the accounts of the source client
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DoReadTabHMR(TabPage pTabPage, [MarshalAs(UnmanagedType.U1)] bool bRefresh)
        {
            // True while the combos are refilled and selected, since setting SelectedItem raises
            // cmbHMRSrcClient_SelectedIndexChanged.
            m_bOnHMRSrcClientUpdate = true;
            List<IntPtr> pAccounts = Module1.LSReadLogonAccounts(Module1.LSGetAccountsFile(m_pLSOwner));
            // The set ignores case, so "Berlin" and "berlin" become one entry. The empty string is
            // always present and sorts first. For example, "Berlin", "berlin" and "Alpha" give "",
            // "Alpha", "Berlin".
            SortedSet<string> sClients = new SortedSet<string>(StringComparer.OrdinalIgnoreCase) { "" };
            foreach (IntPtr pAccount in pAccounts)
                sClients.Add(new string(((TAPMLogonAccounts*)pAccount)->szClient));
            string sSrcClient = (string)Module1.LSReadSetting(RegAdmin, "HMRSourceClient", "");
            string sTrgClient = (string)Module1.LSReadSetting(RegAdmin, "HMRTargetClient", "");

            this.cmbHMRSrcClient.Items.Clear();
            this.cmbHMRTrgClient.Items.Clear();
            foreach (string sClient in sClients)
            {
                this.cmbHMRSrcClient.Items.Add(sClient);
                this.cmbHMRTrgClient.Items.Add(sClient);
            }
            // A stored client that is no longer in the set falls back to the empty entry.
            this.cmbHMRSrcClient.SelectedItem = sClients.Contains(sSrcClient) ? sSrcClient : "";
            this.cmbHMRTrgClient.SelectedItem = sClients.Contains(sTrgClient) ? sTrgClient : "";

            this.tvClientMgmt.Nodes.Clear();
            // Only user names of accounts whose client matches the selected source, ignoring case,
            // are listed.
            foreach (IntPtr pAccount in pAccounts)
                if (string.Equals(new string(((TAPMLogonAccounts*)pAccount)->szClient), (string)this.cmbHMRSrcClient.SelectedItem, StringComparison.OrdinalIgnoreCase))
                    this.tvClientMgmt.Nodes.Add(new string(((TAPMLogonAccounts*)pAccount)->szUserName));
            // Freed only after both loops, because both read the account pointers.
            Module1.LSFreeLogonAccounts(pAccounts);
            m_bOnHMRSrcClientUpdate = false;
            return (true);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DoSaveTabHMR(TabPage pTabPage)
        {
            if (m_bOnReadTab)
                return (false);

            // An empty selection is stored as the empty string.
            Module1.LSWriteSetting(RegAdmin, "HMRSourceClient", (string)this.cmbHMRSrcClient.SelectedItem ?? "");
            Module1.LSWriteSetting(RegAdmin, "HMRTargetClient", (string)this.cmbHMRTrgClient.SelectedItem ?? "");
            return (true);
        }

        #endregion
    }
}
