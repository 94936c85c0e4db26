// Does the engine's part: creates a GameAdsManager, runs its Start as Unity does when the scene
// loads, then calls each handler named on the command line, in order, as the game's buttons would.
// Before a handler, --ready admob,unity,heyzap,heyzapRewarded says which ads are loaded from then
// on, --android runs the rest as on an Android device, and --result Finished|Skipped|Failed says
// how the rewarded ads end from then on.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;

public static class Program {
	public static void Main(string[] args) {
		GameAdsManager game = new GameAdsManager();
		typeof(GameAdsManager).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(game, null);
		AdsManager ads = AdsManager.defaultManager;
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--android") {
				Application.platform = RuntimePlatform.Android;
			} else if (args[i] == "--ready") {
				string[] ready = args[++i].Split(',');
				ads.admobInterstitialReady = Array.IndexOf(ready, "admob") >= 0;
				ads.unityInterstitialReady = Array.IndexOf(ready, "unity") >= 0;
				ads.heyzapInterstitialReady = Array.IndexOf(ready, "heyzap") >= 0;
				ads.heyzapRewardedReady = Array.IndexOf(ready, "heyzapRewarded") >= 0;
			} else if (args[i] == "--result") {
				ads.result = Enum.Parse<ShowResult>(args[++i]);
			} else {
				MethodInfo handler = typeof(GameAdsManager).GetMethod(args[i]) ?? throw new ArgumentException("no handler named " + args[i]);
				handler.Invoke(game, null);
				Console.WriteLine("TotCoin: " + PlayerPrefs.GetInt("TotCoin"));
			}
		}
	}
}
