using UnityEngine;

/// <summary>
/// The game panel of each scene: the money label, the pause, game-over and level-complete panels,
/// and the start menu's level boxes. The truck and the reward scripts send their messages here.
/// </summary>
public class MenuController : MonoBehaviour {

	public UILabel UserMoneyLabel;

	public GameObject GamePausePanel;
	public GameObject GameOverPanel;
	// Holds the objects tagged LCTimeLabel, LCPointLabel and Star1Slot to Star3Slot.
	public GameObject LevelCompletePanel;

	// Each box is named after its scene, TTS_Level-1 to TTS_Level-5.
	public GameObject[] LevelBoxes = new GameObject[0];

	public int SelectedCameraID = 1;

	void Start () {
		UpdateVirtualMoney();

		foreach(GameObject LevelBox in LevelBoxes) {
			new LevelData(LevelBox);
		}
	}

	public void UpdateVirtualMoney () {
		UserMoneyLabel.text = PlayerPrefs.GetInt("UserMoney").ToString();
	}

	public void AddUserMoney (int money) {
		PlayerPrefs.SetInt("UserMoney", PlayerPrefs.GetInt("UserMoney") + money);
		PlayerPrefs.Save();
		UpdateVirtualMoney();
	}

	public void ShowGamePausePanel () {
		NGUITools.SetActive(GamePausePanel, true);
	}

	// Also the pause panel's resume button. The truck resumes by itself once the panel is hidden.
	public void resumeGame () {
		NGUITools.SetActive(GamePausePanel, false);
	}

	public void ShowGameOverPanel () {
		NGUITools.SetActive(GameOverPanel, true);
	}

	// The panel is shown first, since the truck looks up its labels and star slots by tag.
	public void ShowLevelCompleteMenu (GameObject truck) {
		NGUITools.SetActive(LevelCompletePanel, true);
		truck.SendMessage("LevelCompleteMenuActive");
	}

	public void changeCameraID (int CameraID) {
		SelectedCameraID = CameraID;
	}
}
