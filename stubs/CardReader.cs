// Stand-in for the smart-card reader, a device that the native module read through the
// PC/SC service. Its state is one file, named by $RALVARIO_CARD_READER (default:
// ralvario-card-reader in the temporary folder): no file, no reader attached; an empty
// file, a reader with no card in it; a file holding a card id, that card inserted.
// A user or a test sets it, e.g. `echo 4711 > "$RALVARIO_CARD_READER"` puts card 4711 in,
// `: > "$RALVARIO_CARD_READER"` takes it out.
using System;
using System.IO;

internal static class CardReader
{
	internal static string StatePath
	{
		get
		{
			string sPath = Environment.GetEnvironmentVariable("RALVARIO_CARD_READER");
			return string.IsNullOrEmpty(sPath) ? Path.Combine(Path.GetTempPath(), "ralvario-card-reader") : sPath;
		}
	}

	// false: no reader; true with sCardID null: no card in the reader
	internal static bool TryRead(out string sCardID)
	{
		sCardID = null;
		string sPath = StatePath;
		if (!File.Exists(sPath))
		{
			return false;
		}
		string sText = File.ReadAllText(sPath).Trim();
		if (sText.Length != 0)
		{
			sCardID = sText;
		}
		return true;
	}
}
