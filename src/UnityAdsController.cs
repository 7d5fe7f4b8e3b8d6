/*
 * Offers a rewarded video ad behind a cooldown. LastRewardVideoClickTime holds the seconds left
 * and is saved to PlayerPrefs so it survives restarts. It drives the label: a red countdown, a
 * yellow offer with its alpha tween running when "rewardedVideoZone" is ready, or a plain notice
 * otherwise. watchVideoAd shows the ad only when the countdown is at zero and the placement is
 * ready, then restarts the countdown. A finished view adds rewardBonusMoney to "UserMoney" and
 * refreshes the menu if one was found. The object persists across scene loads.
 */
using UnityEngine;

using UnityEngine.Advertisements;

public class UnityAdsController : MonoBehaviour {

	public GameObject RewardedVideoButton;
	public UILabel WatchVideoLabel;

	public float LastRewardVideoClickTime = 0;
	public float NextRewardVideoClickTime = 180;
	public int rewardBonusMoney = 25000;

	public GameObject GamePanelRoot;
	public string LastRewardKey;

	public Color WatchVideoLabelColor;
	
	TweenAlpha TA;
	
	void Awake() {
		DontDestroyOnLoad(gameObject);
	}
	
	void Start() {
		// The value is stored as an int, so a saved 42.7 seconds reloads as 42.
		LastRewardVideoClickTime = PlayerPrefs.GetInt("LastRewardVideoClickTime",0);
		
		WatchVideoLabelColor = WatchVideoLabel.color;

		if (Advertisement.isSupported) {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		} else {
			Debug.Log ("UnityAdsController Platform not supported");
		}
		
		GamePanelRoot = GameObject.FindGameObjectWithTag("GamePanelRoot");
		TA = WatchVideoLabel.GetComponent<TweenAlpha>();
		
	}
	
	void Update() {
		
		if(LastRewardVideoClickTime > 0) {

			// Counts down by real frame time. The casts truncate, so 179.4 seconds left displays
			// and saves as 179.
			LastRewardVideoClickTime = LastRewardVideoClickTime - (1 * Time.deltaTime);
			PlayerPrefs.SetInt("LastRewardVideoClickTime", (int)LastRewardVideoClickTime);
			PlayerPrefs.Save();
			
			WatchVideoLabel.text = "Next Bonus: "+(int)LastRewardVideoClickTime+" sec. ";
			WatchVideoLabel.color = Color.red;
			
			if(TA.enabled) {
				TA.enabled = false;
			}
		} else if(Advertisement.IsReady("rewardedVideoZone")) {
			WatchVideoLabel.text = "+"+rewardBonusMoney+" for Video Ad watch";
			WatchVideoLabel.color = Color.yellow;
			
			if(!TA.enabled) {
				TA.enabled = true;
			}
		} else {
			
			WatchVideoLabel.text = "No bonus video available. Try later";
			WatchVideoLabel.color = WatchVideoLabelColor;
			
			if(TA.enabled) {
				TA.enabled = false;
			}
		}
		
	}

	void UnityAdsVideoCompleted()
	{
		// Reads 0 when nothing is stored. With 10000 stored and the default bonus of 25000, the
		// new total is 35000.
		int UserMoney = PlayerPrefs.GetInt("UserMoney");
		
		int NewUserMoney = UserMoney + rewardBonusMoney;
		PlayerPrefs.SetInt("UserMoney", NewUserMoney);
		
		// The panel was looked up only once, in Start, so the refresh is skipped if that lookup
		// found nothing or the panel has since been destroyed.
		if(GamePanelRoot) {
			GamePanelRoot.GetComponent<MenuController>().UpdateVirtualMoney();	
		}

		AndroidGoogleAnalytics.instance.SendEvent("Ads", "watchVideoAd", "UnityAdsVideoCompleted", 1);

		AN_PoupsProxy.showMessage("Video watch Reward", " "+UserMoney+" + "+rewardBonusMoney+" = "+NewUserMoney+"  You can Upgrade your Truck now.");
	}

	public void watchVideoAd () {
		// The cooldown starts when the ad is shown, not when it ends, so a skipped ad still costs
		// the full wait.
		if(LastRewardVideoClickTime <= 0 && Advertisement.IsReady("rewardedVideoZone")) {
			
			AndroidGoogleAnalytics.instance.SendEvent("Ads", "watchVideoAd", "rewardedVideo", 1);
			
			var options = new ShowOptions {
				resultCallback = result => {
					if(result == ShowResult.Finished) {
						UnityAdsVideoCompleted();
					} else {
						AndroidGoogleAnalytics.instance.SendEvent("Ads", "watchVideoAd", "UnityAdsVideoCompleted", 0);
					}
				}
			};
			
			Advertisement.Show ("rewardedVideoZone", options);

			// With the default NextRewardVideoClickTime of 180, Update counts down three minutes
			// before the next offer.
			LastRewardVideoClickTime = NextRewardVideoClickTime;
			PlayerPrefs.SetInt("LastRewardVideoClickTime", (int)LastRewardVideoClickTime);
			PlayerPrefs.Save();
			
		} else {
			AndroidGoogleAnalytics.instance.SendEvent("Ads", "watchVideoAd", "rewardedVideo", 0);
		}
	}

}
