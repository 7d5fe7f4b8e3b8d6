/*
 * Rewards the player once for having another app installed. The button asks AndroidNativeUtility
 * whether AppPackageName is installed at Start, on each resume from pause, and on click. Each path
 * subscribes its handler to the static OnPackageCheckResult event just before sending the request,
 * and the handler unsubscribes once a result for its own package arrives. A positive result pays
 * RewardMoney into the "UserMoney" preference, sets a per-package "_Rewarded" flag and removes the
 * button. A click on a package that is not installed opens its store page instead.
 */
using UnityEngine;

public class RewardedAppInstallButton : MonoBehaviour {

	[SerializeField]
	public string AppPackageName;

	[SerializeField]
	public UILabel RewardMoneyValue;

	[SerializeField]
	public int RewardMoney = 1000;


	// Use this for initialization
	void Start () {
		RewardMoneyValue.text = "$" + RewardMoney;
		
		AndroidNativeUtility.OnPackageCheckResult += OnPackageCheckResult_Start;
		AndroidNativeUtility.Instance.CheckIsPackageInstalled(AppPackageName);
	}
	
	void OnApplicationPause(bool pauseStatus) {
		if(!pauseStatus) {
			// Resuming, for instance from the store page a click opened, repeats the check; the
			// handler has to be added again because it removed itself after the first result.
			AndroidNativeUtility.OnPackageCheckResult += OnPackageCheckResult_Start;
			AndroidNativeUtility.Instance.CheckIsPackageInstalled(AppPackageName);
		}
	}

	void OnDestroy () {
		// A check still pending when the button goes must not report to it.
		AndroidNativeUtility.OnPackageCheckResult -= OnPackageCheckResult_Start;
		AndroidNativeUtility.OnPackageCheckResult -= OnPackageCheckResult;
	}

	public void OnPointerClick () {
		AndroidNativeUtility.OnPackageCheckResult += OnPackageCheckResult;
		AndroidNativeUtility.Instance.CheckIsPackageInstalled(AppPackageName);
		
		AndroidGoogleAnalytics.instance.SendEvent("RewardedAppInstall", AppPackageName, "Clicked", 1);
	}

	void OnPackageCheckResult_Start (AN_PackageCheckResult res) {
		// The event is shared by every check, so results for other packages are ignored and leave
		// this handler subscribed.
		if(res.packageName == AppPackageName) {
			if(res.IsSucceeded == true) {
				if(PlayerPrefs.GetInt(AppPackageName+"_Rewarded", 0) == 1) {
					Destroy(gameObject);
				} else {
					AddReward();
				}
			}

			AndroidNativeUtility.OnPackageCheckResult -= OnPackageCheckResult_Start;
		}
	}


	void OnPackageCheckResult (AN_PackageCheckResult res) {
		if(res.packageName == AppPackageName) {
			if(res.IsSucceeded == true) {
				if(PlayerPrefs.GetInt(AppPackageName+"_Rewarded", 0) == 1) {
					Destroy(gameObject);
				} else {
					AddReward();
				}
			} else {
				// Only the click path sends the player to the store; the start and resume checks
				// stay silent when the app is missing.
				Application.OpenURL("market://details?id="+AppPackageName);
			}
			AndroidNativeUtility.OnPackageCheckResult -= OnPackageCheckResult;
		}
	}

	void AddReward () {
		// The flag keeps the reward to once per package even when both handlers reach this point.
		// For example, RewardMoney 1000 on a stored UserMoney of 500 saves 1500.
		if(PlayerPrefs.GetInt(AppPackageName+"_Rewarded", 0) == 0) {
			AndroidGoogleAnalytics.instance.SendEvent("RewardedAppInstall", AppPackageName, "Installed", 1);
			
			int UserMoney = PlayerPrefs.GetInt("UserMoney");
			int NewUserMoney = UserMoney + RewardMoney;
			PlayerPrefs.SetInt("UserMoney", NewUserMoney);
			PlayerPrefs.SetInt(AppPackageName+"_Rewarded", 1);
			PlayerPrefs.Save();

			AndroidMessage.Create("APP Install Reward!", "You have earned $"+RewardMoney+" Game Money for install Application.");
			
			Destroy(gameObject);
		}
	}

}
