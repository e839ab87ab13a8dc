/*
 * Handles the yes answer of the cheat questionnaire. On a left click it plays the click panned to
 * its side and copies the questionnaire's three cheat flags into PlayerPrefs. It then clears
 * QCheat on two Jump_b buttons, re-enables the questionnaire's colliders and calls NextLevel on
 * the questionnaire's Button. Finally, it hides the questionnaire.
 */
using UnityEngine;

public class Yes_QuestionnaireCheat : MonoBehaviour {

    MusicGame musicGame;

    public GameObject QuestionnaireCheat;
    public GameObject[] Buttons;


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

            // Each flag is written as 1 or 0 on every answer, overwriting earlier values; _Cheats
            // is set to 1 when any flag is true and is not cleared here.
            if (QuestionnaireCheat.GetComponent<QuestionnaireCheat>().Descentless) {
                PlayerPrefs.SetInt("_Descentless", 1);
                PlayerPrefs.SetInt("_Cheats", 1);
            } else {
                PlayerPrefs.SetInt("_Descentless", 0);
            }

            if (QuestionnaireCheat.GetComponent<QuestionnaireCheat>().Megastrike) {
                PlayerPrefs.SetInt("_Megastrike", 1);
                PlayerPrefs.SetInt("_Cheats", 1);
            } else {
                PlayerPrefs.SetInt("_Megastrike", 0);
            }

            if (QuestionnaireCheat.GetComponent<QuestionnaireCheat>().Landing) {
                PlayerPrefs.SetInt("_Landing", 1);
                PlayerPrefs.SetInt("_Cheats", 1);
            } else {
                PlayerPrefs.SetInt("_Landing", 0);
            }

            // Buttons needs at least two entries, each with a Jump_b component.
            Buttons[0].GetComponent<Jump_b>().QCheat = false;
            Buttons[1].GetComponent<Jump_b>().QCheat = false;
            QuestionnaireCheat.GetComponent<QuestionnaireCheat>().QuestionnaireCheatActive();
            QuestionnaireCheat.GetComponent<QuestionnaireCheat>().Button.GetComponent<Jump_b>().NextLevel();
            QuestionnaireCheat.SetActive(false);
        }
    }
}
