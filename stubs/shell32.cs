// Stand-in for the shell32 call of the native module (DragAcceptFiles): it does its work on
// Windows Forms, letting the control of that window handle accept dropped files or not.
using System;
using System.Windows.Forms;

internal partial class Module1
{
	/// <summary>
	/// Handles of windows that are no Windows Forms control are ignored here, while DragAcceptFiles
	/// takes any window.
	/// </summary>
	internal static void DragAcceptFiles(int hWnd, int fAccept)
	{
		Control control = Control.FromHandle((IntPtr)hWnd);
		if (control != null)
		{
			control.AllowDrop = fAccept != 0;
		}
	}
}
