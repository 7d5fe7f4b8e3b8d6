/*
 * Holds the text fields and avatar of one leaderboard row: Awake gives the avatar its own
 * material, and Disable shows a loading placeholder while Clean blanks the row, both hiding the
 * avatar and leaving playerId untouched.
 */
using UnityEngine;

public class CustomLeaderboardFiledsHolder : MonoBehaviour{
	public TextMesh rank;
	public TextMesh score;
	public TextMesh playerId;
	public TextMesh playerName;
	public GameObject avatar;

	void Awake(){
		avatar.GetComponent<Renderer>().material = new Material(avatar.GetComponent<Renderer>().material);
	}

	public void Disable(){
		rank.text = "Loading ...";
		score.text = "Loading ...";
		playerName.text = "Loading ...";
		avatar.GetComponent<Renderer>().enabled = false;
	}

	public void Clean(){
		rank.text = string.Empty;
		score.text = string.Empty;
		playerName.text = string.Empty;
		avatar.GetComponent<Renderer>().enabled = false;
	}
}
