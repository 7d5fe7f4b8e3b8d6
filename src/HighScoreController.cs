/*
 * Reports game progress to Google Play through the GooglePlayManager singleton, using the string
 * fields below as achievement and leaderboard IDs. ActivateAchievement picks an achievement ID
 * from a caller-given key, while the two score submitters pick the money or time leaderboard from
 * the name of the currently loaded scene. Keys or scenes that match no case are ignored without
 * error. The object survives scene loads, so one instance can serve every level.
 */
using UnityEngine;

public class HighScoreController : MonoBehaviour {

  
	// Leaderboard Names and KeyValues
	// Highscore $
	string Leaderboard_Money_1     					= "LEADERBOARD_ID_MONEY_1";
	/// <summary>
	/// Money leaderboards 1 to 5 belong to scenes TTS_Level-1 to TTS_Level-5 in
	/// SubmitMoneyHighscore.
	/// </summary>
	string Leaderboard_Money_2     					= "LEADERBOARD_ID_MONEY_2";
	string Leaderboard_Money_3    					= "LEADERBOARD_ID_MONEY_3";
	string Leaderboard_Money_4     					= "LEADERBOARD_ID_MONEY_4";
	string Leaderboard_Money_5    					= "LEADERBOARD_ID_MONEY_5";
	// Highscore time
	string Leaderboard_Time_1      					= "LEADERBOARD_ID_TIME_1";
	string Leaderboard_Time_2      					= "LEADERBOARD_ID_TIME_2";
	string Leaderboard_Time_3      					= "LEADERBOARD_ID_TIME_3";
	string Leaderboard_Time_4      					= "LEADERBOARD_ID_TIME_4";
	string Leaderboard_Time_5      					= "LEADERBOARD_ID_TIME_5";
	// Level activation
	string Level_2_activated 						= "ACHIEVEMENT_ID_LEVEL_2";
	string Level_3_activated 						= "ACHIEVEMENT_ID_LEVEL_3";
	string Level_4_activated 						= "ACHIEVEMENT_ID_LEVEL_4";
	string Level_5_activated 						= "ACHIEVEMENT_ID_LEVEL_5";
	// Upgrade activation
	string Engine_Level_10 							= "ACHIEVEMENT_ID_ENGINE_10";
	string Engine_Level_25 							= "ACHIEVEMENT_ID_ENGINE_25";
	string Engine_Level_50 							= "ACHIEVEMENT_ID_ENGINE_50";
	string Engine_Level_75 							= "ACHIEVEMENT_ID_ENGINE_75";
	string Engine_Level_100 						= "ACHIEVEMENT_ID_ENGINE_100";	

	string Brake_Level_10 							= "ACHIEVEMENT_ID_BRAKE_10";
	string Brake_Level_25 							= "ACHIEVEMENT_ID_BRAKE_25";
	string Brake_Level_50 							= "ACHIEVEMENT_ID_BRAKE_50";
	string Brake_Level_75 							= "ACHIEVEMENT_ID_BRAKE_75";
	string Brake_Level_100 							= "ACHIEVEMENT_ID_BRAKE_100";	

	string Wheel_Level_10 							= "ACHIEVEMENT_ID_WHEEL_10";
	string Wheel_Level_25 							= "ACHIEVEMENT_ID_WHEEL_25";
	string Wheel_Level_50 							= "ACHIEVEMENT_ID_WHEEL_50";
	string Wheel_Level_75 							= "ACHIEVEMENT_ID_WHEEL_75";
	string Wheel_Level_100 							= "ACHIEVEMENT_ID_WHEEL_100";	

	string Steeringwheel_Level_10 					= "ACHIEVEMENT_ID_STEERINGWHEEL_10";
	string Steeringwheel_Level_25 					= "ACHIEVEMENT_ID_STEERINGWHEEL_25";
	string Steeringwheel_Level_50					= "ACHIEVEMENT_ID_STEERINGWHEEL_50";
	string Steeringwheel_Level_75 					= "ACHIEVEMENT_ID_STEERINGWHEEL_75";
	string Steeringwheel_Level_100 					= "ACHIEVEMENT_ID_STEERINGWHEEL_100";


	// Use this for initialization
	void Awake(){
		// Keeps this object alive across Application.LoadLevel calls, so score submission keeps
		// working in each level scene.
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// AchievementName must be exactly one of the field names, such as "Engine_Level_25"; that case
	/// then passes the field's value, "ACHIEVEMENT_ID_ENGINE_25", to RevealAchievementById. Any
	/// other string, including a wrong case or an ID value itself, falls through every case and
	/// does nothing.
	/// </summary>
	public void ActivateAchievement(string AchievementName){
		switch(AchievementName)
		{
		case "Level_2_activated":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Level_2_activated);
			break;
		case "Level_3_activated":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Level_3_activated);
			break;
		case "Level_4_activated":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Level_4_activated);
			break;
		case "Level_5_activated":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Level_5_activated);
			break;
			
		// Upgrade cases come in groups of five per part, one for each of the tiers 10, 25, 50, 75
		// and 100.
		case "Engine_Level_10":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Engine_Level_10);
			break;
		case "Engine_Level_25":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Engine_Level_25);
			break;
		case "Engine_Level_50":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Engine_Level_50);
			break;
		case "Engine_Level_75":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Engine_Level_75);
			break;
		case "Engine_Level_100":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Engine_Level_100);
			break;

		case "Brake_Level_10":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Brake_Level_10);
			break;
		case "Brake_Level_25":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Brake_Level_25);
			break;
		case "Brake_Level_50":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Brake_Level_50);
			break;
		case "Brake_Level_75":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Brake_Level_75);
			break;
		case "Brake_Level_100":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Brake_Level_100);
			break;

		case "Wheel_Level_10":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Wheel_Level_10);
			break;
		case "Wheel_Level_25":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Wheel_Level_25);
			break;
		case "Wheel_Level_50":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Wheel_Level_50);
			break;
		case "Wheel_Level_75":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Wheel_Level_75);
			break;
		case "Wheel_Level_100":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Wheel_Level_100);
			break;

		case "Steeringwheel_Level_10":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Steeringwheel_Level_10);
			break;
		case "Steeringwheel_Level_25":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Steeringwheel_Level_25);
			break;
		case "Steeringwheel_Level_50":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Steeringwheel_Level_50);
			break;
		case "Steeringwheel_Level_75":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Steeringwheel_Level_75);
			break;
		case "Steeringwheel_Level_100":
			SA_Singleton<GooglePlayManager>.instance.RevealAchievementById (Steeringwheel_Level_100);
			break;
		}
	}

    // Submit Highscore 
    public void SubmitMoneyHighscore(int moneyscore)
    {
		// The leaderboard is chosen by the scene active at call time. For example, a call from
		// TTS_Level-3 goes to Leaderboard_Money_3, and a call from any other scene, such as
		// TTS_StartMenu, submits nothing.
		switch(Application.loadedLevelName)
		{
		case "TTS_Level-1":
			SA_Singleton<GooglePlayManager>.instance.SubmitScoreById(Leaderboard_Money_1, moneyscore);
			break;
		case "TTS_Level-2":
			SA_Singleton<GooglePlayManager>.instance.SubmitScoreById(Leaderboard_Money_2, moneyscore);
			break;
		case "TTS_Level-3":
			SA_Singleton<GooglePlayManager>.instance.SubmitScoreById(Leaderboard_Money_3, moneyscore);
			break;
		case "TTS_Level-4":
			SA_Singleton<GooglePlayManager>.instance.SubmitScoreById(Leaderboard_Money_4, moneyscore);
			break;
		case "TTS_Level-5":
			SA_Singleton<GooglePlayManager>.instance.SubmitScoreById(Leaderboard_Money_5, moneyscore);
			break;
		}
    }

    /// <summary>
    /// Sends the time score to the time leaderboard of the current level, picked the same way as in
    /// SubmitMoneyHighscore.
    /// </summary>
    public void SubmitTimeHighscore(int score)
    {     
		
		// The score is scaled by 1000 before it is sent, so a score of 42 is submitted as 42000.
		// In C#'s default unchecked context, a score above 2147483 makes the product wrap past
		// int.MaxValue.
		int convscore = 1000 * score;
		switch(Application.loadedLevelName)
		{
		case "TTS_Level-1":
			SA_Singleton<GooglePlayManager>.instance.SubmitScoreById(Leaderboard_Time_1, convscore);
			break;
		case "TTS_Level-2":
			SA_Singleton<GooglePlayManager>.instance.SubmitScoreById(Leaderboard_Time_2, convscore);
			break;
		case "TTS_Level-3":
			SA_Singleton<GooglePlayManager>.instance.SubmitScoreById(Leaderboard_Time_3, convscore);
			break;
		case "TTS_Level-4":
			SA_Singleton<GooglePlayManager>.instance.SubmitScoreById(Leaderboard_Time_4, convscore);
			break;
		case "TTS_Level-5":
			SA_Singleton<GooglePlayManager>.instance.SubmitScoreById(Leaderboard_Time_5, convscore);
			break;
		}
        
        
    }
}
