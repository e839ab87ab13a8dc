using UnityEngine;

public class ShowMyScore : MonoBehaviour {
	// -------------------------------------------------------------
	// START
	// -------------------------------------------------------------
	private void Start() {
		// Display the player's score in TextMesh on this GameObject
		GetComponent<TextMesh>().text = "" + PlayerPrefs.GetInt("_MyScore");

		// If score <= 0, clear the text
		if (PlayerPrefs.GetInt("_MyScore") <= 0) {
			GetComponent<TextMesh>().text = "";
		}
	}
}
