/*
 * Pauses this object's audio source while the Level object's pause flag is set, and resumes it
 * once the flag clears.
 */
using UnityEngine;

public class StopSoundPause : MonoBehaviour {

    private LevelCreate levelCreate;
	/// <summary>
	/// Set only when this script paused the audio itself, so sounds that were already stopped are
	/// not restarted on unpause.
	/// </summary>
	public bool Pause;
    void Awake () {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
    }

	void Start () {
	}

	void Update () {
	    if(Pause == false && levelCreate.Pause && GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().Pause();
            Pause = true;
        }
        else if(Pause && levelCreate.Pause == false)
        {
            Pause = false;
            GetComponent<AudioSource>().Play();
        }
	}
}
