// Stand-in for the user32 calls of the native module (SendMessageA, IsWindow): it does their work
// on Windows Forms, finding the window's control by its handle and handing the message to its WndProc.
using System;
using System.Reflection;
using System.Windows.Forms;

internal partial class Module1
{
	private static readonly MethodInfo g_pWndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

	internal static unsafe long SendMessageA(HWND__* hWnd, uint Msg, ulong wParam, long lParam)
	{
		Control control = Control.FromHandle((IntPtr)hWnd);
		if (control == null || control.IsDisposed)
		{
			return 0;
		}
		object[] args = { Message.Create((IntPtr)hWnd, (int)Msg, (IntPtr)(long)wParam, (IntPtr)lParam) };
		try
		{
			if (control.InvokeRequired)
			{
				control.Invoke((MethodInvoker)delegate { g_pWndProc.Invoke(control, args); });
			}
			else
			{
				g_pWndProc.Invoke(control, args);
			}
		}
		catch (InvalidOperationException)
		{
			return 0;
		}
		return (long)((Message)args[0]).Result;
	}

	internal static unsafe int SendMessageA(HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		return (int)SendMessageA(hWnd, Msg, (ulong)wParam, (long)lParam);
	}

	internal static int IsWindow(int hWnd)
	{
		return Control.FromHandle((IntPtr)hWnd) != null ? 1 : 0;
	}
}
