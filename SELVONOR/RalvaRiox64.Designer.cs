#pragma warning disable 1591

using System.Drawing;
using System.Windows.Forms;

namespace SELVONOR {
    
    public partial class frmRalvaRio : System.Windows.Forms.Form {
        
        /// <summary>
        /// The dialog's controls: the title tool bar, the page tree tvProp on the left, the pages in
        /// tabSettings, the progress bar at the bottom; each handler wired to the control and event its name gives.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.m_pFoundNodes = new TreeNode[129];
            this.SuspendLayout();

            // title tool bar
            this.toolStrip = new ToolStrip { Name = "toolStrip", GripStyle = ToolStripGripStyle.Hidden };
            this.lblTitle = new ToolStripLabel { Name = "lblTitle", Text = "RalvaRio - Settings", DoubleClickEnabled = true };
            this.toolStripDropDownMenu = new ToolStripDropDownButton { Name = "toolStripDropDownMenu", Text = "Menu" };
            this.btnFacebook = new ToolStripMenuItem { Name = "btnFacebook", Text = "Facebook" };
            this.btnTwitter = new ToolStripMenuItem { Name = "btnTwitter", Text = "Twitter" };
            this.btnNews = new ToolStripMenuItem { Name = "btnNews", Text = "Newsletter" };
            this.toolStripSeparator5 = new ToolStripSeparator { Name = "toolStripSeparator5" };
            this.tbbtnHelp = new ToolStripMenuItem { Name = "tbbtnHelp", Text = "Help" };
            this.tbbtnSupport = new ToolStripMenuItem { Name = "tbbtnSupport", Text = "Support" };
            this.tbbtnAbout = new ToolStripMenuItem { Name = "tbbtnAbout", Text = "About" };
            this.tbsepChkUpdate = new ToolStripSeparator { Name = "tbsepChkUpdate" };
            this.tbbtnChkUpdate = new ToolStripMenuItem { Name = "tbbtnChkUpdate", Text = "Check for update" };
            this.toolStripDropDownMenu.DropDownItems.AddRange(new ToolStripItem[] { this.btnFacebook, this.btnTwitter, this.btnNews, this.toolStripSeparator5, this.tbbtnHelp, this.tbbtnSupport, this.tbbtnAbout, this.tbsepChkUpdate, this.tbbtnChkUpdate });
            this.btnShop = new ToolStripButton { Name = "btnShop", Text = "Shop" };
            this.btnReg = new ToolStripButton { Name = "btnReg", Text = "Register" };
            this.tbbtnUpdate = new ToolStripButton { Name = "tbbtnUpdate", Text = "Update" };
            this.tbbtnRunAsAdmin = new ToolStripButton { Name = "tbbtnRunAsAdmin", Text = "Run as admin" };
            this.tbbtnRunAsUser = new ToolStripButton { Name = "tbbtnRunAsUser", Text = "Run as user" };
            this.btnClose = new ToolStripButton { Name = "btnClose", Text = "X", Alignment = ToolStripItemAlignment.Right };
            this.btnMaximize = new ToolStripButton { Name = "btnMaximize", Text = "[ ]", Alignment = ToolStripItemAlignment.Right };
            this.btnMinimize = new ToolStripButton { Name = "btnMinimize", Text = "-", Alignment = ToolStripItemAlignment.Right };
            this.tbSepSystem = new ToolStripSeparator { Name = "tbSepSystem", Alignment = ToolStripItemAlignment.Right };
            this.toolStrip.Items.AddRange(new ToolStripItem[] { this.lblTitle, this.toolStripDropDownMenu, this.btnShop, this.btnReg, this.tbbtnUpdate, this.tbbtnRunAsAdmin, this.tbbtnRunAsUser, this.btnClose, this.btnMaximize, this.btnMinimize, this.tbSepSystem });
            this.lblTitle.DoubleClick += new System.EventHandler(this.lblTitle_DoubleClick);
            this.btnFacebook.Click += new System.EventHandler(this.btnFacebook_Click);
            this.btnTwitter.Click += new System.EventHandler(this.btnTwitter_Click);
            this.btnNews.Click += new System.EventHandler(this.btnNews_Click);
            this.tbbtnHelp.Click += new System.EventHandler(this.tbbtnHelp_Click);
            this.tbbtnSupport.Click += new System.EventHandler(this.tbbtnSupport_Click);
            this.tbbtnAbout.Click += new System.EventHandler(this.tbbtnAbout_Click);
            this.tbbtnChkUpdate.Click += new System.EventHandler(this.tbbtnChkUpdate_Click);
            this.btnShop.Click += new System.EventHandler(this.btnShop_Click);
            this.btnReg.Click += new System.EventHandler(this.btnReg_Click);
            this.tbbtnUpdate.Click += new System.EventHandler(this.tbbtnUpdate_Click);
            this.tbbtnRunAsAdmin.Click += new System.EventHandler(this.tbbtnRunAsAdmin_Click);
            this.tbbtnRunAsUser.Click += new System.EventHandler(this.tbbtnRunAsUser_Click);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnMaximize.Click += new System.EventHandler(this.btnMaximize_Click);
            this.btnMinimize.Click += new System.EventHandler(this.btnMinimize_Click);
            this.toolStrip.DoubleClick += new System.EventHandler(this.toolStrip_DoubleClick);
            this.toolStrip.MouseDown += new MouseEventHandler(this.toolStrip_MouseDown);
            this.toolStrip.MouseMove += new MouseEventHandler(this.toolStrip_MouseMove);

            // progress bar, page tree, pages
            this.progressBar = new ProgressBar { Name = "progressBar", Dock = DockStyle.Bottom, Height = 8 };
            this.pnlLeft = new Panel { Name = "pnlLeft", Dock = DockStyle.Left, Width = 190 };
            this.tvProp = new TreeView { Name = "tvProp", Dock = DockStyle.Fill, HideSelection = false };
            this.pnlLeft.Controls.Add(this.tvProp);
            this.tvProp.AfterSelect += new TreeViewEventHandler(this.tvProp_AfterSelect);
            this.tvProp.BeforeSelect += new TreeViewCancelEventHandler(this.tvProp_BeforeSelect);
            this.tvProp.EnabledChanged += new System.EventHandler(this.tvProp_EnabledChanged);
            this.splitterLeftMain = new Splitter { Name = "splitterLeftMain", Dock = DockStyle.Left };
            this.pnlMain = new Panel { Name = "pnlMain", Dock = DockStyle.Fill };
            this.tabSettings = new TabControl { Name = "tabSettings", Dock = DockStyle.Fill };
            this.pnlMain.Controls.Add(this.tabSettings);
            this.tabSettings.Selecting += new TabControlCancelEventHandler(this.tabSettings_Selecting);

            // Logon
            this.tabLogon = new TabPage { Name = "tabLogon", Text = "Logon" };
            this.reLogonAdd = this.LSNewInfo("reLogonAdd", "Add a logon account: opens the logon accounts.");
            this.reLogonPlugIn = this.LSNewInfo("reLogonPlugIn", "The logon plug-in signs you on with your smart card.");
            this.reLogonSrv = this.LSNewInfo("reLogonSrv", "The logon server keeps the accounts of all workstations in sync.");
            this.reLogonFactory = this.LSNewInfo("reLogonFactory", "Card reader, certificate and logon jobs are set on the pages below.");
            this.tabLogon.Controls.AddRange(new Control[] { this.reLogonFactory, this.reLogonSrv, this.reLogonPlugIn, this.reLogonAdd });
            this.reLogonAdd.Click += new System.EventHandler(this.btntabLogonAccounts_Click);

            // Logon accounts
            this.tabLogon1 = new TabPage { Name = "tabLogon1", Text = "Logon accounts" };
            this.subtoolStripLogon1 = new ToolStrip { Name = "subtoolStripLogon1", GripStyle = ToolStripGripStyle.Hidden };
            this.toolStripButtonExpand = new ToolStripButton { Name = "toolStripButtonExpand", Text = "Expand all" };
            this.toolStripButtonCollapse = new ToolStripButton { Name = "toolStripButtonCollapse", Text = "Collapse all" };
            this.toolStripSeparator1 = new ToolStripSeparator { Name = "toolStripSeparator1" };
            this.toolStripSearchBox = new ToolStripTextBox { Name = "toolStripSearchBox" };
            this.toolStripSearchBox.TextBox.MinimumSize = new Size(120, 0);
            this.toolStripButtonSearchAccount = new ToolStripButton { Name = "toolStripButtonSearchAccount", Text = "Search" };
            this.toolStripSeparator2 = new ToolStripSeparator { Name = "toolStripSeparator2" };
            this.toolStripButtonDeleteSelAccounts = new ToolStripButton { Name = "toolStripButtonDeleteSelAccounts", Text = "Delete" };
            this.toolStripButtonReactivateSelAccounts = new ToolStripButton { Name = "toolStripButtonReactivateSelAccounts", Text = "Reactivate" };
            this.subtoolStripLogon1.Items.AddRange(new ToolStripItem[] { this.toolStripButtonExpand, this.toolStripButtonCollapse, this.toolStripSeparator1, this.toolStripSearchBox, this.toolStripButtonSearchAccount, this.toolStripSeparator2, this.toolStripButtonDeleteSelAccounts, this.toolStripButtonReactivateSelAccounts });
            this.tvLogonAccounts = new TreeView { Name = "tvLogonAccounts", Dock = DockStyle.Fill, HideSelection = false };
            this.pnlLogonAccountProp = this.LSNewFields("pnlLogonAccountProp", DockStyle.Bottom);
            this.lblLogonAccountUser = new Label { Name = "lblLogonAccountUser", Text = "User" };
            this.edtLogonAccountUser = new TextBox { Name = "edtLogonAccountUser", ReadOnly = true };
            this.lblLogonAccountDomain = new Label { Name = "lblLogonAccountDomain", Text = "Domain" };
            this.edtLogonAccountDomain = new TextBox { Name = "edtLogonAccountDomain", ReadOnly = true };
            this.lblLogonAccountAlias = new Label { Name = "lblLogonAccountAlias", Text = "Alias" };
            this.edtLogonAccountAlias = new TextBox { Name = "edtLogonAccountAlias", ReadOnly = true };
            this.LSAddFields(this.pnlLogonAccountProp, this.lblLogonAccountUser, this.edtLogonAccountUser, this.lblLogonAccountDomain, this.edtLogonAccountDomain, this.lblLogonAccountAlias, this.edtLogonAccountAlias);
            this.tabLogon1.Controls.AddRange(new Control[] { this.tvLogonAccounts, this.pnlLogonAccountProp, this.subtoolStripLogon1 });
            this.toolStripButtonExpand.Click += new System.EventHandler(this.toolStripButtonExpand_Click);
            this.toolStripButtonCollapse.Click += new System.EventHandler(this.toolStripButtonCollapse_Click);
            this.toolStripSearchBox.KeyDown += new KeyEventHandler(this.toolStripSearchBox_KeyDown);
            this.toolStripSearchBox.KeyPress += new KeyPressEventHandler(this.toolStripSearchBox_KeyPress);
            this.toolStripButtonSearchAccount.Click += new System.EventHandler(this.toolStripButtonSearchAccount_Click);
            this.toolStripButtonDeleteSelAccounts.Click += delegate { this.DoRemoveEntryFromLogonAccounts(); };
            this.toolStripButtonReactivateSelAccounts.Click += delegate { this.DoReactivateAccountFromLogonAccounts(); };
            this.tvLogonAccounts.KeyDown += new KeyEventHandler(this.tvLogonAccounts_KeyDown);

            // Logon settings
            this.tabLogon2 = new TabPage { Name = "tabLogon2", Text = "Logon settings" };
            this.toolStripLogon2 = new ToolStrip { Name = "toolStripLogon2", GripStyle = ToolStripGripStyle.Hidden };
            this.tbLogonInitCard = new ToolStripButton { Name = "tbLogonInitCard", Text = "Init card" };
            this.tbLogonCert = new ToolStripButton { Name = "tbLogonCert", Text = "Select certificate" };
            this.toolStripSeparator12 = new ToolStripSeparator { Name = "toolStripSeparator12" };
            this.tbResetMessagesLogon = new ToolStripButton { Name = "tbResetMessagesLogon", Text = "Reset messages" };
            this.toolStripSeparator13 = new ToolStripSeparator { Name = "toolStripSeparator13" };
            this.toolStripComboBoxLogonReader = new ToolStripComboBox { Name = "toolStripComboBoxLogonReader", DropDownStyle = ComboBoxStyle.DropDownList };
            this.toolStripComboBoxLogonReader.Items.AddRange(new object[] { "No card reader", "Card reader" });
            this.toolStripSeparator14 = new ToolStripSeparator { Name = "toolStripSeparator14" };
            this.toolStripComboBoxLogonEnc = new ToolStripComboBox { Name = "toolStripComboBoxLogonEnc", DropDownStyle = ComboBoxStyle.DropDownList };
            this.toolStripComboBoxLogonEnc.Items.AddRange(new object[] { "AES-256", "AES-128", "3DES" });
            this.toolStripLogon2.Items.AddRange(new ToolStripItem[] { this.tbLogonInitCard, this.tbLogonCert, this.toolStripSeparator12, this.tbResetMessagesLogon, this.toolStripSeparator13, this.toolStripComboBoxLogonReader, this.toolStripSeparator14, this.toolStripComboBoxLogonEnc });
            this.btnLogonStatus = new Button { Name = "btnLogonStatus", Text = LS_TXT_LOGON_STATUS, Dock = DockStyle.Top };
            this.tvLogonStatus = new TreeView { Name = "tvLogonStatus", Dock = DockStyle.Fill };
            this.tabLogon2.Controls.AddRange(new Control[] { this.tvLogonStatus, this.btnLogonStatus, this.toolStripLogon2 });
            this.tbLogonInitCard.Click += new System.EventHandler(this.tbLogonInitCard_Click);
            this.tbLogonCert.Click += new System.EventHandler(this.tbLogonCert_Click);
            this.tbResetMessagesLogon.Click += new System.EventHandler(this.tbResetMessages_Click);
            this.toolStripComboBoxLogonReader.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxLogonReader_SelectedIndexChanged);
            this.toolStripComboBoxLogonEnc.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxLogonEnc_SelectedIndexChanged);
            this.btnLogonStatus.Click += new System.EventHandler(this.btnLogonStatus_Click);

            // Logon jobs
            this.tabLogon3 = new TabPage { Name = "tabLogon3", Text = "Logon jobs" };
            this.pnlLogonJob = this.LSNewFields("pnlLogonJob", DockStyle.Fill);
            this.lblLogonJob = new Label { Name = "lblLogonJob", Text = "Logon job" };
            this.edtLogonJob = new TextBox { Name = "edtLogonJob", Width = 300 };
            this.chkLogonJobOnLogon = new CheckBox { Name = "chkLogonJobOnLogon", Text = "on logon", AutoSize = true };
            this.chkLogonJobOnUnlock = new CheckBox { Name = "chkLogonJobOnUnlock", Text = "on unlock", AutoSize = true };
            this.lblLogoffJob = new Label { Name = "lblLogoffJob", Text = "Logoff job" };
            this.edtLogoffJob = new TextBox { Name = "edtLogoffJob", Width = 300 };
            this.chkLogonJobOffLogoff = new CheckBox { Name = "chkLogonJobOffLogoff", Text = "on logoff", AutoSize = true };
            this.chkLogonJobOffLock = new CheckBox { Name = "chkLogonJobOffLock", Text = "on lock", AutoSize = true };
            this.chkLogonJobOffShutdown = new CheckBox { Name = "chkLogonJobOffShutdown", Text = "on shut down", AutoSize = true };
            this.LSAddFields(this.pnlLogonJob, this.lblLogonJob, this.edtLogonJob, null, this.chkLogonJobOnLogon, null, this.chkLogonJobOnUnlock, this.lblLogoffJob, this.edtLogoffJob, null, this.chkLogonJobOffLogoff, null, this.chkLogonJobOffLock, null, this.chkLogonJobOffShutdown);
            this.tabLogon3.Controls.Add(this.pnlLogonJob);

            // Admin
            this.tabAdmin = new TabPage { Name = "tabAdmin", Text = "Admin" };
            this.reAdminUpdate = this.LSNewInfo("reAdminUpdate", "Check for an update of the program (click here).");
            this.reAdminMode = this.LSNewInfo("reAdminMode", "The admin settings are kept for all users of this computer when the program runs as admin.");
            this.tabAdmin.Controls.AddRange(new Control[] { this.reAdminMode, this.reAdminUpdate });
            this.reAdminUpdate.Click += new System.EventHandler(this.reAdminUpdate_Click);

            // Admin settings
            this.tabAdmin1 = new TabPage { Name = "tabAdmin1", Text = "Admin settings" };
            this.toolStripAdmin1 = new ToolStrip { Name = "toolStripAdmin1", GripStyle = ToolStripGripStyle.Hidden };
            this.tbAdminUpdate = new ToolStripButton { Name = "tbAdminUpdate", Text = "Check for update" };
            this.toolStripAdmin1.Items.Add(this.tbAdminUpdate);
            this.pnlAdminPath = this.LSNewFields("pnlAdminPath", DockStyle.Top);
            this.lblAdminAccountPath = new Label { Name = "lblAdminAccountPath", Text = "Account path" };
            this.edtAdminAccountPath = new TextBox { Name = "edtAdminAccountPath", Width = 300 };
            this.lblAdminUserPath = new Label { Name = "lblAdminUserPath", Text = "Private path" };
            this.edtAdminPrivatePath = new TextBox { Name = "edtAdminPrivatePath", Width = 300 };
            this.LSAddFields(this.pnlAdminPath, this.lblAdminAccountPath, this.edtAdminAccountPath, this.lblAdminUserPath, this.edtAdminPrivatePath);
            this.pnlAdminLogonSer = this.LSNewFields("pnlAdminLogonSer", DockStyle.Top);
            this.lblUserServiceName = new Label { Name = "lblUserServiceName", Text = "Service user" };
            this.edtUserServiceName = new TextBox { Name = "edtUserServiceName", Width = 300 };
            this.chkLogonSyncActive = new CheckBox { Name = "chkLogonSyncActive", Text = "Sync with the logon server", AutoSize = true };
            this.lblUserServiceDom = new Label { Name = "lblUserServiceDom", Text = "Sync domain" };
            this.edtUserServiceDom = new TextBox { Name = "edtUserServiceDom", Width = 300 };
            this.lblSyncServer = new Label { Name = "lblSyncServer", Text = "Sync server" };
            this.edtSyncServer = new TextBox { Name = "edtSyncServer", Width = 300 };
            this.LSAddFields(this.pnlAdminLogonSer, this.lblUserServiceName, this.edtUserServiceName, null, this.chkLogonSyncActive, this.lblUserServiceDom, this.edtUserServiceDom, this.lblSyncServer, this.edtSyncServer);
            this.tabAdmin1.Controls.AddRange(new Control[] { this.pnlAdminLogonSer, this.pnlAdminPath, this.toolStripAdmin1 });
            this.tbAdminUpdate.Click += new System.EventHandler(this.reAdminUpdate_Click);
            this.chkLogonSyncActive.CheckedChanged += new System.EventHandler(this.chkLogonSyncActive_CheckedChanged);
            this.edtUserServiceDom.Leave += new System.EventHandler(this.edtUserServiceDom_Leave);

            // General
            this.tabAllgemein = new TabPage { Name = "tabAllgemein", Text = "General" };
            this.reImportXML = this.LSNewInfo("reImportXML", "Settings can be imported from an XML file.");
            this.reExportXML = this.LSNewInfo("reExportXML", "Settings can be exported to an XML file.");
            this.tabAllgemein.Controls.AddRange(new Control[] { this.reExportXML, this.reImportXML });

            // General settings
            this.tabAllgemein1 = new TabPage { Name = "tabAllgemein1", Text = "General settings" };
            this.toolStripAllgemein1 = new ToolStrip { Name = "toolStripAllgemein1", GripStyle = ToolStripGripStyle.Hidden };
            this.tbResetMessages = new ToolStripButton { Name = "tbResetMessages", Text = "Reset messages" };
            this.toolStripAllgemein1.Items.Add(this.tbResetMessages);
            this.pnlCT32 = this.LSNewFields("pnlCT32", DockStyle.Top);
            this.lblCT32DLL = new Label { Name = "lblCT32DLL", Text = "CT-API library" };
            this.lblCT32DLLInfo = new Label { Name = "lblCT32DLLInfo", AutoSize = true };
            this.LSAddFields(this.pnlCT32, this.lblCT32DLL, this.lblCT32DLLInfo);
            this.tabAllgemein1.Controls.AddRange(new Control[] { this.pnlCT32, this.toolStripAllgemein1 });
            this.tbResetMessages.Click += new System.EventHandler(this.tbResetMessages_Click);

            // Execute as admin
            this.tsExecuteAsAdmin = new TabPage { Name = "tsExecuteAsAdmin", Text = "Execute as admin" };

            // ODBC
            this.tsODBC = new TabPage { Name = "tsODBC", Text = "ODBC" };
            this.pnlODBCSrc = this.LSNewFields("pnlODBCSrc", DockStyle.Top);
            this.lblODBCDataSrc = new Label { Name = "lblODBCDataSrc", Text = "Data source" };
            this.txtODBCDataSrc = new TextBox { Name = "txtODBCDataSrc", Width = 300 };
            this.lblODBCSQLQuery = new Label { Name = "lblODBCSQLQuery", Text = "SQL query" };
            this.txtODBCSQLQuery = new TextBox { Name = "txtODBCSQLQuery", Width = 300 };
            this.LSAddFields(this.pnlODBCSrc, this.lblODBCDataSrc, this.txtODBCDataSrc, this.lblODBCSQLQuery, this.txtODBCSQLQuery);
            this.pnlODBCColumns = this.LSNewFields("pnlODBCColumns", DockStyle.Top);
            this.lblODBCUserName = new Label { Name = "lblODBCUserName", Text = "User name column" };
            this.cmbODBCUserName = new ComboBox { Name = "cmbODBCUserName" };
            this.lblODBCCardNumber = new Label { Name = "lblODBCCardNumber", Text = "Card number column" };
            this.cmbODBCCardNumber = new ComboBox { Name = "cmbODBCCardNumber" };
            this.LSAddFields(this.pnlODBCColumns, this.lblODBCUserName, this.cmbODBCUserName, this.lblODBCCardNumber, this.cmbODBCCardNumber);
            this.btnUebernehmenODBC = new Button { Name = "btnUebernehmenODBC", Text = "Apply", Dock = DockStyle.Top, Enabled = false };
            this.tsODBC.Controls.AddRange(new Control[] { this.btnUebernehmenODBC, this.pnlODBCColumns, this.pnlODBCSrc });
            this.txtODBCDataSrc.TextChanged += new System.EventHandler(this.txtODBCDataSrc_TextChanged);
            this.txtODBCSQLQuery.TextChanged += new System.EventHandler(this.txtODBCSQLQuery_TextChanged);
            this.cmbODBCUserName.SelectionChangeCommitted += new System.EventHandler(this.cmbODBCDriver_SelectionChangeCommitted);
            this.cmbODBCCardNumber.SelectionChangeCommitted += new System.EventHandler(this.cmbODBCDriver_SelectionChangeCommitted);
            this.btnUebernehmenODBC.Click += new System.EventHandler(this.btnUebernehmenODBC_Click);

            // HMR
            this.tabHMR = new TabPage { Name = "tabHMR", Text = "HMR" };
            this.pnlHMR2 = this.LSNewFields("pnlHMR2", DockStyle.Top);
            this.lblHMRSrcClient = new Label { Name = "lblHMRSrcClient", Text = "Source client" };
            this.cmbHMRSrcClient = new ComboBox { Name = "cmbHMRSrcClient", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            this.lblHMRTrgClient = new Label { Name = "lblHMRTrgClient", Text = "Target client" };
            this.cmbHMRTrgClient = new ComboBox { Name = "cmbHMRTrgClient", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            this.LSAddFields(this.pnlHMR2, this.lblHMRSrcClient, this.cmbHMRSrcClient, this.lblHMRTrgClient, this.cmbHMRTrgClient);
            this.pnlHMR1 = new Panel { Name = "pnlHMR1", Dock = DockStyle.Fill };
            this.tvClientMgmt = new TreeView { Name = "tvClientMgmt", Dock = DockStyle.Fill };
            this.btnHMRSrcClient = new Button { Name = "btnHMRSrcClient", Text = "Reload", Dock = DockStyle.Bottom };
            this.pnlHMR1.Controls.AddRange(new Control[] { this.tvClientMgmt, this.btnHMRSrcClient });
            this.tabHMR.Controls.AddRange(new Control[] { this.pnlHMR1, this.pnlHMR2 });
            this.cmbHMRSrcClient.SelectedIndexChanged += new System.EventHandler(this.cmbHMRSrcClient_SelectedIndexChanged);
            this.btnHMRSrcClient.Click += new System.EventHandler(this.btnHMRSrcClient_Click);
            this.tvClientMgmt.BeforeSelect += new TreeViewCancelEventHandler(this.tvClientMgmt_BeforeSelect);

            // the page tree: a node for each page, tagged with it
            TreeNode nodeLogon = this.LSNewNode(this.tvProp.Nodes, this.tabLogon);
            this.LSNewNode(nodeLogon.Nodes, this.tabLogon1);
            this.LSNewNode(nodeLogon.Nodes, this.tabLogon2);
            this.LSNewNode(nodeLogon.Nodes, this.tabLogon3);
            this.LSNewNode(this.LSNewNode(this.tvProp.Nodes, this.tabAdmin).Nodes, this.tabAdmin1);
            this.LSNewNode(this.LSNewNode(this.tvProp.Nodes, this.tabAllgemein).Nodes, this.tabAllgemein1);
            this.LSNewNode(this.tvProp.Nodes, this.tsExecuteAsAdmin);
            if (this.m_bShowODBCTab)
            {
                this.LSNewNode(this.tvProp.Nodes, this.tsODBC);
            }
            if (this.m_bShowHMRTab)
            {
                this.LSNewNode(this.tvProp.Nodes, this.tabHMR);
            }

            // timers
            this.tmrStartUp = new Timer(this.components) { Interval = 50 };
            this.tmrStartUp.Tick += new System.EventHandler(this.tmrStartUp_Tick);
            this.tmrClose = new Timer(this.components) { Interval = 500 };
            this.tmrClose.Tick += new System.EventHandler(this.tmrClose_Tick);

            // the dialog
            this.Name = "frmRalvaRio";
            this.Text = "RalvaRio";
            this.ClientSize = new Size(760, 520);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.AllowDrop = true;
            this.Controls.AddRange(new Control[] { this.pnlMain, this.splitterLeftMain, this.pnlLeft, this.progressBar, this.toolStrip });
            this.Shown += new System.EventHandler(this.frmRalvaRio_Shown);
            this.Deactivate += new System.EventHandler(this.frmRalvaRio_Deactivate);
            this.FormClosing += new FormClosingEventHandler(this.frmRalvaRio_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.frmRalvaRio_FormClosed);
            this.DragEnter += new DragEventHandler(this.frmRalvaRio_DragEnter);
            this.DragDrop += new DragEventHandler(this.frmRalvaRio_DragDrop);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Frees the components and every page, also the pages tabSettings does not show now.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (this.components != null) {
                    this.components.Dispose();
                }
                foreach (TabPage page in new TabPage[] { this.tabLogon, this.tabLogon1, this.tabLogon2, this.tabLogon3, this.tabAdmin, this.tabAdmin1, this.tabAllgemein, this.tabAllgemein1, this.tsExecuteAsAdmin, this.tsODBC, this.tabHMR }) {
                    if (page != null) {
                        page.Dispose();
                    }
                }
            }
            base.Dispose(disposing);
        }

        private RichTextBox LSNewInfo(string sName, string sText) {
            RichTextBox re = new RichTextBox { Name = sName, Text = sText, ReadOnly = true, Dock = DockStyle.Top, Height = 48, BorderStyle = BorderStyle.None, BackColor = SystemColors.ButtonFace };
            re.MouseHover += new System.EventHandler(this.re_MouseHover);
            re.MouseLeave += new System.EventHandler(this.re_MouseLeave);
            return re;
        }

        private TableLayoutPanel LSNewFields(string sName, DockStyle dock) {
            return new TableLayoutPanel { Name = sName, Dock = dock, ColumnCount = 2, AutoSize = true, Padding = new Padding(6) };
        }

        // label and field pairs, a row each (a null label leaves its cell empty)
        private void LSAddFields(Panel pnl, params Control[] controls) {
            TableLayoutPanel table = (TableLayoutPanel)pnl;
            for (int i = 0; i < controls.Length; i += 2) {
                if (controls[i] != null) {
                    controls[i].AutoSize = true;
                    controls[i].Anchor = AnchorStyles.Left;
                    table.Controls.Add(controls[i], 0, i / 2);
                }
                table.Controls.Add(controls[i + 1], 1, i / 2);
            }
        }

        private TreeNode LSNewNode(TreeNodeCollection nodes, TabPage page) {
            TreeNode node = nodes.Add(page.Name, page.Text);
            node.Tag = page;
            return node;
        }
    }
}

#pragma warning restore 1591
