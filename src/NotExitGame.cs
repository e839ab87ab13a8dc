/*
 * Handles a click on this object. It resets its PC_button look if it has one and plays the Click
 * sound from MusicGame's pause audio, panned to the right. It then re-enables the Pause_b
 * component and its collider, calls MyEscape and hides Questionary.
 */
using UnityEngine;

public class NotExitGame : MonoBehaviour {
	
	public GameObject Pause;
	public GameObject Questionary;

private LevelCreate levelCreate;

	void Awake()
    {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
    }
	
	void OnMouseOver()
	{
		// если вы нажали на кнопку в меню паузы, то должны вернуться на предыдущий экран
			if(Input.GetKeyDown(KeyCode.Mouse0))
			{
			
			 if(gameObject.GetComponent<PC_button>())
			{
			gameObject.GetComponent<PC_button>().OffButton();
			}
			
			levelCreate.MusicObject.GetComponent<MusicGame>().Pause_Audio.GetComponent<AudioSource>().clip = levelCreate.MusicObject.GetComponent<MusicGame>().Click;
								levelCreate.MusicObject.GetComponent<MusicGame>().Pause_Audio.GetComponent<AudioSource>().panStereo  = 0.8f; 
								levelCreate.MusicObject.GetComponent<MusicGame>().Pause_Audio.GetComponent<AudioSource>().Play();
			
			Pause.GetComponent<Pause_b>().enabled = true;
			// Re-enabling the BoxCollider2D lets the Pause object receive mouse events again.
			Pause.GetComponent<BoxCollider2D>().enabled = true;
			Pause.GetComponent<Pause_b>().MyEscape();
			Questionary.SetActive(false);
			}
	}
	
}
