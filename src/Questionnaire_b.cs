/*
 * Handles a click on one button of a confirmation dialog. MyName picks the left (0) or right (1)
 * button, and Command picks which dialog the button serves. Each choice either quits the
 * application, runs the Card_default reset and collider calls, or re-enables colliders, and then
 * hides the Questionnaire object. Finally, any PC_button on the same object gets OffButton.
 */
using UnityEngine;



public class Questionnaire_b : MonoBehaviour {
	public GameObject Questionnaire;
	public GameObject[] ColliderOff;
	public GameObject Card_default;
	public int MyName = 0;
	public int Command = 0; 
	private MusicGame musicGame;
	
	void Awake (){
		musicGame = GameObject.Find("Music").GetComponent<MusicGame>();
	}
	
	public void OnMouseOver(){
		if (Input.GetKeyDown(KeyCode.Mouse0)) {
			// Plays whatever clip Pause_Audio currently holds. The pan is set after Play,
			// according to the button's side.
			musicGame.Pause_Audio.GetComponent<AudioSource>().Play();
			if(MyName == 0){
				musicGame.Pause_Audio.GetComponent<AudioSource>().panStereo = -0.8f;
				if(Command == 0){Application.Quit();}
				else if(Command == 1){
					Card_default.GetComponent<Card_default>().DefaultRound();
					Card_default.GetComponent<Card_default>().DefaultBoss();
					Card_default.GetComponent<Card_default>().AllColider(true);
					Questionnaire.SetActive(false);
				}
			}else if(MyName == 1){
				musicGame.Pause_Audio.GetComponent<AudioSource>().panStereo = 0.8f;
				if(Command == 0){
					// ColliderOff needs at least four entries, each with a BoxCollider2D.
					ColliderOff[0].GetComponent<BoxCollider2D>().enabled = true;
					ColliderOff[1].GetComponent<BoxCollider2D>().enabled = true;
					ColliderOff[2].GetComponent<BoxCollider2D>().enabled = true;
					ColliderOff[3].GetComponent<BoxCollider2D>().enabled = true;
					Questionnaire.SetActive(false);
				}else if(Command == 1){
					Card_default.GetComponent<Card_default>().AllColider(true);
					Questionnaire.SetActive(false);
				}
				
			}if (gameObject.GetComponent<PC_button>() != null){gameObject.GetComponent<PC_button>().OffButton();}
		}
	}
}
