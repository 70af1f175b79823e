// Stand-in for the AdMob plug-in, an ad service: it shows no ads and only prints that an interstitial was shown,
// when one was loaded.
using System;

public class AdmobAd {

	internal static AdmobAd instance;

	bool loaded;

	public static AdmobAd Instance () => instance ??= new AdmobAd ();

	public void LoadInterstitialAd (bool hidden) => loaded = true;

	public void ShowInterstitialAd () {
		if (loaded)
			Console.WriteLine ("AdMob: interstitial shown");
		loaded = false;
	}
}
