// Stand-in for the Unity Ads service (no network): Show answers through resultCallback with the result the host sets, Failed unless told otherwise.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;
		public static ShowResult result = ShowResult.Failed;

		public static void Initialize(string appId, bool testMode) { initialized = true; }
		public static bool isReady() { return initialized; }

		public static void Show(string zoneId, ShowOptions options)
		{
			if (options != null && options.resultCallback != null) options.resultCallback(result);
		}
	}
}
