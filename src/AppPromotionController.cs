using UnityEngine;

public class AppPromotionController : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Back to Startmenu
	public void CloseRewardedApps(){

		// The scene name must match the start menu scene exactly.
		Application.LoadLevel("TTS_StartMenu");
	}
}
