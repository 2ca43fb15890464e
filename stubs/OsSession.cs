// Stand-in for the OS session (Win32 LockWorkStation, ExitWindowsEx, ShellExecute "runas", starting as the plain user):
// each request is appended as one line to the file named by $RALVARIO_SESSION_LOG
// (standard output when unset). Nothing is ever locked, logged off, shut down, elevated or started.
using System;
using System.IO;

internal static class OsSession
{
	internal static bool Request(string sRequest)
	{
		string sLog = Environment.GetEnvironmentVariable("RALVARIO_SESSION_LOG");
		if (string.IsNullOrEmpty(sLog))
		{
			Console.WriteLine(sRequest);
		}
		else
		{
			File.AppendAllText(sLog, sRequest + Environment.NewLine);
		}
		return true;
	}
}
