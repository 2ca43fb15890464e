// Stand-in for the licence / registration server: it always refuses, so the program stays
// unregistered. It makes, knows and accepts no key.
internal static class LicenceServer
{
	internal static bool IsRegistered(string sProductID)
	{
		return false;
	}

	internal static bool Register(string sProductID, string sUserName)
	{
		return false;
	}
}
