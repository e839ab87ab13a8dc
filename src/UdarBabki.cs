/*
 * While Go is set, each time the attached AudioSource goes idle it plays Udar1 or Udar2 in turn.
 * step records which clip comes next, with 0 meaning Udar1.
 */
using UnityEngine;

public class UdarBabki : MonoBehaviour {

    public bool Go;
    public AudioClip Udar1;
    public AudioClip Udar2;
    public GameObject Fluger;
    public int step;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
        // Waiting for isPlaying to go false lets each clip finish before the next one starts, so
        // the two sounds never overlap.
        if (!this.gameObject.GetComponent<AudioSource>().isPlaying)
        {
            if (Go)
            {
                if (step == 0)
                {
                    this.gameObject.GetComponent<AudioSource>().clip = Udar1;
                    step = 1;
                }
                else
                {
                    this.gameObject.GetComponent<AudioSource>().clip = Udar2;
                    step = 0;
                }
                this.gameObject.GetComponent<AudioSource>().Play();
            }
        }


	}
}
