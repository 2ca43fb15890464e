#pragma warning disable 1591

namespace SELVONOR {
    
    
    /// <summary>
    ///LogonBusimessx64 Dialog class.
    ///</summary>
    public partial class frmRalvaRio : System.Windows.Forms.Form {
        
        /// <summary>
        /// Every control field starts null; a control shows and raises events only after it is
        /// created and added to the form's Controls collection or to a container inside it.
        /// </summary>
        private System.Windows.Forms.Panel pnlMainSub;
        
        /// <summary>
        /// A ProgressBar accepts a Value only within Minimum..Maximum, which default to 0..100, so
        /// assigning 101 without raising Maximum throws ArgumentOutOfRangeException.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar;
        
        private System.Windows.Forms.ToolStrip toolStrip;
        
        private System.Windows.Forms.ToolStripButton btnClose;
        
        private System.Windows.Forms.ToolStripButton btnMaximize;
        
        private System.Windows.Forms.ToolStripButton btnMinimize;
        
        private System.Windows.Forms.ToolStripSeparator tbSepSystem;
        
        private System.Windows.Forms.ToolStripButton tbbtnRunAsAdmin;
        
        private System.Windows.Forms.ToolStripButton tbbtnUpdate;
        
        private System.Windows.Forms.ToolStripButton btnReg;
        
        private System.Windows.Forms.ToolStripLabel lblTitle;

        /// <summary>
        /// A Windows Forms Timer raises Tick on the UI thread through the message loop, so its
        /// handler can touch these controls directly, but a long handler freezes the window. It
        /// stays disabled with an Interval of 100 ms until changed. Unlike tmrClose it is public,
        /// so code outside the class can start or stop it.
        /// </summary>
        public System.Windows.Forms.Timer tmrStartUp;

        private System.Windows.Forms.Timer tmrClose;
        
        /// <summary>
        /// A drop-down button shows its menu items only once they are added to its DropDownItems
        /// collection; the menu item fields that follow are separate objects until then.
        /// </summary>
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownMenu;
        
        private System.Windows.Forms.ToolStripMenuItem btnFacebook;
        
        private System.Windows.Forms.ToolStripMenuItem btnTwitter;
        
        private System.Windows.Forms.ToolStripMenuItem btnNews;
        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        
        private System.Windows.Forms.ToolStripMenuItem tbbtnHelp;
        
        private System.Windows.Forms.ToolStripMenuItem tbbtnSupport;
        
        private System.Windows.Forms.ToolStripMenuItem tbbtnAbout;
        
        private System.Windows.Forms.ToolStripSeparator tbsepChkUpdate;
        
        private System.Windows.Forms.ToolStripMenuItem tbbtnChkUpdate;
        
        private System.Windows.Forms.ToolStripButton btnShop;
        
        private System.Windows.Forms.Panel pnlLeft;
        
        /// <summary>
        /// A TreeView draws node images only when its ImageList property is set, and each node's
        /// ImageIndex then picks an entry: ImageIndex 2, for example, refers to a real image only
        /// if that list holds at least three.
        /// </summary>
        private System.Windows.Forms.TreeView tvProp;
        
        private System.Windows.Forms.Panel pnlMain;
        
        /// <summary>
        /// A TabControl's SelectedIndex is -1 while TabPages is empty; otherwise it ranges from 0
        /// to TabPages.Count - 1.
        /// </summary>
        private System.Windows.Forms.TabControl tabSettings;
        
        private System.Windows.Forms.TabPage tabLogon;
        
        private System.Windows.Forms.PictureBox pbLogonInactive;
        
        private System.Windows.Forms.PictureBox pbLogonActive;
        
        private System.Windows.Forms.RichTextBox reLogonAdd;
        
        private System.Windows.Forms.RichTextBox reLogonPlugIn;

        private System.Windows.Forms.TabPage tabLogon1;
        
        private System.Windows.Forms.TreeView tvLogonAccounts;
        
        private System.Windows.Forms.Panel pnlLogonAccountProp;
        
        private System.Windows.Forms.TextBox edtLogonAccountEncFile;
        
        private System.Windows.Forms.Label lblLogonAccountEncFile;
        
        private System.Windows.Forms.TextBox edtLogonAccountEncAlg;
        
        private System.Windows.Forms.Label lblLogonAccountEncAlg;
        
        private System.Windows.Forms.TextBox edtLogonAccountAlias;

        private System.Windows.Forms.Label lblLogonAccountAlias;
        
        private System.Windows.Forms.Button btnLogonAccountPass;
        
        private System.Windows.Forms.TextBox edtLogonAccountDomain;
        
        private System.Windows.Forms.Label lblLogonAccountDomain;
        
        private System.Windows.Forms.TextBox edtLogonAccountPass;
        
        private System.Windows.Forms.Label lblLogonAccountPass;
        
        private System.Windows.Forms.TextBox edtLogonAccountUser;
        
        private System.Windows.Forms.Label lblLogonAccountUser;
        
        private System.Windows.Forms.TabPage tabLogon2;
        
        private System.Windows.Forms.TreeView tvLogonStatus;
        
        private System.Windows.Forms.TreeView tvLogonSettings;
        
        private System.Windows.Forms.ToolStrip toolStripLogon2;
        
        private System.Windows.Forms.ToolStripButton tbLogonPlugInActive;

        private System.Windows.Forms.ToolStripButton tbLogonPlugInInactive;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;

        private System.Windows.Forms.ToolStripButton tbLogonTestCard;

        private System.Windows.Forms.ToolStripButton tbLogonCert;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        
        /// <summary>
        /// A ToolStripComboBox starts with no items and a SelectedIndex of -1, so code that reads
        /// SelectedItem gets null until an entry is chosen or set.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxLogonReader;
        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxLogonCSP;

        private System.Windows.Forms.TabPage tabAdmin;
        
        private System.Windows.Forms.PictureBox pbAdminInactive;
        
        private System.Windows.Forms.PictureBox pbAdminActive;
        
        private System.Windows.Forms.RichTextBox reAdminUpdate;
        
        private System.Windows.Forms.RichTextBox reAdminMode;

        private System.Windows.Forms.TabPage tabAdmin1;
        
        private System.Windows.Forms.Panel pnlAdminPath;
        
        private System.Windows.Forms.Button btnAdminPrivatePath;
        
        private System.Windows.Forms.TextBox edtAdminPrivatePath;
        
        private System.Windows.Forms.Label lblAdminUserPath;
        
        private System.Windows.Forms.Button btnAdminAccountPath;
        
        private System.Windows.Forms.TextBox edtAdminAccountPath;
        
        private System.Windows.Forms.Label lblAdminAccountPath;
        
        private System.Windows.Forms.ToolStrip toolStripAdmin1;
        
        private System.Windows.Forms.ToolStripButton tbAdminModeActive;

        private System.Windows.Forms.ToolStripButton tbAdminModeInactive;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator32;

        private System.Windows.Forms.ToolStripButton tbAdminUpdate;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator33;

        private System.Windows.Forms.ToolStripButton tbStartService;

        private System.Windows.Forms.ToolStripButton tbStopService;
        
        private System.Windows.Forms.ToolStripButton tbRestartService;
        
        private System.Windows.Forms.TabPage tabAllgemein;
        
        private System.Windows.Forms.PictureBox pbImportXML;
        
        private System.Windows.Forms.PictureBox pbExportXML;
        
        private System.Windows.Forms.RichTextBox reImportXML;
        
        private System.Windows.Forms.RichTextBox reExportXML;
        
        private System.Windows.Forms.TabPage tabAllgemein1;
        
        private System.Windows.Forms.Panel pnlCT32;
        
        private System.Windows.Forms.Label lblCT32DLL;
        
        private System.Windows.Forms.Button btnSelectCT32DLL;
        
        private System.Windows.Forms.Label lblCT32DLLInfo;

        private System.Windows.Forms.Panel pnlWipeLevel;

        private System.Windows.Forms.ToolStrip toolStripAllgemein1;
        
        private System.Windows.Forms.ToolStripButton tbExportSettings;
        
        private System.Windows.Forms.ToolStripButton tbImportSettings;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator35;

        private System.Windows.Forms.ToolStripButton tbResetMessages;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator36;
        
        private System.Windows.Forms.TabPage tsExecuteAsAdmin;
        
        /// <summary>
        /// A Splitter resizes the control docked immediately before it in the docking order, so its
        /// position in the Controls collection relative to the docked panels decides which one it
        /// drags.
        /// </summary>
        private System.Windows.Forms.Splitter splitterLeftMain;

        /// <summary>
        /// All images in an ImageList share one ImageSize, which defaults to 16 by 16 pixels;
        /// larger or smaller images added to it are scaled to that size.
        /// </summary>
        private System.Windows.Forms.ImageList iltvProp;

        /// <summary>
        /// One ToolTip instance serves many controls; each control's text is attached with
        /// SetToolTip and is not stored on the control itself.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;
        
        private System.Windows.Forms.ImageList iltvLogonAccounts;
        
        private System.Windows.Forms.ImageList iltvLogonSettings;

        private System.Windows.Forms.ImageList iltvLogonStatus;
        
        private System.Windows.Forms.Panel pnlAdminLogonSer;
        
        private System.Windows.Forms.Label lblUserService;

        private System.Windows.Forms.TextBox edtUserServicePass;

        private System.Windows.Forms.Label lblUserServicePass;

        private System.Windows.Forms.TextBox edtUserServiceName;

        private System.Windows.Forms.Label lblUserServiceName;

        private System.Windows.Forms.TextBox edtUserServiceDom;

        private System.Windows.Forms.Label lblUserServiceDom;

        private System.Windows.Forms.TextBox edtUserServicePubAccounts;

        private System.Windows.Forms.Label lblUserServicePubAccounts;
        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorService;
        
        private System.Windows.Forms.ToolStripButton tbStartUserService;
        
        private System.Windows.Forms.ToolStripButton tbStopUserService;
        
        private System.Windows.Forms.ToolStripButton tbRestartUserService;
        
        private System.Windows.Forms.Button btnUserServiceDefault;
        
        private System.Windows.Forms.TabPage tabLogon3;

        private System.Windows.Forms.Panel pnlLogonJob;

        private System.Windows.Forms.TextBox edtLogonJob;

        private System.Windows.Forms.Label lblLogonJob;

        private System.Windows.Forms.TextBox edtLogoffJob;

        private System.Windows.Forms.Label lblLogoffJob;
        
        private System.Windows.Forms.Button btnLogoffJob;
        
        private System.Windows.Forms.Button btnLogonJob;
        
        private System.Windows.Forms.Label lblLogonJobLegendeOn;
        
        private System.Windows.Forms.Label lblLogonJobLegendeOff;
        
        private System.Windows.Forms.CheckBox chkLogonJobOnUnlock;
        
        private System.Windows.Forms.CheckBox chkLogonJobOnLogon;
        
        private System.Windows.Forms.CheckBox chkLogonJobOffShutdown;
        
        private System.Windows.Forms.CheckBox chkLogonJobOffLock;
        
        private System.Windows.Forms.CheckBox chkLogonJobOffLogoff;

        private System.Windows.Forms.CheckBox chkLogonSyncActive;
        
        private System.Windows.Forms.Button btnInAppLogonJobs;
        
        private System.Windows.Forms.RichTextBox reLogonSrv;

        private System.Windows.Forms.TextBox edtSyncServer;

        private System.Windows.Forms.Label lblSyncServer;
        
        private System.Windows.Forms.PictureBox pbLogonSrvSync;
        
        private System.Windows.Forms.ToolStripButton tbResetMessagesLogon;
        
        private System.Windows.Forms.PictureBox pbLogonAddAccount;
        
        private System.Windows.Forms.PictureBox pbUpdateCheck;
        
        private System.Windows.Forms.ToolStripMenuItem tbbtnDSGVO;
        
        private System.Windows.Forms.PictureBox pbLogonFactory;
        
        private System.Windows.Forms.RichTextBox reLogonFactory;
        
        private System.Windows.Forms.Button btnWorkstationMode;

        private System.Windows.Forms.ToolStrip subtoolStripLogon1;

        private System.Windows.Forms.ToolStripButton toolStripButtonExpand;

        private System.Windows.Forms.ToolStripButton toolStripButtonCollapse;

        private System.Windows.Forms.ToolStripTextBox toolStripSearchBox;

        private System.Windows.Forms.ToolStripButton toolStripButtonSearchAccount;
        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        
        private System.Windows.Forms.ToolStripButton toolStripButtonDeleteSelAccounts;
        
        private System.Windows.Forms.Button btnLogonSrv;
        
        private System.Windows.Forms.Button btnLogonStatus;
        
        private System.Windows.Forms.Panel pnlAdminPropForAdminsOnly;
        
        private System.Windows.Forms.CheckBox chkAdminPropOnlyForAdmins;
        
        private System.Windows.Forms.ToolStripButton tbLogonAddAccount;
        
        private System.Windows.Forms.ToolStripButton tbLogonLckCard;

        private System.Windows.Forms.TextBox edtTokenAlias;

        private System.Windows.Forms.Label lblTokenAliasAlias;
        
        private System.Windows.Forms.ToolStripButton tbLogonSecID;

        private System.Windows.Forms.ToolStripButton tbLogonInitCard;

        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxLogonIfRemovedCard;
        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;

        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxLogonEnc;
        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;

        private System.Windows.Forms.PictureBox pbLogonSrvSyncInactive;

        private System.Windows.Forms.PictureBox pbLogonSrvSyncActive;

        private System.Windows.Forms.ToolStripButton tbbtnRunAsUser;
        
        private System.Windows.Forms.ToolStripButton tbLogonCreateWindowsUser;

        private System.Windows.Forms.TabPage tsODBC;
        
        private System.Windows.Forms.Panel pnlODBCSrc;

        private System.Windows.Forms.TextBox txtODBCDataSrc;

        private System.Windows.Forms.Label lblODBCDataSrc;

        private System.Windows.Forms.Label lblODBCSQLQuery;

        private System.Windows.Forms.TextBox txtODBCSQLQuery;

        private System.Windows.Forms.Panel pnlODBCColumns;

        private System.Windows.Forms.Label lblODBCUserName;

        private System.Windows.Forms.Label lblODBCCardNumber;

        private System.Windows.Forms.Label lblODBCUserPass;
        
        /// <summary>
        /// Like the other ComboBox fields, it starts empty with SelectedIndex -1, so SelectedItem
        /// is null until an entry is chosen.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbODBCUserPass;

        private System.Windows.Forms.ComboBox cmbODBCUserName;

        private System.Windows.Forms.ComboBox cmbODBCCardNumber;
        
        private System.Windows.Forms.ComboBox cmbODBCCardStatus;

        private System.Windows.Forms.Label lblODBCCardStatus;

        private System.Windows.Forms.Panel pnlODBCConvert;

        private System.Windows.Forms.Button btnConvertODBCDatabaseAccounts2XMLLogonAccounts;

        private System.Windows.Forms.Button btnUebernehmenODBC;
        
        private System.Windows.Forms.ToolStripButton toolStripButtonReactivateSelAccounts;

        private System.Windows.Forms.TabPage tabHMR;

        private System.Windows.Forms.Panel pnlHMR1;

        private System.Windows.Forms.TreeView tvClientMgmt;

        private System.Windows.Forms.Button btnHMRSrcClient;

        private System.Windows.Forms.Button btnHMRTrgClient;

        private System.Windows.Forms.Panel pnlHMR2;

        private System.Windows.Forms.CheckBox chkHMRLeitsystem;

        private System.Windows.Forms.ImageList iltvHMRAccounts;

        private System.Windows.Forms.ComboBox cmbHMRTrgClient;

        private System.Windows.Forms.ComboBox cmbHMRSrcClient;

        private System.Windows.Forms.Label lblHMRTrgClient;

        private System.Windows.Forms.Label lblHMRSrcClient;

        /// <summary>
        /// Die Komponentendesignervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// The class itself isn't marked unsafe, so each pointer field carries its own unsafe
        /// modifier and the project must allow unsafe code. As a void* it has no element type and
        /// must be cast before any dereference; it starts null.
        /// </summary>
        public unsafe void* m_hSemaLock;

        /// <summary>
        /// The garbage collector does not track raw pointers like this one: whatever it addresses
        /// must stay valid and unmoved for as long as the pointer is used, and dereferencing its
        /// default null value fails at run time.
        /// </summary>
        public unsafe TLogonLight* m_pLogonLight;

        public unsafe TLSStringList* m_pLSDragList;
        
        public unsafe TGUIProp* m_pGUIProp;
        
        /// <summary>
        /// An sbyte pointer rather than a managed string: turning it into text takes an explicit
        /// conversion such as new string(sbyte*), which reads bytes up to the first zero byte.
        /// </summary>
        public unsafe sbyte* m_pProductID;

        public unsafe sbyte* m_pUsrNam;

        /// <summary>
        /// Typed as a pointer to HWND__, the struct tag the Windows headers use for window handles
        /// under strict typing, so it becomes an IntPtr handle for Windows Forms APIs only through
        /// an explicit cast.
        /// </summary>
        public unsafe HWND__* m_hWndOldAltGauge;

        public unsafe HWND__* m_hWndParent;
        
        public unsafe TLSUserConfig* m_pLSUserConfig;

        public unsafe TLSErrHandler* m_pLSErrHandler;

        public unsafe TLSOwner* m_pLSOwner;

        public unsafe TLSSkin* m_pLSSkin;

        public unsafe TLSFile* m_pLSFile;

        /// <summary>
        /// A pointer carries no element count, so walking the entries it addresses needs a length
        /// held elsewhere; m_dwSelFiles, declared next to it, is an unsigned value that starts at
        /// 0.
        /// </summary>
        public unsafe tag_TLSLngFil* m_pSelFiles;

        public uint m_dwSelFiles;

        public uint m_dwExecOption;

        /// <summary>
        /// Like every bool field in this class, it starts false until assigned.
        /// </summary>
        public bool m_bOnReadTab;

        public bool m_bOnStartUp;

        public bool m_bCallAsAdminInt;

        public bool m_bOrderMode;
        
        public bool m_bRegAccessAdm;
        
        public bool m_bRegAccessHig;
        
        public bool m_bAutoClose;

        public bool m_bAccountsOnlyCard;

        public bool m_bShowODBCTab;

        public bool m_bShowHMRTab;

        public bool m_bOnHMRCheckChildren;

        public bool m_bOnHMRSrcClientUpdate;

        public bool m_bAdminCallVisible;

        public bool m_bIsUserWithAdminrightsActive;

        /// <summary>
        /// Unsigned, so in the default unchecked context subtracting 1 from 0 wraps to 4294967295
        /// instead of going negative.
        /// </summary>
        public uint m_dwShowOptions;

        public uint m_dwExpandOption;
        
        /// <summary>
        /// Starts at 0 like any int field until assigned.
        /// </summary>
        public int m_tvLogonAccountsHeight;
        
        public bool m_bCompanyOK;
        
        /// <summary>
        /// TabPage.Visible does not hide a tab's header; a page is hidden by removing it from
        /// TabControl.TabPages, which keeps no record of it. These booleans, all false at start,
        /// are therefore separate from the pages' own state.
        /// </summary>
        public bool m_btabLogonTabVisible;

        public bool m_btabLogon0TabVisible;

        public bool m_btabLogon1TabVisible;

        public bool m_btabLogon2TabVisible;

        public bool m_btabLogon3TabVisible;

        public bool m_btabAdminTabVisible;
        
        public bool m_btabAdminTabVisible1;
        
        public bool m_btabAllgemeinTabVisible;
        
        public bool m_btabAllgemeinTabVisible1;
        
        public bool m_bCorrectPosLogonJob;
        
        public bool m_bIsSyncClient;

        public bool m_bOnMsgUpdate;
        
        /// <summary>
        /// Despite the prefix this is a managed, garbage-collected array, not a pointer, and it is
        /// null until assigned. m_iCurFoundNode is a plain int, so used as an index it must stay
        /// within 0..Length-1: with three nodes, indices 0 to 2 are valid and 3 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public System.Windows.Forms.TreeNode[] m_pFoundNodes;

        public int m_iCurFoundNode;
        
        public bool m_bOnFindNode;
        
        public bool m_bLocPointValid;
        
        /// <summary>
        /// Point is a value type that defaults to (0, 0), which is also a real screen position, so
        /// the value alone cannot show whether it was ever set; m_bLocPointValid is a separate
        /// field beside it.
        /// </summary>
        public System.Drawing.Point m_LocPoint;
        
        /// <summary>
        /// An enum field starts at its zero value, which for FormBorderStyle is None, until
        /// assigned.
        /// </summary>
        public System.Windows.Forms.FormBorderStyle m_FormBorderStyle;
        
        /// <summary>
        /// A reference that starts null. It keeps the item alive even after the item leaves its
        /// list, and then the item's ListView property returns null.
        /// </summary>
        public System.Windows.Forms.ListViewItem m_lvLastSSOSelItem;

        /// <summary>
        /// Color defaults to Color.Empty, whose IsEmpty is true; assigning Color.Empty to a
        /// control's BackColor makes the control use its parent's background again.
        /// </summary>
        public System.Drawing.Color m_ptvPropBackColor;
    }
}

#pragma warning restore 1591
