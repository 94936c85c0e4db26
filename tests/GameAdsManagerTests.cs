using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Each test starts the game through the example, as a new launch with no ad loaded and no coin,
// and reads the lines that the example and the ad stand-in write.
public class GameAdsManagerTests {
	const string Ads = "^(showed|hid) ";

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test. Static state
	/// would otherwise carry over from earlier tests.
	/// </summary>
	public GameAdsManagerTests() {
		AdsManager.defaultManager = new AdsManager();
		PlayerPrefs.SetString("FrstTimeAd", "");
		PlayerPrefs.SetInt("RemoveAD", 0);
		PlayerPrefs.SetInt("TotCoin", 0);
		PlayerPrefs.SetFloat("AdmobFirst", 0);
	}

	/// <summary>
	/// Application.platform is static, so it is set back here in case an earlier --android left it
	/// as Android. The kept lines are joined with "; ", so "showed AdMob banner", "TotCoin: 0" with
	/// Ads gives "showed AdMob banner".
	/// </summary>
	static string Run(string lines, params string[] args) {
		Application.platform = RuntimePlatform.LinuxPlayer;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Program.Main(args);
		return string.Join("; ", output.ToString().Split(Environment.NewLine).Where(line => Regex.IsMatch(line, lines)));
	}

	[Fact]
	public void FirstLaunchSeedsThePrefsOnce() {
		Run(Ads);
		Assert.Equal((1f, 0f, 0f), (PlayerPrefs.GetFloat("heyzapFirst"), PlayerPrefs.GetFloat("admobFirst"), PlayerPrefs.GetFloat("unityFirst")));
		Assert.Equal(("true", "false"), (PlayerPrefs.GetString("SoundOn"), PlayerPrefs.GetString("FrstTimeAd")));
		// The second launch must keep these changed values, because the first launch left
		// FrstTimeAd as "false".
		PlayerPrefs.SetFloat("heyzapFirst", 0);
		PlayerPrefs.SetString("SoundOn", "false");
		Run(Ads);
		Assert.Equal((0f, "false"), (PlayerPrefs.GetFloat("heyzapFirst"), PlayerPrefs.GetString("SoundOn")));
	}

	[Fact]
	public void BannerShowsAndHidesOnlyWhenShowing() {
		// The second hide writes nothing, because the banner is already hidden.
		Assert.Equal("showed AdMob banner; hid AdMob banner", Run(Ads, "ShowAdmobBanner", "HideAdmobBanner", "HideAdmobBanner"));
	}

	[Fact]
	public void OneNetworkShowsItsAdWhenLoadedAndHeyzapOnAndroidOnly() {
		// Only the Android call gives the Heyzap line. The calls on LinuxPlayer and the calls with
		// nothing loaded show nothing.
		Assert.Equal("showed AdMob interstitial; showed Unity interstitial; showed Heyzap interstitial",
			Run(Ads, "--ready", "admob,unity,heyzap", "showAdmobInterstitial", "showUnityInterstitialAd", "showHeyzapInterstitial",
				"--android", "showHeyzapInterstitial", "--ready", "none", "showAdmobInterstitial", "showUnityInterstitialAd", "showHeyzapInterstitial"));
	}

	[Fact]
	public void PreferredNetworkElseTheOther() {
		Assert.Equal("showed AdMob interstitial; showed Unity interstitial; showed AdMob interstitial; showed Heyzap rewarded; showed Unity interstitial",
			Run(Ads, "--ready", "admob,unity,heyzap,heyzapRewarded", "ADAdmobElseUnity", "ADUnityElseAdmob", "AdmobElseRewarded", "AdHeyzapRewardedElseUnity", "ADHeyzapElseUnity"));
		Assert.Equal("showed Unity interstitial; showed AdMob interstitial; showed Unity rewarded; showed Unity interstitial",
			Run(Ads, "--ready", "unity", "ADAdmobElseUnity", "--ready", "admob", "ADUnityElseAdmob", "--ready", "none", "AdmobElseRewarded", "--ready", "unity", "AdHeyzapRewardedElseUnity"));
		Assert.Equal("showed Heyzap interstitial; showed Unity interstitial",
			Run(Ads, "--ready", "heyzap", "ADHeyzapElseUnity", "--android", "ADHeyzapElseUnity", "--ready", "unity", "ADHeyzapElseUnity"));
	}

	[Fact]
	public void RotationShowsTheDueNetworkElseTheOthersAndPassesTheTurnUnlessAdsAreRemoved() {
		PlayerPrefs.SetInt("RemoveAD", 1);
		// With ads removed nothing shows, and heyzapFirst keeps its seeded 1.
		Assert.Equal("", Run(Ads, "--ready", "admob,unity,heyzap", "heyzapAdmobUnityAlternate"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("heyzapFirst"));
		PlayerPrefs.SetInt("RemoveAD", 0);
		// Expected per call: none loaded gives nothing, then Heyzap, then AdMob, then AdMob.
		Assert.Equal("showed Heyzap interstitial; showed AdMob interstitial; showed AdMob interstitial",
			Run(Ads, "--ready", "none", "heyzapAdmobUnityAlternate", "--ready", "heyzap,unity", "heyzapAdmobUnityAlternate",
				"--ready", "admob,heyzap", "heyzapAdmobUnityAlternate", "--ready", "admob,unity", "heyzapAdmobUnityAlternate"));
	}

	[Fact]
	public void TurnByTurnAlternatesUnityAndAdmobFirst() {
		Assert.Equal("showed Unity interstitial; showed AdMob interstitial; showed Unity interstitial",
			Run(Ads, "--ready", "admob,unity", "ADUnityAdmobTBT", "ADUnityAdmobTBT", "ADUnityAdmobTBT"));
	}

	[Fact]
	public void FiftyCoinsOnlyWhenTheAdmobInterstitialIsShown() {
		Assert.Equal("showed AdMob interstitial; TotCoin: 50; TotCoin: 50",
			Run("^(showed|TotCoin)", "--ready", "admob", "get50FreeCoins", "--ready", "unity", "get50FreeCoins"));
	}

	[Fact]
	public void HundredCoinsOnlyWhenARewardedAdIsFinished() {
		// Each Finished rewarded ad adds 100. Skipped and Failed add nothing, so the total stays
		// at 200.
		Assert.Equal("TotCoin: 100; TotCoin: 200; TotCoin: 200; TotCoin: 200",
			Run("^TotCoin", "get100FreeCoins", "get100AdmobFreeCoins", "--result", "Skipped", "get100FreeCoins", "--result", "Failed", "get100AdmobFreeCoins"));
	}
}
