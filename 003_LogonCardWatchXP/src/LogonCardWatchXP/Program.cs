using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace APMService
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			TfrmDoCaller frmDoCaller = Program.LSCreateCaller();
			if (frmDoCaller != null)
			{
				Application.Run(frmDoCaller);
			}
		}

		// what the native host did: allocate and initialise the native context, create the tray form and hand it the context
		internal static unsafe TfrmDoCaller LSCreateCaller()
		{
			TfrmDoCaller frmDoCaller = new TfrmDoCaller();
			frmDoCaller.m_pLSOwner = Program.LSAlloc<TLSOwner>();
			frmDoCaller.m_bRegAccessAdm = Module1.DoLSRegIsAdmin(frmDoCaller.m_pLSOwner);
			frmDoCaller.m_pLSOwner->bRegAccessAdm = (byte)(frmDoCaller.m_bRegAccessAdm ? 1 : 0);
			frmDoCaller.m_pLSUserConfig = Module1.hwl(Program.LSAlloc<TLSUserConfig>());
			if (!frmDoCaller.LSInitializeComponent())
			{
				return null;
			}
			frmDoCaller.m_pLSOwner->hWndAppParent = frmDoCaller.Handle;
			return frmDoCaller;
		}

		// zeroed native memory that lives as long as the program
		internal static unsafe T* LSAlloc<T>() where T : unmanaged
		{
			byte* p = (byte*)Marshal.AllocHGlobal(sizeof(T)).ToPointer();
			for (int i = 0; i < sizeof(T); i++)
			{
				p[i] = 0;
			}
			return (T*)p;
		}
	}
}
