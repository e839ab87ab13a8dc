/*
 * Opens an exit confirmation on click, or on Escape while the Play button's collider is enabled.
 * ExitGame plays the shared click sound, shows the Questionnaire with both answer buttons' Command
 * set to 0, fills the question in the current language, and disables four colliders so the buttons
 * behind it stop taking clicks.
 */
using UnityEngine;

public class MainExit : MonoBehaviour {
	
	public GameObject Questionnaire;
	public GameObject QuestionnaireYes;
	public GameObject QuestionnaireNo;

	public GameObject LangExitEng;
	public GameObject LangExitEsp;

	public GameObject[] ColliderOff;

	private Languages_Game languages_Game;
	private MusicGame musicGame;

	public GameObject Pause_Audio;

	public GameObject Play;


	void Awake () {
		languages_Game = GameObject.Find ("Languages_Game").GetComponent<Languages_Game>();
		musicGame= GameObject.Find ("Music").GetComponent<MusicGame>();
		// Pause_Audio is replaced by MusicGame's source, so the clip set in ExitGame and the Play
		// call act on the same AudioSource.
		Pause_Audio = musicGame.Pause_Audio;
	}

	private void ExitGame () {
		Pause_Audio.GetComponent<AudioSource> ().clip = musicGame.Click;
		musicGame.Pause_Audio.GetComponent<AudioSource>().Play ();
		// The pan is chosen by screen side: left of x = 0 gives -0.8, otherwise 0.8.
		if (gameObject.transform.position.x < 0) {
			musicGame.Pause_Audio.GetComponent<AudioSource> ().panStereo = -0.8f;
		} else {
			musicGame.Pause_Audio.GetComponent<AudioSource> ().panStereo = 0.8f;
		}

		Questionnaire.SetActive(true);
		QuestionnaireYes.GetComponent<Questionnaire_b>().Command = 0;
		QuestionnaireNo.GetComponent<Questionnaire_b>().Command = 0;
		if (PlayerPrefs.GetInt ("_MyLang") == 0 || PlayerPrefs.GetInt ("_MyLang") == 1 || PlayerPrefs.GetInt ("_MyLang") == 3) {
			LangExitEsp.SetActive(false);
			LangExitEng.SetActive(true);
			LangExitEng.GetComponent<TextMesh> ().text = languages_Game.Exit [PlayerPrefs.GetInt ("_MyLang")];
		} else if (PlayerPrefs.GetInt ("_MyLang") == 2 || PlayerPrefs.GetInt ("_MyLang") == 4) {
			LangExitEng.SetActive(false);
			LangExitEsp.SetActive(true);
			LangExitEsp.GetComponent<TextMesh> ().text = languages_Game.Exit [PlayerPrefs.GetInt ("_MyLang")];
		}

		// ColliderOff needs at least four entries, each with a BoxCollider2D.
		ColliderOff [0].GetComponent<BoxCollider2D>().enabled=false;
		ColliderOff [1].GetComponent<BoxCollider2D>().enabled=false;
		ColliderOff [2].GetComponent<BoxCollider2D>().enabled=false;
		ColliderOff [3].GetComponent<BoxCollider2D>().enabled=false;
	}

	//PC-Controls////////////////////////////////////////////////////////////

	public void OnMouseOver () {
		if (Input.GetKeyDown (KeyCode.Mouse0)) {
			ExitGame ();
		}
	}

	public void Update () {
		// Escape is ignored while Play's collider is off. Jump_b disables that collider when it
		// opens panels, so the exit prompt answers Escape only while the main buttons are
		// clickable.
		if (Play.GetComponent<BoxCollider2D>().enabled == true) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				ExitGame ();
			}
		}
	}

}
