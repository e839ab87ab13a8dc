/*
 * Copies the Level object's pause flag to this object's particle system every frame. It pauses a
 * playing system while the flag is set and resumes a paused system once the flag clears.
 */
using UnityEngine;


public class StopParticlePause : MonoBehaviour {

    private LevelCreate levelCreate;

    void Awake () {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
    }
	void Start () {
	}

	void Update () {
	    if(GetComponent<ParticleSystem>().isPlaying && levelCreate.Pause)
        {
            GetComponent<ParticleSystem>().Pause();
        }
        else if(GetComponent<ParticleSystem>().isPaused && levelCreate.Pause == false)
        {
            GetComponent<ParticleSystem>().Play();
        }
	}
}
