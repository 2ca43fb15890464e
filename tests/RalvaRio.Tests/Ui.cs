using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the program's forms as a user would: each test gets its own card reader, session log and
// registry under a fresh temporary folder, and the program's globals as they are at start.
internal static class Ui
{
	internal static string NewSandbox()
	{
		string sDir = Path.Combine(Path.GetTempPath(), "ralvario-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(sDir);
		Environment.SetEnvironmentVariable("RALVARIO_CARD_READER", Path.Combine(sDir, "card-reader"));
		Environment.SetEnvironmentVariable("RALVARIO_SESSION_LOG", Path.Combine(sDir, "session.log"));
		Module1.g_bCloseApp = false;
		Module1.g_dwCardStatus = 0U;
		return sDir;
	}

	internal static bool Pump(Func<bool> until, int iTimeout = 5000)
	{
		Stopwatch stopwatch = Stopwatch.StartNew();
		while (!until() && stopwatch.ElapsedMilliseconds < iTimeout)
		{
			Application.DoEvents();
			Thread.Sleep(10);
		}
		return until();
	}

	internal static T Get<T>(object pObject, string sField)
	{
		return (T)pObject.GetType().GetField(sField, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(pObject);
	}

	internal static object Call(object pObject, string sMethod, params object[] args)
	{
		return pObject.GetType().GetMethod(sMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(pObject, args);
	}
}
