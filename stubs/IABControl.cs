// Stand-in for the in-app store plug-in (billing service). It answers unpaid: it never sets the
// "jumppack" key that marks the full version; only a test's own call may set that key.
public static class IABControl
{
	/// <summary>False while the store's own screen is up; the store never opens here.</summary>
	public static bool showMenu = true;
}
