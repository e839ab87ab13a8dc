using UnityEngine;

public class CryCrane : MonoBehaviour {

    public GameObject CryBird;
    public float CryPoint;
    public AudioClip BirdSound;
    void Start () {
	
	}

    void Update()
    {
        // Plays when x is within 0.5 units of CryPoint and the cry is not already playing, so the
        // clip plays once per pass through that window.
        if (this.transform.position.x > CryPoint - 0.5f)
        {
            if (this.transform.position.x < CryPoint + 0.5f && !CryBird.GetComponent<AudioSource>().isPlaying)
            {
                CryBird.GetComponent<AudioSource>().enabled = true;
                CryBird.GetComponent<AudioSource>().clip = BirdSound;
                CryBird.GetComponent<AudioSource>().Play();
            }
        }
    }
}
