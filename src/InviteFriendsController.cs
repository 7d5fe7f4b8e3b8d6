/*
 * Lets a player send gift requests through GooglePlayManager and turns gifts accepted from friends
 * into in-game money. Start subscribes three handlers to GooglePlayManager events and OnDestroy
 * removes them. When pending gifts are detected, a dialog is shown, and its YES answer opens the
 * same accept dialog that OpenInbox opens directly. Accepted requests reach OnGameRequestAccepted,
 * which rewards each sender at most once per calendar day by passing the payload to AddBonusMoney.
 * The balance is kept in PlayerPrefs under "UserMoney", and MenuController is asked to redraw it.
 */
using UnityEngine;
using System.Collections.Generic;

public class InviteFriendsController : MonoBehaviour {

	/// <summary>
	/// Payload attached to every sent gift; AddBonusMoney compares incoming payloads against it.
	/// </summary>
	private const string Inive_Bonus_Money="IniveBonusMoney";
	public Texture2D Inive_Bonus_Money_Icon;//icon
	
	private int Inive_Bonus_Money_Value=50000;
	
	// Use this for initialization
	void  Start (){

		GooglePlayManager.ActionSendGiftResultReceived+=OnGiftResult;
		GooglePlayManager.ActionPendingGameRequestsDetected+=OnPendingGiftsDetected;
		GooglePlayManager.ActionGameRequestsAccepted += OnGameRequestAccepted;
		
	}

		void OnDestroy() {
			// Unsubscribes only while the GooglePlayManager singleton still exists.
			if(!SA_Singleton<GooglePlayManager>.IsDestroyed)  {
				GooglePlayManager.ActionSendGiftResultReceived-=OnGiftResult;
				GooglePlayManager.ActionPendingGameRequestsDetected-=OnPendingGiftsDetected;
				GooglePlayManager.ActionGameRequestsAccepted -= OnGameRequestAccepted;
			}
		}	
	void  Update (){
	}
	

	public void SendGiftRequest() {
		SA_Singleton<GooglePlayManager>.instance.SendGiftRequest(GPGameRequestType.TYPE_GIFT, 14, Inive_Bonus_Money_Icon, "Game start Bonus for you", Inive_Bonus_Money);
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("SHC_Invite", "SHC_Gift", "SHC_Send", 1);
	
	}
	
	
	void OnGiftResult(GooglePlayGiftRequestResult result)  {
		if(result.code == GP_GamesActivityResultCodes.RESULT_OK) {
			AN_PoupsProxy.showMessage("Gift Send Complete", "Your gift has been sent to your friends");
		} else if(result.code == GP_GamesActivityResultCodes.RESULT_SEND_REQUEST_FAILED) {
			AN_PoupsProxy.showMessage("Gift Send Error", "An error occurred, please try again later");
		}
	}
	
	
	void OnPendingGiftsDetected(List<GPGameRequest> gifts) {
		AndroidDialog dialog = AndroidDialog.Create("Pending Gifts Detected", "You got few gifts from your friends, do you whant to take a look?");
		// The gift list itself is not used here; a YES answer only opens the accept dialog.
		dialog.ActionComplete += OnPromtGiftDialogClose;
		
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("SHC_Invite", "SHC_Gift", "SHC_Detected", 1);
	}
	
	void OnPromtGiftDialogClose(AndroidDialogResult res) {
		switch(res) {
		case AndroidDialogResult.YES:
			SA_Singleton<GooglePlayManager>.instance.ShowRequestsAccepDialog();
			break;
		}
	}
	
	public void OpenInbox() {
		SA_Singleton<GooglePlayManager>.instance.ShowRequestsAccepDialog();
	}
	private  void  AddBonusMoney ( string  playload  ){
		int _bonusValue=Inive_Bonus_Money_Value;
		if(playload==Inive_Bonus_Money){
			_bonusValue=Inive_Bonus_Money_Value;
		}

		// A missing key reads as 0; for example, a stored 1200 becomes 51200 with the 50000 bonus.
		int originValue=PlayerPrefs.GetInt("UserMoney");

		int _bonusMoney=originValue+_bonusValue;

		PlayerPrefs.SetInt("UserMoney",_bonusMoney);
		// The menu display is refreshed only when an object tagged GamePanelRoot is in the scene.
		if(GameObject.FindGameObjectWithTag("GamePanelRoot")){
			GameObject.FindGameObjectWithTag("GamePanelRoot").GetComponent<MenuController>().UpdateVirtualMoney();
		}
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("SHC_Invite", "SHC_Gift", "SHC_Completed",1);
		AN_PoupsProxy.showMessage("Gift Accepted", ' '+originValue.ToString()+" + "+Inive_Bonus_Money_Value.ToString()+" = "+_bonusMoney.ToString()+"  You can Upgrade your Truck now.");
	}


	
	void OnGameRequestAccepted(List<GPGameRequest> gifts) {
		
		foreach(GPGameRequest _gift in gifts) {
			long seconds=_gift.expirationTimestamp-_gift.creationTimestamp;
			if(seconds<0){
					AN_PoupsProxy.showMessage("Gift Accept Failed", "Gift ");
			}else{
				// Each sender's key holds the day of their last reward as month_day, e.g. "3_5"
				// for March 5. The default "0" never matches that form, so a sender's first gift
				// is always rewarded.
				if(PlayerPrefs.GetString(_gift.sender,"0")!=System.DateTime.Today.Month+"_"+System.DateTime.Today.Day){
					AddBonusMoney(_gift.playload);
					PlayerPrefs.SetString(_gift.sender,System.DateTime.Today.Month+"_"+System.DateTime.Today.Day);
			    }else{
					AN_PoupsProxy.showMessage("Gift Accept Failed", "Only 1 Gift daily from same friend");
				}
			}
		}
	}
}
