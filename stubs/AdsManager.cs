// Stand-in for the ad networks (AdMob, Unity Ads, Heyzap) behind AdsManager.defaultManager.
// Nothing is loaded from any network: the caller sets which ads are loaded, and each Show call
// writes a line naming the ad that it shows. An ad stays loaded after it is shown. A rewarded ad
// reports through rewardedCallback how it ended, as the caller sets in result.
using System;
using UnityEngine.Advertisements;

public class AdsManager {
	public static AdsManager defaultManager = new AdsManager();
	public bool isShowingBanner;
	public bool admobInterstitialReady;
	public bool unityInterstitialReady;
	public bool heyzapInterstitialReady;
	public bool heyzapRewardedReady;
	public ShowResult result = ShowResult.Finished;
	public Action<ShowResult> rewardedCallback;

	public bool _isAdmobInterstitialReady() { return admobInterstitialReady; }
	public bool _isUnityInterstitialReady() { return unityInterstitialReady; }
	public bool _isHeyzapInterstitialReady() { return heyzapInterstitialReady; }
	public bool _isHeyzapRewardedReady() { return heyzapRewardedReady; }

	public void ShowBanner() {
		isShowingBanner = true;
		Console.WriteLine("showed AdMob banner");
	}

	public void HideBanner() {
		isShowingBanner = false;
		Console.WriteLine("hid AdMob banner");
	}

	public void ShowAdmobInterstitial() { Show("AdMob interstitial"); }
	public void ShowUnityInterstitialAd() { Show("Unity interstitial"); }
	public void ShowHeyzapInterstitial() { Show("Heyzap interstitial"); }
	public void ShowRewardedAd() { ShowRewarded("Unity rewarded"); }
	public void ShowAdmobRewarded() { ShowRewarded("AdMob rewarded"); }
	public void ShowHeyzapRewarded() { ShowRewarded("Heyzap rewarded"); }

	void Show(string ad) {
		Console.WriteLine("showed " + ad);
	}

	void ShowRewarded(string ad) {
		Show(ad);
		rewardedCallback(result);
	}
}
