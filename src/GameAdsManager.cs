using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Central place for UI-triggered ad calls: each public method asks the shared
/// AdsManager.defaultManager whether a provider is ready and shows one ad, often falling back to
/// another provider, with PlayerPrefs holding the rotation state and the coin total.
/// </summary>
public class GameAdsManager : MonoBehaviour {
	private bool showAd;

	/// <summary>
	/// Registers the reward handler before any ad can be shown, then seeds the PlayerPrefs defaults
	/// once per install, since an unset "FrstTimeAd" reads back as empty and is then written as
	/// "false".
	/// </summary>
	void Start () {
		AdsManager adMgr = AdsManager.defaultManager;
		adMgr.rewardedCallback = AdCallbackhandler;
		this.showAd = true;
		
		if(PlayerPrefs.GetString("FrstTimeAd")==string.Empty){			
			// Starting with heyzapFirst at 1 and the other two at 0 puts heyzapAdmobUnityAlternate
			// in its first state, so its first call goes to Heyzap.
			PlayerPrefs.SetFloat("heyzapFirst",1);
			PlayerPrefs.SetFloat("admobFirst",0);
			PlayerPrefs.SetFloat("unityFirst",0);
			PlayerPrefs.SetString("SoundOn","true");
			PlayerPrefs.SetString("FrstTimeAd","false");
		}
		
	}

	public void ShowAdmobBanner(){
		AdsManager.defaultManager.ShowBanner ();
	}


	public void HideAdmobBanner(){

		if (AdsManager.defaultManager.isShowingBanner) {

			AdsManager.defaultManager.HideBanner();
		}
	}


	public void showAdmobInterstitial(){
		if(AdsManager.defaultManager._isAdmobInterstitialReady()){
			AdsManager.defaultManager.ShowAdmobInterstitial();
		}
	}





	public void showUnityInterstitialAd(){		
		if(AdsManager.defaultManager._isUnityInterstitialReady()){
			AdsManager.defaultManager.ShowUnityInterstitialAd();
		}
		
	}


	public void showHeyzapInterstitial(){
		// The Heyzap interstitial is only attempted on Android; on other platforms this call shows
		// nothing.
		if(Application.platform == RuntimePlatform.Android) {
			if (AdsManager.defaultManager._isHeyzapInterstitialReady ()) {
				AdsManager.defaultManager.ShowHeyzapInterstitial ();
			}
		}
	}





	public void ADAdmobElseUnity(){	
		if(AdsManager.defaultManager._isAdmobInterstitialReady()){
			AdsManager.defaultManager.ShowAdmobInterstitial();		
		}else if(AdsManager.defaultManager._isUnityInterstitialReady()){
			AdsManager.defaultManager.ShowUnityInterstitialAd();		
		}
		
	}



	public void ADUnityElseAdmob(){	
		if(AdsManager.defaultManager._isUnityInterstitialReady()){
			AdsManager.defaultManager.ShowUnityInterstitialAd();		
		}else if(AdsManager.defaultManager._isAdmobInterstitialReady()){
			AdsManager.defaultManager.ShowAdmobInterstitial();		
		}		
	}



	/// <summary>
	/// Unlike the other fallbacks, the rewarded ad is shown without first checking that it is
	/// ready.
	/// </summary>
	public void AdmobElseRewarded(){
		if(AdsManager.defaultManager._isAdmobInterstitialReady()){
			AdsManager.defaultManager.ShowAdmobInterstitial();
		}else{
			AdsManager.defaultManager.ShowRewardedAd();
		}
		
	}






	/// <summary>
	/// Rotates the preferred provider across calls using three PlayerPrefs flags, exactly one of
	/// which is 1. Each state tries its preferred provider first, then the other two, and moves to
	/// the next state whether or not an ad was shown: Heyzap, then AdMob, then Unity, then back to
	/// Heyzap. If the flags match none of the three states, nothing is shown and nothing changes.
	/// </summary>
	public void heyzapAdmobUnityAlternate()
	{
		print ("1");
		// When "RemoveAD" is 1, this skips ads and leaves the rotation where it is.
		if (PlayerPrefs.GetInt("RemoveAD") != 1) {	
			
			print ("2");
			if (PlayerPrefs.GetFloat("heyzapFirst") == 1f && PlayerPrefs.GetFloat("admobFirst") == 0f && PlayerPrefs.GetFloat("unityFirst") == 0f) {
				if (AdsManager.defaultManager._isHeyzapInterstitialReady()) {
					AdsManager.defaultManager.ShowHeyzapInterstitial();
				} else if (AdsManager.defaultManager._isAdmobInterstitialReady()) {
					AdsManager.defaultManager.ShowAdmobInterstitial();
				} else if (AdsManager.defaultManager._isUnityInterstitialReady()) {
					AdsManager.defaultManager.ShowUnityInterstitialAd();
				}
				PlayerPrefs.SetFloat ("heyzapFirst", 0f);
				PlayerPrefs.SetFloat ("admobFirst", 1f);
				PlayerPrefs.SetFloat ("unityFirst", 0f);
	  	    } 
			else if (PlayerPrefs.GetFloat("heyzapFirst") == 0f && PlayerPrefs.GetFloat("admobFirst") == 1f && PlayerPrefs.GetFloat("unityFirst") == 0f)
		 	{
				print ("admob");
				if (AdsManager.defaultManager._isAdmobInterstitialReady()) {

					AdsManager.defaultManager.ShowAdmobInterstitial();
				} else if (AdsManager.defaultManager._isHeyzapInterstitialReady()) {

					AdsManager.defaultManager.ShowHeyzapInterstitial();
				} else if (AdsManager.defaultManager._isUnityInterstitialReady()) {

					AdsManager.defaultManager.ShowUnityInterstitialAd();
				}
				PlayerPrefs.SetFloat ("heyzapFirst", 0f);
				PlayerPrefs.SetFloat ("admobFirst", 0f);
				PlayerPrefs.SetFloat ("unityFirst", 1f);
	   		} 
		    else if (PlayerPrefs.GetFloat("heyzapFirst") == 0f && PlayerPrefs.GetFloat("admobFirst") == 0f && PlayerPrefs.GetFloat("unityFirst") == 1f)
			{
		         print("unity");
				if (AdsManager.defaultManager._isUnityInterstitialReady()) {
					AdsManager.defaultManager.ShowUnityInterstitialAd();
				} else if (AdsManager.defaultManager._isAdmobInterstitialReady()) {
					AdsManager.defaultManager.ShowAdmobInterstitial();
				} else if (AdsManager.defaultManager._isHeyzapInterstitialReady()) {
					AdsManager.defaultManager.ShowHeyzapInterstitial();
				}

				PlayerPrefs.SetFloat ("heyzapFirst", 1f);
				PlayerPrefs.SetFloat ("admobFirst", 0f);
				PlayerPrefs.SetFloat ("unityFirst", 0f);
	 	  	}
 		}
	}

	/// <summary>
	/// Alternates between AdMob-first and Unity-first using its own "AdmobFirst" key, which is
	/// separate from the "admobFirst" key seeded in Start. A missing key reads as 0, so the first
	/// call prefers Unity and sets the key to 1.
	/// </summary>
	public void ADUnityAdmobTBT(){

		if (PlayerPrefs.GetFloat ("AdmobFirst") == 1f) {
			if (AdsManager.defaultManager._isAdmobInterstitialReady()) {
				AdsManager.defaultManager.ShowAdmobInterstitial ();		
			}else if (AdsManager.defaultManager._isUnityInterstitialReady()) {
				AdsManager.defaultManager.ShowUnityInterstitialAd();
			}
			PlayerPrefs.SetFloat ("AdmobFirst", 0f);	
		}else{
			if(AdsManager.defaultManager._isUnityInterstitialReady()){
				AdsManager.defaultManager.ShowUnityInterstitialAd ();		
			}else if (AdsManager.defaultManager._isAdmobInterstitialReady()) {
				AdsManager.defaultManager.ShowAdmobInterstitial ();		
			}				
			PlayerPrefs.SetFloat ("AdmobFirst", 1f);	
		}


	}


	public void AdHeyzapRewardedElseUnity(){		
		if(AdsManager.defaultManager._isHeyzapRewardedReady()){
			AdsManager.defaultManager.ShowHeyzapRewarded();		
		}else if(AdsManager.defaultManager._isUnityInterstitialReady()){
			AdsManager.defaultManager.ShowUnityInterstitialAd();		
		}
	}


	public void ADHeyzapElseUnity(){
		
		// Non-Android platforms skip Heyzap and go straight to Unity.
		if(Application.platform == RuntimePlatform.Android) {
			if(AdsManager.defaultManager._isHeyzapInterstitialReady()){
				AdsManager.defaultManager.ShowHeyzapInterstitial();		
			}else if(AdsManager.defaultManager._isUnityInterstitialReady()){
				AdsManager.defaultManager.ShowUnityInterstitialAd();		
			}
		}else{
			if(AdsManager.defaultManager._isUnityInterstitialReady()){
				AdsManager.defaultManager.ShowUnityInterstitialAd();	
			}
		}		
	}


	/// <summary>
	/// The 50 coins are added as soon as the interstitial is shown, without waiting for how the ad
	/// ends; if no AdMob interstitial is ready, no coins are given.
	/// </summary>
	public void get50FreeCoins(){		
		
		if(AdsManager.defaultManager._isAdmobInterstitialReady()){
			AdsManager.defaultManager.ShowAdmobInterstitial();	
			PlayerPrefs.SetInt("TotCoin",PlayerPrefs.GetInt("TotCoin")+50);
		}
		
	}



	/// <summary>
	/// Gives no coins here; the only 100-coin grant in this class is in AdCallbackhandler, which
	/// Start registers as rewardedCallback.
	/// </summary>
	public void get100FreeCoins(){		
	
		AdsManager.defaultManager.ShowRewardedAd();
		
	}


	public void get100AdmobFreeCoins(){

		AdsManager.defaultManager.ShowAdmobRewarded ();
	}






	private void ShowAD()
	{
		this.showAd = true;
	}


	/// <summary>
	/// Only a finished ad pays out: "TotCoin" goes up by 100, for example from 250 to 350. Skipped
	/// and failed results leave the total unchanged.
	/// </summary>
	private void AdCallbackhandler(ShowResult result)
	{
		switch(result) {
			case ShowResult.Finished:
				PlayerPrefs.SetInt("TotCoin",PlayerPrefs.GetInt("TotCoin")+100);
				break;
			case ShowResult.Skipped:
				break;
			case ShowResult.Failed:
				break;
		}
	}
}
