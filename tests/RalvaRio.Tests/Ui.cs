using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the program's forms as a user would: each test gets its own card reader, session log and
// registry under a fresh temporary folder, and the program's globals as they are at start.
internal static unsafe class Ui
{
	// the machine's registry (HKLM, where the program keeps its settings as admin) and the user's certificate store of the tests
	static Ui()
	{
		// Set in the static constructor so they are in place before the first registry or store
		// access. They are made once per run, not once per test.
		Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "ralvario-test-registry-" + Guid.NewGuid().ToString("N")));
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "ralvario-test-config-" + Guid.NewGuid().ToString("N")));
	}

	internal static string NewSandbox()
	{
		string sDir = Path.Combine(Path.GetTempPath(), "ralvario-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(sDir);
		Environment.SetEnvironmentVariable("RALVARIO_CARD_READER", Path.Combine(sDir, "card-reader"));
		Environment.SetEnvironmentVariable("RALVARIO_SESSION_LOG", Path.Combine(sDir, "session.log"));
		Environment.SetEnvironmentVariable("RALVARIO_LINK_LOG", Path.Combine(sDir, "links.log"));
		// Passing false means no exception on the first test, when the key doesn't exist yet.
		// Clearing it first keeps one test's settings out of the next.
		Registry.LocalMachine.DeleteSubKeyTree(Module1.LS_SETTINGS_KEY, false);
		Module1.LSWriteSetting(true, "AccountPath", sDir);
		Module1.g_bCloseApp = false;
		Module1.g_dwCardStatus = 0U;
		// Copies the open forms first, because disposing a form removes it from
		// Application.OpenForms while the loop would still be walking it.
		foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
		{
			form.Dispose();
		}
		return sDir;
	}

	// the module's context as the program makes it, its settings in HKLM, its messages not shown
	internal static TGUIProp* NewContext()
	{
		TGUIProp* pGUIProp = APMService.Program.LSAlloc<TGUIProp>();
		pGUIProp->pLSOwner = APMService.Program.LSAlloc<TLSOwner>();
		pGUIProp->pLSOwner->bRegAccessAdm = 1;
		pGUIProp->pLSOwner->bNoMsgBox = 1;
		pGUIProp->iRegAccess = 1;
		pGUIProp->bWriteAccess = 1;
		return pGUIProp;
	}

	internal static TLSStringList* NewStringList(params string[] sItems)
	{
		TLSStringList* pList = APMService.Program.LSAlloc<TLSStringList>();
		foreach (string sItem in sItems)
		{
			Module1.AddListItem((TLSList*)pList, Module1.LSAnsi(sItem));
		}
		return pList;
	}

	internal static sbyte* Ansi(string sText)
	{
		return Module1.LSAnsi(sText);
	}

	internal static bool Pump(Func<bool> until, int iTimeout = 5000)
	{
		Stopwatch stopwatch = Stopwatch.StartNew();
		while (!until() && stopwatch.ElapsedMilliseconds < iTimeout)
		{
			Application.DoEvents();
			Thread.Sleep(10);
		}
		// Checked once more so the result reflects the state at timeout.
		return until();
	}

	// answers the next dialog sForm that the action shows with OK (bDontShow: "don't show again"), and gives its text
	internal static string Answer(Action action, string sForm = "frmLSMessage", bool bDontShow = false)
	{
		string sText = null;
		// A Windows Forms timer ticks only while the UI thread pumps messages, so the action must
		// run a message loop, as a modal dialog does.
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
		timer.Tick += delegate
		{
			Form form = Application.OpenForms[sForm];
			// The sText check answers only the first matching dialog.
			if (form != null && sText == null)
			{
				Control[] labels = form.Controls.Find("lblMessage", true);
				sText = labels.Length != 0 ? labels[0].Text : form.Text;
				if (bDontShow)
				{
					((CheckBox)form.Controls.Find("chkDontShow", true)[0]).Checked = true;
				}
				((Button)form.Controls.Find("btnOK", true)[0]).PerformClick();
			}
		};
		timer.Start();
		action();
		timer.Stop();
		timer.Dispose();
		return sText;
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
