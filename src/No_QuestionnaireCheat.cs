/*
 * On a left click while the cursor is over this object, plays the click sound through the shared
 * pause source, panned to this object's side of the screen. It then re-enables the questionnaire's
 * colliders and hides the questionnaire object.
 */
using UnityEngine;

public class No_QuestionnaireCheat : MonoBehaviour {

    MusicGame musicGame;

    public GameObject QuestionnaireCheat;


    void Awake() {
        musicGame = GameObject.Find("Music").GetComponent<MusicGame>();
    }


    public void OnMouseOver() {
        if (Input.GetKeyDown(KeyCode.Mouse0)) {
            musicGame.Pause_Audio.GetComponent<AudioSource>().clip = musicGame.Click;
            musicGame.Pause_Audio.GetComponent<AudioSource>().Play();
            musicGame.Pause_Audio.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("_SoundVolume");

            if (gameObject.transform.position.x < 0) {
                musicGame.Pause_Audio.GetComponent<AudioSource>().panStereo = -0.8f;
            } else {
                musicGame.Pause_Audio.GetComponent<AudioSource>().panStereo = 0.8f;
            }
            // Unlike the yes answer, this writes no cheat keys and starts no level.
            QuestionnaireCheat.GetComponent<QuestionnaireCheat>().QuestionnaireCheatActive();
            QuestionnaireCheat.SetActive(false);
        }
    }
}
