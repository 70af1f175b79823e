// Stand-in for the Unity Ads plug-in, an ad service: it shows no ads and only prints that a video ad was shown.
using System;

namespace UnityEngine.Advertisements {

public static class Advertisement {

	internal static bool initialized;

	public static bool isSupported => true;

	public static void Initialize (string appId, bool testMode) => initialized = true;

	public static bool isReady () => initialized;

	public static void Show () => Console.WriteLine ("Unity Ads: video ad shown");
}
}
