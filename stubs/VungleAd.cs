// Stand-in for the Vungle plugin: ad services are not rebuilt; the call prints what was asked for
// and no ad is shown.
using System;

public class VungleAd {
	static readonly VungleAd instance = new VungleAd();

	public static VungleAd Instance() => instance;
	public void PlayInterstitialAd() { Console.WriteLine("Vungle interstitial asked for"); }
}
