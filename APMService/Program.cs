/*
 * Starts the tray program: Main builds the tray form and its native context through
 * LSCreateCaller, and when the command line holds the settings switch it runs only the settings
 * dialog instead. LSCreateSettings builds that dialog so it shares the tray form's owner, user
 * config and error handler pointers, and gives it its own zeroed logon and GUI blocks. Every
 * native block comes from LSAlloc, which zeroes it before use.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SELVONOR;

namespace APMService
{
	internal static class Program
	{
		// start the settings dialog alone (as run as admin asks)
		internal const string LS_ARG_SETTINGS = "/settings";

		[STAThread]
		private static unsafe void Main(string[] args)
		{
			// A null result means the tray form could not initialise, and the program ends without
			// starting any message loop.
			TfrmDoCaller frmDoCaller = Program.LSCreateCaller();
			if (frmDoCaller == null)
			{
				return;
			}
			// Array.IndexOf compares with string equality, so the switch must match exactly, in
			// the same case, but may stand anywhere in the arguments.
			if (Array.IndexOf(args, LS_ARG_SETTINGS) >= 0)
			{
				// Set before LSCreateSettings so the dialog already sees the standalone flag when
				// it initialises.
				frmDoCaller.m_pLSUserConfig->bStandalone = 1;
				frmRalvaRio frmSettings = Program.LSCreateSettings(frmDoCaller, false);
				if (frmSettings != null)
				{
					// The settings dialog becomes the main form here, so closing it ends the
					// program; the tray form's message loop does not run in this mode.
					Application.Run(frmSettings);
				}
			}
			else
			{
				Application.Run(frmDoCaller);
			}
		}

		// what the native host did: allocate and initialise the native context, create the tray form and hand it the context
		internal static unsafe TfrmDoCaller LSCreateCaller()
		{
			TfrmDoCaller frmDoCaller = new TfrmDoCaller();
			// The owner block must exist before DoLSRegIsAdmin receives it; the admin answer is
			// then kept twice, as a bool on the form and as byte 1 or 0 in the native block.
			frmDoCaller.m_pLSOwner = Program.LSAlloc<TLSOwner>();
			frmDoCaller.m_bRegAccessAdm = Module1.DoLSRegIsAdmin(frmDoCaller.m_pLSOwner);
			frmDoCaller.m_pLSOwner->bRegAccessAdm = (byte)(frmDoCaller.m_bRegAccessAdm ? 1 : 0);
			frmDoCaller.m_pLSUserConfig = Module1.InitUserConfig(Program.LSAlloc<TLSUserConfig>());
			if (!frmDoCaller.LSInitializeComponent())
			{
				return null;
			}
			// Read after LSInitializeComponent; reading Handle creates the window if needed, and
			// the card watch and the notify thread send their messages to this handle.
			frmDoCaller.m_pLSOwner->hWndAppParent = frmDoCaller.Handle;
			return frmDoCaller;
		}

		// the settings dialog, handed the tray's context and its own (bAddAccount: on the logon accounts page)
		internal static unsafe frmRalvaRio LSCreateSettings(TfrmDoCaller frmDoCaller, bool bAddAccount)
		{
			TLSOwner* pLSOwner = frmDoCaller.m_pLSOwner;
			// Decides which settings root the reads below use.
			bool bAdmin = Module1.LSRegAdmin(pLSOwner);
			frmRalvaRio frmSettings = new frmRalvaRio();
			frmSettings.m_pLSOwner = pLSOwner;
			frmSettings.m_pLSUserConfig = frmDoCaller.m_pLSUserConfig;
			frmSettings.m_pLSErrHandler = frmDoCaller.m_pLSErrHandler;
			frmSettings.m_bRegAccessAdm = frmDoCaller.m_bRegAccessAdm;
			frmSettings.m_bRegAccessHig = frmDoCaller.m_bRegAccessHig;
			frmSettings.m_pLogonLight = Program.LSAlloc<TLogonLight>();
			frmSettings.m_pLogonLight->pLSOwner = pLSOwner;
			// With no stored value the default 1 applies, so the update check is on unless the
			// setting holds 0.
			frmSettings.m_pLogonLight->CCO.bChkUdFrm = (byte)((int)Module1.LSReadSetting(bAdmin, "CheckUpdate", 1) != 0 ? 1 : 0);
			frmSettings.m_pGUIProp = Program.LSAlloc<TGUIProp>();
			frmSettings.m_pGUIProp->pLSOwner = pLSOwner;
			// Later calls that take this block, such as resetting messages or storing the
			// certificate, choose the settings root from iRegAccess.
			frmSettings.m_pGUIProp->iRegAccess = bAdmin ? 1 : 0;
			frmSettings.m_pGUIProp->bWriteAccess = 1;
			frmSettings.m_pProductID = Module1.LSAnsi("RalvaRio");
			frmSettings.m_bAdminCallVisible = true;
			frmSettings.m_bShowODBCTab = (int)Module1.LSReadSetting(bAdmin, "ShowODBC", 0) != 0;
			frmSettings.m_bShowHMRTab = (int)Module1.LSReadSetting(bAdmin, "ShowHMR", 0) != 0;
			// The "add account" menu entry passes true, so the dialog opens on the accounts page;
			// otherwise no page option is set.
			frmSettings.m_dwShowOptions = bAddAccount ? frmRalvaRio.LS_SHOW_ACCOUNTS : 0U;
			// Callers must check for null, which stands for a failed initialisation.
			return frmSettings.LSInitializeComponent() ? frmSettings : null;
		}

		// zeroed native memory that lives as long as the program
		internal static unsafe T* LSAlloc<T>() where T : unmanaged
		{
			// AllocHGlobal does not clear its memory, so every byte of the block is set to 0
			// before the pointer is handed out.
			byte* p = (byte*)Marshal.AllocHGlobal(sizeof(T)).ToPointer();
			for (int i = 0; i < sizeof(T); i++)
			{
				p[i] = 0;
			}
			return (T*)p;
		}
	}
}
