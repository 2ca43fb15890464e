/*
 * Event handlers of the tray form. The one-shot startup timer takes the tray images, turns them
 * into icons, starts the card watch and runs the card-insert tick once to show the first state.
 * The watch thread then sends WM_LS_CARDSTATUS to this form's window; OnMsgApp stores the status
 * in g_dwCardStatus and runs the tick again while its timer is on. Menu clicks open or bring
 * forward the single settings dialog, ask for a lock, logoff or shutdown, or set g_bCloseApp and
 * start the close timer; closing the form sets the same flag so the watch loop ends.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace APMService
{
	public partial class TfrmDoCaller : Form
	{
		private void tmrStartUp_Tick(object sender, EventArgs e)
		{
			// Stopped first so this startup work runs only once.
			this.tmrStartUp.Stop();
			// The images are taken by fixed position, so the image list must hold at least 15
			// images or the indexer throws.
			this.pImagePause = this.imgLstTrayIcon.Images[0];
			this.pImageCardOnline = this.imgLstTrayIcon.Images[4];
			this.pImageOffline1 = this.imgLstTrayIcon.Images[8];
			this.pImageOffline2 = this.imgLstTrayIcon.Images[9];
			this.pImageCertOnline = this.imgLstTrayIcon.Images[14];
			this.pIconPause = TfrmDoCaller.LSMakeIcon(this.pImagePause);
			this.pIconCardOnline = TfrmDoCaller.LSMakeIcon(this.pImageCardOnline);
			this.pIconOffline1 = TfrmDoCaller.LSMakeIcon(this.pImageOffline1);
			this.pIconOffline2 = TfrmDoCaller.LSMakeIcon(this.pImageOffline2);
			this.pIconCertOnline = TfrmDoCaller.LSMakeIcon(this.pImageCertOnline);
			unsafe
			{
				// The watch sets the status to 2 and starts its thread only after the icons exist.
				Module1.LSStartCardWatch(this.m_pLSOwner);
			}
			// The watch thread sends a message only when the status changes, so the current state
			// is shown here at once.
			this.tmrOnCardInsert_Tick(this, e);
		}

		private static Icon LSMakeIcon(Image pImage)
		{
			return Icon.FromHandle(((Bitmap)pImage).GetHicon());
		}

		/// <summary>
		/// The ids are the card status codes 1 to 5; any other value leaves the tray text as it
		/// was.
		/// </summary>
		public void LSSetTrayText(uint dwIconID)
		{
			string sText;
			switch (dwIconID)
			{
				case 1U: sText = "no card reader"; break;
				case 2U: sText = "starting the card watch"; break;
				case 3U: sText = "no card inserted"; break;
				case 4U: sText = "card taken out"; break;
				case 5U: sText = "card inserted"; break;
				default: return;
			}
			this.CallerTray.Text = "RalvaRio: " + sText;
		}

		private void contextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// The menu is closed before acting so it does not stay open over a dialog or while the
			// program closes.
			this.contextMenuStrip.Close();
			if (e.ClickedItem == this.toolStripMenuItemClose)
			{
				// The flag is set before the close timer starts, so the watch thread leaves its
				// loop on its next pass.
				Module1.g_bCloseApp = true;
				this.tmrClose.Start();
			}
			else if (e.ClickedItem == this.toolStripMenuItemSettings || e.ClickedItem == this.toolStripMenuItemAddAccount)
			{
				// Only one settings dialog may be open: an existing one is brought forward and
				// returned, even when the add-account entry asked for another page.
				foreach (Form form in Application.OpenForms)
				{
					if (form is SELVONOR.frmRalvaRio)
					{
						form.Activate();
						return;
					}
				}
				// Shown modeless, so it shares the tray form's message loop.
				SELVONOR.frmRalvaRio frmSettings = Program.LSCreateSettings(this, e.ClickedItem == this.toolStripMenuItemAddAccount);
				if (frmSettings != null)
				{
					frmSettings.Show();
				}
			}
			else if (e.ClickedItem == this.toolStripMenuItemLock)
			{
				OsSession.Request("lock");
			}
			else if (e.ClickedItem == this.toolStripMenuItemLogoff)
			{
				OsSession.Request("logoff");
			}
			else if (e.ClickedItem == this.toolStripMenuItemShutdown)
			{
				OsSession.Request("shutdown");
			}
		}

		private void TfrmDoCaller_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Disabling the timer also stops OnMsgApp from running the tick for status messages
			// that arrive while closing.
			Module1.g_bCloseApp = true;
			this.tmrOnCardInsert.Enabled = false;
			this.CallerTray.Visible = false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool OnMsgApp(Message m)
		{
			switch ((uint)m.Msg)
			{
				case Module1.WM_LS_CARDSTATUS:
					// The new status travels in WParam, as the watch thread sent it.
					Module1.g_dwCardStatus = (uint)m.WParam.ToInt64();
					if (this.tmrOnCardInsert.Enabled)
					{
						this.tmrOnCardInsert_Tick(this, EventArgs.Empty);
					}
					// True tells the caller the message was handled; other messages return false.
					return true;
				case Module1.WM_LS_CLOSEAPP:
					Module1.g_bCloseApp = true;
					this.tmrClose.Start();
					return true;
			}
			return false;
		}

		private void DisposeComponents()
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
			// The icons are null when the startup timer never ran, hence the null check.
			foreach (Icon icon in new Icon[] { this.pIconPause, this.pIconCardOnline, this.pIconOffline1, this.pIconOffline2, this.pIconCertOnline })
			{
				if (icon != null)
				{
					icon.Dispose();
				}
			}
		}
	}
}
