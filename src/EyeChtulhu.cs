using UnityEngine;

/// <summary>
/// Plays one random cry when Go is set, then disables itself so it fires only once.
/// </summary>
public class EyeChtulhu : MonoBehaviour
{
	public bool Go;
	public GameObject Audioobject;
	public AudioClip[] SoundCry;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Go)
		{
			gameObject.GetComponent<Animator>().SetBool("Open",false);
			// Random.Range with ints excludes the upper bound, so SoundCry needs at least four
			// clips.
			Audioobject.GetComponent<AudioSource>().clip = SoundCry[Random.Range(0,4)];
			Audioobject.GetComponent<AudioSource>().Play();
			Go = false;
			gameObject.GetComponent<EyeChtulhu>().enabled = false;
		}
	}
}
