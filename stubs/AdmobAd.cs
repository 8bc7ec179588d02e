// Stand-in for the AdMob ad plug-in: no network and no ads; each call writes one line to the
// console and is counted.
using System;

public class AdmobAd
{
	static AdmobAd instance;

	public int loaded, shown, destroyed;

	public static AdmobAd Instance ()
	{
		if (instance == null)
			instance = new AdmobAd ();
		return instance;
	}

	public void LoadInterstitialAd (bool reload)
	{
		loaded++;
		Console.WriteLine ("ad: interstitial loaded");
	}

	public void ShowInterstitialAd ()
	{
		shown++;
		Console.WriteLine ("ad: interstitial shown");
	}

	public void DestroyBannerAd ()
	{
		destroyed++;
		Console.WriteLine ("ad: banner destroyed");
	}
}
