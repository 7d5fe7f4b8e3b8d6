/*
 * Destroys the object tagged GamePanelRoot, then loads scene index 1.
 */
using UnityEngine;

public class LevelCloserScript : MonoBehaviour {

	public void cleanSceneAndOpenStartMenu(){
		Destroy(GameObject.FindGameObjectWithTag("GamePanelRoot"));
		Application.LoadLevel(1);
	}
}
