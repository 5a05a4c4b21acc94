/*
 * Stand-in for Unity Ads (UnityEngine.Advertisements.Advertisement), an ad stand-in written from
 * the game's calls: Initialize marks the service initialized, Show prints that an ad was shown.
 */
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId, bool testMode)
		{
			isInitialized = true;
			Debug.Log("ads initialized: " + gameId);
		}

		public static void Show()
		{
			Debug.Log("ad shown");
		}
	}
}
