/*
 * Runs a borderless form that stays off the taskbar and shows itself to the user as a tray icon
 * with a context menu, whose icon follows a card status number. When the form is shown it becomes
 * fully transparent and starts the startup timer. Each tick of the card timer reads
 * Module1.g_dwCardStatus, hides the form, shows or hides the tray icon and picks the icon through
 * LSSetTrayIcon. Window messages go to OnMsgApp before default handling, and the Module1 flag
 * g_bCloseApp stops the card timer from rearming.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace APMService
{
	public partial class TfrmDoCaller : Form
	{
		/// <summary>
		/// Tray icon that carries contextMenuStrip; LSSetTrayIcon replaces its Icon, and the card
		/// timer toggles its Visible flag.
		/// </summary>
		private NotifyIcon CallerTray;
		private ContextMenuStrip contextMenuStrip;
		private ImageList imgLstTrayIcon;
		private ToolStripMenuItem toolStripMenuItemClose;
		private ToolStripMenuItem toolStripMenuItemSettings;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem toolStripMenuItemAddAccount;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem toolStripMenuItemLock;
		private ToolStripMenuItem toolStripMenuItemLogoff;
		private ToolStripMenuItem toolStripMenuItemShutdown;
		private System.Windows.Forms.Timer tmrOnCardInsert;
		private IContainer components;
		private System.Windows.Forms.Timer tmrStartUp;
		private Label lblLoading;
		private System.Windows.Forms.Timer tmrUpdate;
		private System.Windows.Forms.Timer tmrClose;
		public Image pImageCertOnline;
		public Image pImageCardOnline;
		public Image pImagePause;
		public Image pImageOffline1;
		public Image pImageOffline2;
		public Icon pIconCertOnline;
		public Icon pIconCardOnline;
		public Icon pIconPause;
		public Icon pIconOffline1;
		public Icon pIconOffline2;
		/// <summary>
		/// On load this color becomes both BackColor and TransparencyKey, so any area painted in it
		/// is see-through.
		/// </summary>
		public Color m_BackColor;
		public Brush m_BrushColor;
		public unsafe TLSUserConfig* m_pLSUserConfig;
		public unsafe TLSMailGUI* m_pLSMailGUI;
		public unsafe TLSTools* m_pLSTools;
		public unsafe TZenritorTools* m_pZenritorTools;
		public unsafe TLSStringList* pLSArgList;
		public uint m_dwAccessID;
		public bool m_bStartUpTimer;
		public bool m_bFreeOLE;
		public bool m_bRegAccessHig;
		public bool m_bRegAccessAdm;
		public unsafe HWND__* m_hWndParent;
		public unsafe TLSStringList* m_pLSArgList;
		public bool m_bGlobalAbort;
		public unsafe TLSErrHandler* m_pLSErrHandler;
		public unsafe TLSOwner* m_pLSOwner;

		/// <summary>
		/// Creates the timers, tray icon, menu and label, and loads their text, images and layout
		/// from the form's resources. Layout stays suspended until every item is set up.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(TfrmDoCaller));
			this.tmrStartUp = new System.Windows.Forms.Timer(this.components);
			this.tmrClose = new System.Windows.Forms.Timer(this.components);
			this.imgLstTrayIcon = new ImageList(this.components);
			this.CallerTray = new NotifyIcon(this.components);
			this.contextMenuStrip = new ContextMenuStrip(this.components);
			this.toolStripMenuItemClose = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.toolStripMenuItemSettings = new ToolStripMenuItem();
			this.toolStripMenuItemAddAccount = new ToolStripMenuItem();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.toolStripMenuItemLock = new ToolStripMenuItem();
			this.toolStripMenuItemLogoff = new ToolStripMenuItem();
			this.toolStripMenuItemShutdown = new ToolStripMenuItem();
			this.tmrOnCardInsert = new System.Windows.Forms.Timer(this.components);
			this.lblLoading = new Label();
			this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
			this.contextMenuStrip.SuspendLayout();
			base.SuspendLayout();
			this.tmrStartUp.Interval = 50;
			this.tmrStartUp.Tick += new EventHandler(this.tmrStartUp_Tick);
			this.tmrClose.Interval = 500;
			this.tmrClose.Tick += new EventHandler(this.tmrClose_Tick);
			this.imgLstTrayIcon.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("imgLstTrayIcon.ImageStream");
			this.imgLstTrayIcon.TransparentColor = Color.Transparent;
			this.imgLstTrayIcon.Images.SetKeyName(0, "pause_break.png");
			this.imgLstTrayIcon.Images.SetKeyName(1, "Pause_break2.png");
			this.imgLstTrayIcon.Images.SetKeyName(2, "pause_break.png");
			this.imgLstTrayIcon.Images.SetKeyName(3, "pause_break.png");
			this.imgLstTrayIcon.Images.SetKeyName(4, "User.png");
			this.imgLstTrayIcon.Images.SetKeyName(5, "User.png");
			this.imgLstTrayIcon.Images.SetKeyName(6, "User.png");
			this.imgLstTrayIcon.Images.SetKeyName(7, "User.png");
			this.imgLstTrayIcon.Images.SetKeyName(8, "A");
			this.imgLstTrayIcon.Images.SetKeyName(9, "B");
			this.imgLstTrayIcon.Images.SetKeyName(10, "D");
			this.imgLstTrayIcon.Images.SetKeyName(11, "E");
			this.imgLstTrayIcon.Images.SetKeyName(12, "F");
			this.imgLstTrayIcon.Images.SetKeyName(13, "G");
			this.imgLstTrayIcon.Images.SetKeyName(14, "Logging_ok.png");
			this.CallerTray.ContextMenuStrip = this.contextMenuStrip;
			componentResourceManager.ApplyResources(this.CallerTray, "CallerTray");
			this.contextMenuStrip.Items.AddRange(new ToolStripItem[]
			{
				this.toolStripMenuItemClose,
				this.toolStripSeparator1,
				this.toolStripMenuItemSettings,
				this.toolStripMenuItemAddAccount,
				this.toolStripSeparator2,
				this.toolStripMenuItemLock,
				this.toolStripMenuItemLogoff,
				this.toolStripMenuItemShutdown
			});
			this.contextMenuStrip.Name = "contextMenuStrip";
			componentResourceManager.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
			this.contextMenuStrip.ItemClicked += new ToolStripItemClickedEventHandler(this.contextMenuStrip_ItemClicked);
			this.contextMenuStrip.MouseLeave += new EventHandler(this.contextMenuStrip_MouseLeave);
			this.toolStripMenuItemClose.Name = "toolStripMenuItemClose";
			componentResourceManager.ApplyResources(this.toolStripMenuItemClose, "toolStripMenuItemClose");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			componentResourceManager.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripMenuItemSettings.Name = "toolStripMenuItemSettings";
			componentResourceManager.ApplyResources(this.toolStripMenuItemSettings, "toolStripMenuItemSettings");
			this.toolStripMenuItemAddAccount.Name = "toolStripMenuItemAddAccount";
			componentResourceManager.ApplyResources(this.toolStripMenuItemAddAccount, "toolStripMenuItemAddAccount");
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			componentResourceManager.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			this.toolStripMenuItemLock.Name = "toolStripMenuItemLock";
			componentResourceManager.ApplyResources(this.toolStripMenuItemLock, "toolStripMenuItemLock");
			this.toolStripMenuItemLogoff.Name = "toolStripMenuItemLogoff";
			componentResourceManager.ApplyResources(this.toolStripMenuItemLogoff, "toolStripMenuItemLogoff");
			this.toolStripMenuItemShutdown.Name = "toolStripMenuItemShutdown";
			componentResourceManager.ApplyResources(this.toolStripMenuItemShutdown, "toolStripMenuItemShutdown");
			this.tmrOnCardInsert.Interval = 1000;
			this.tmrOnCardInsert.Tick += new EventHandler(this.tmrOnCardInsert_Tick);
			this.lblLoading.BackColor = Color.Transparent;
			componentResourceManager.ApplyResources(this.lblLoading, "lblLoading");
			this.lblLoading.FlatStyle = FlatStyle.Flat;
			this.lblLoading.Name = "lblLoading";
			this.tmrUpdate.Interval = 50;
			this.tmrUpdate.Tick += new EventHandler(this.tmrUpdate_Tick);
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.BackColor = SystemColors.Control;
			base.Controls.Add(this.lblLoading);
			base.DoubleBuffered = true;
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = "TfrmDoCaller";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.Load += new EventHandler(this.TfrmDoCaller_Load);
			base.Shown += new EventHandler(this.TfrmDoCaller_Shown);
			base.FormClosing += new FormClosingEventHandler(this.TfrmDoCaller_FormClosing);
			this.contextMenuStrip.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		protected override void WndProc(ref Message m)
		{
			// OnMsgApp sees each message first, and the default Form handling runs only when it
			// returns false.
			if (!this.OnMsgApp(m))
			{
				base.WndProc(ref m);
			}
		}

		/// <summary>
		/// Returns false rather than throwing if building the controls fails; U1 marshals the
		/// result as a single byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool LSInitializeComponent()
		{
			bool result = true;
			try
			{
				this.InitializeComponent();
			}
			catch
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool LSSetTrayIcon(uint dwIconID)
		{
			Icon icon = null;
			bool result = true;
			// The tray text is updated for every ID, even one that yields no icon.
			this.LSSetTrayText(dwIconID);
			// IDs 1 and 3 give pIconOffline1, 2 gives pIconPause, 4 gives pIconOffline2 and 5
			// gives pIconCardOnline. ID 7, for example, leaves icon null, so the method returns
			// false without touching the tray.
			if (dwIconID != 1U)
			{
				if (dwIconID != 2U)
				{
					if (dwIconID != 3U)
					{
						if (dwIconID == 4U)
						{
							icon = this.pIconOffline2;
						}
						else if (dwIconID == 5U)
						{
							icon = this.pIconCardOnline;
						}
					}
					else
					{
						icon = this.pIconOffline1;
					}
				}
				else
				{
					icon = this.pIconPause;
				}
			}
			else
			{
				icon = this.pIconOffline1;
			}
			// Also false when the chosen icon field was never assigned.
			if (icon != null)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			if (result)
			{
				try
				{
					this.CallerTray.Icon = icon;
					Module1.EasyCustomSleep(100U);
				}
				catch
				{
					result = false;
				}
			}
			return result;
		}

		private void TfrmDoCaller_Shown(object sender, EventArgs e)
		{
			// The form starts invisible, and the load handler has already made its background
			// transparent.
			base.Opacity = 0.0;
			this.tmrStartUp.Enabled = true;
			this.tmrUpdate.Enabled = false;
		}

		private void tmrClose_Tick(object sender, EventArgs e)
		{
			// Stopped before closing so the close runs once.
			this.tmrClose.Stop();
			base.Close();
		}

		private unsafe void tmrOnCardInsert_Tick(object sender, EventArgs e)
		{
			// Disabled for the body so the next tick cannot enter while this one is still running;
			// it is rearmed at the end unless the app is closing.
			this.tmrOnCardInsert.Enabled = false;
			if (!this.CallerTray.Visible)
			{
				if (Module1.g_dwCardStatus != 1U)
				{
					this.CallerTray.Visible = true;
				}
				// Whenever the form could be on screen, it is minimized and hidden so only the
				// tray remains.
				if (this.WindowState == FormWindowState.Normal || this.WindowState == FormWindowState.Maximized || base.Opacity == 0.0 || base.Visible)
				{
					base.ShowInTaskbar = false;
					this.WindowState = FormWindowState.Minimized;
					base.Opacity = 100.0;
					base.Visible = false;
				}
			}
			if (this.CallerTray.Visible)
			{
				this.LSSetTrayIcon(Module1.g_dwCardStatus);
			}
			// For status 1 the tray, which was just given pIconOffline1, is hidden unless
			// FLS_ISLIGHT_LOGON holds for m_pLSOwner.
			if (Module1.g_dwCardStatus == 1U)
			{
				if (this.CallerTray.Visible && !Module1.FLS_ISLIGHT_LOGON(this.m_pLSOwner))
				{
					this.CallerTray.Visible = false;
				}
				Module1.EasyCustomSleep(500U);
			}
			this.tmrOnCardInsert.Enabled = !Module1.g_bCloseApp;
		}

		private void contextMenuStrip_MouseLeave(object sender, EventArgs e)
		{
			this.contextMenuStrip.Close();
			Module1.EasyCustomSleep(100U);
		}

		private void TfrmDoCaller_Load(object sender, EventArgs e)
		{
			base.BackColor = this.m_BackColor;
			base.TransparencyKey = base.BackColor;
		}

		private void tmrUpdate_Tick(object sender, EventArgs e)
		{
			// Each enable yields one tick, which only stops the timer.
			this.tmrUpdate.Stop();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.DisposeComponents();
				}
				finally
				{
					// Placed in finally so the base form is disposed even when DisposeComponents
					// throws.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
