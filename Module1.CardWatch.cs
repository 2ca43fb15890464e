using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

internal partial class Module1
{
	// the messages the program sends the tray (to TLSOwner.hWndAppParent)
	internal const uint WM_LS_CARDSTATUS = 0x8A01;
	/// <summary>
	/// Both messages lie in the WM_APP range (0x8000 to 0xBFFF), so they don't clash with system
	/// messages.
	/// </summary>
	internal const uint WM_LS_CLOSEAPP = 0x8A02;

	// card status: 1 no reader, 2 pause (not read yet), 3 no card, 4 card taken out, 5 card in
	internal static volatile uint g_dwCardStatus;
	/// <summary>
	/// Set on the UI thread and read by the watch thread's loop. Once set, it is never cleared.
	/// </summary>
	internal static volatile bool g_bCloseApp;
	/// <summary>
	/// Holds the current watch; an older thread ends when it sees this has changed.
	/// </summary>
	private static volatile Thread g_pCardWatch;

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FLS_ISLIGHT_LOGON(TLSOwner* pLSOwner)
	{
		return pLSOwner != null && pLSOwner->bLightLogon != 0;
	}

	// pause that keeps the message loop running
	internal static void EasyCustomSleep(uint dwMilliseconds)
	{
		// DoEvents runs at least once, even for zero. The wait goes in 10 ms steps, so it can
		// overrun by about that much. Handlers may run re-entrantly during it.
		Stopwatch stopwatch = Stopwatch.StartNew();
		do
		{
			Application.DoEvents();
			Thread.Sleep(10);
		}
		while (stopwatch.ElapsedMilliseconds < dwMilliseconds);
	}

	internal static unsafe void AssignFrom(NativeAssignHelper* target, NativeAssignHelper* source)
	{
		*target = *source;
	}

	internal static unsafe void CopyFrom(NativeCopyHelper* target, NativeCopyHelper* source)
	{
		*target = *source;
	}

	internal static uint LSReadCardStatus(uint dwLastStatus)
	{
		string sCardID;
		if (!CardReader.TryRead(out sCardID))
		{
			// Example: after 5 (card in), a missing card gives 4, and 4 stays 4. From 1, 2 or 3, a
			// missing card gives 3.
			return 1U;
		}
		if (sCardID != null)
		{
			return 5U;
		}
		return (dwLastStatus == 5U || dwLastStatus == 4U) ? 4U : 3U;
	}

	// the card watch: reads the reader until the program closes (or a new watch starts) and tells the owner's window of each change
	internal static unsafe void LSStartCardWatch(TLSOwner* pLSOwner)
	{
		// The owner is passed in as an IntPtr and cast back inside the thread.
		IntPtr pOwner = (IntPtr)pLSOwner;
		g_dwCardStatus = 2U;
		Thread thread = null;
		// The loop ends when the program closes or a newer watch replaces g_pCardWatch. The
		// closure reads thread, which is assigned before Start.
		thread = new Thread(delegate ()
		{
			while (!g_bCloseApp && g_pCardWatch == thread)
			{
				// An IOException from the reader skips this pass, and the read is tried again
				// after the pause.
				try
				{
					uint dwStatus = LSReadCardStatus(g_dwCardStatus);
					if (dwStatus != g_dwCardStatus)
					{
						g_dwCardStatus = dwStatus;
						// SendMessageA waits until the tray's window has handled the status.
						SendMessageA((HWND__*)((TLSOwner*)pOwner)->hWndAppParent.ToPointer(), WM_LS_CARDSTATUS, dwStatus, 0L);
					}
				}
				catch (System.IO.IOException)
				{
				}
				Thread.Sleep(250);
			}
		});
		// Marked background, so it doesn't keep the process alive after the forms close.
		thread.IsBackground = true;
		g_pCardWatch = thread;
		thread.Start();
	}
}
