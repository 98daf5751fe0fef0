// Stand-in for the Vungle ad plug-in (no network): it logs what it was asked to do.
using UnityEngine;

public static class Vungle
{
	static bool initialized;

	public static void init(string androidAppId, string iosAppId, string winAppId)
	{
		initialized = true;
		Debug.Log("Vungle initialized");
	}

	public static void playAd(bool incentivized, string user, int orientation)
	{
		Debug.Log(initialized ? "Vungle ad played" : "Vungle not initialized");
	}
}
