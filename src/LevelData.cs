/*
 * Wraps one level's GameObject, reads that level's unlocked flag and star count from PlayerPrefs
 * under keys built from the object's name, and shows them by toggling the object's child objects.
 * The constructor loads the stored values first and then updates the children. activateLevel and
 * updateLevelStars change the fields and stored keys but do not refresh the children.
 */
using UnityEngine;

public class LevelData{

	public GameObject LevelObject;
	
	public string LevelName;
	public int LevelID;
	public bool LevelIsFree;
	public int LevelStars;

	/// <summary>
	/// LevelName must be set before checkLevelData, because every PlayerPrefs key is built from it,
	/// and the display update runs last so it shows the loaded values.
	/// </summary>
	public LevelData (GameObject LObject){
		LevelObject = LObject;
		LevelName = LObject.name;
		checkLevelData();
		updateLevelBoxGUI();
	}

	private void checkLevelData(){
		// GetInt returns 0 for a missing key, so a level with no stored flag counts as locked.
		if (PlayerPrefs.GetInt(LevelName + "_isFree") == 1)
		{
			LevelIsFree = true;
		}else{
			LevelIsFree = false;
		}

		// A missing, zero or negative stored count becomes 0 stars.
		if (PlayerPrefs.GetInt(LevelName + "_Stars") >= 1)
		{
			LevelStars = PlayerPrefs.GetInt(LevelName + "_Stars");
		}else{
			LevelStars = 0;
		}
	}

	private void updateLevelBoxGUI()
	{
		// The level named TTS_Level-1 skips this toggling, so its LevelFree and LevelClosed
		// children keep their current state.
		if (LevelName != "TTS_Level-1")
		{
			if (LevelIsFree)
			{
				NGUITools.SetActive(LevelObject.transform.FindChild("LevelFree").gameObject, true);
				NGUITools.SetActive(LevelObject.transform.FindChild("LevelClosed").gameObject, false);
			}else{
				NGUITools.SetActive(LevelObject.transform.FindChild("LevelFree").gameObject, false);
				NGUITools.SetActive(LevelObject.transform.FindChild("LevelClosed").gameObject, true);
			}
		}
		
		// Any count other than 1, 2 or 3 hides all three stars, for example a stored 5.
		if (LevelStars == 1){
			NGUITools.SetActive(LevelObject.transform.FindChild("Sprite/Star1").gameObject, true);
			NGUITools.SetActive(LevelObject.transform.FindChild("Sprite/Star2").gameObject, false);
			NGUITools.SetActive(LevelObject.transform.FindChild("Sprite/Star3").gameObject, false);
		}else if (LevelStars == 2)
		{
			NGUITools.SetActive(LevelObject.transform.FindChild("Sprite/Star1").gameObject, true);
			NGUITools.SetActive(LevelObject.transform.FindChild("Sprite/Star2").gameObject, true);
			NGUITools.SetActive(LevelObject.transform.FindChild("Sprite/Star3").gameObject, false);
		
		}else if (LevelStars == 3)
		{
			NGUITools.SetActive(LevelObject.transform.FindChild("Sprite/Star1").gameObject, true);
			NGUITools.SetActive(LevelObject.transform.FindChild("Sprite/Star2").gameObject, true);
			NGUITools.SetActive(LevelObject.transform.FindChild("Sprite/Star3").gameObject, true);
		}else{
			NGUITools.SetActive(LevelObject.transform.FindChild("Sprite/Star1").gameObject, false);
			NGUITools.SetActive(LevelObject.transform.FindChild("Sprite/Star2").gameObject, false);
			NGUITools.SetActive(LevelObject.transform.FindChild("Sprite/Star3").gameObject, false);
		}
	}

	private void activateLevel(string LName){
		// Calls for any other level name are ignored.
		if (LName == LevelName)
		{
			PlayerPrefs.SetInt(LevelName + "_isFree", 1);
			LevelIsFree = true;
		}
	}

	private void updateLevelStars(string LName, int LStars){
		if (LName == LevelName)
		{
			// Only a better result is kept: with 2 stored, 1 leaves 2, while 3 stores 3.
			if (LStars > LevelStars)
			{
				PlayerPrefs.SetInt(LevelName + "_Stars", LStars);
				LevelStars = LStars;
			}
		}
	}
}
