// Stand-in for the AdMob plugin: ad services are not rebuilt; each call prints what was asked for
// and no ad is shown.
using System;

public class AdmobAd {
	static readonly AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance() => instance;
	public void Init(string id) { Console.WriteLine("AdMob init " + id); }
	public void LoadInterstitialAd() { Console.WriteLine("AdMob interstitial asked for"); }
}
