/*
 * Watches this object's x position each frame. When Chaika is set and x passes ChaikaEnd, it
 * mirrors the sprite and sets Return on MainObj's Animator, once. When x drops below End, it
 * starts the level's FlyAway animation, plays LevelCreate's Landing clip once on AirAudio, turns
 * the StartUfoChild sound control back on, and deactivates itself.
 */
using UnityEngine;

public class EndUFO : MonoBehaviour {
	public float End;
	public GameObject GameLevel;
	public GameObject MainObj;
	public bool Chaika;
	public float ChaikaEnd;
	//---------------------
	public GameObject AirAudio;
	//---------------------
	private LevelCreate levelCreate;
	//-------------------------
	void Awake(){
		levelCreate = GameObject.Find ("Level").GetComponent<LevelCreate> ();
	}

	//----------------------------
	// Use this for initialization
	void Start () {
		// Kept off while this object flies; Update turns it back on when x drops below End.
		GameLevel.GetComponent<StartLevel5> ().StartUfoChild.GetComponent<SoundAiroControll> ().enabled = false;
	}
	//---------------------------
	// Update is called once per frame
	void Update () {
		if (Chaika) {
			if (this.gameObject.transform.position.x > ChaikaEnd) {
				this.gameObject.transform.localScale = new Vector3 (-1, 1, 1);
				MainObj.GetComponent<Animator> ().SetBool ("Return",true);
				Chaika = false;
			}
		}

		if (this.gameObject.transform.position.x < End) {
			GameLevel.GetComponent<Animator> ().enabled = true;
			GameLevel.GetComponent<Animator> ().SetBool ("FlyAway",true);
			//--------------
			AirAudio.GetComponent<AudioSource>().clip = levelCreate.Landing;
			AirAudio.GetComponent<AudioSource>().panStereo = 0.8f;
			AirAudio.GetComponent<AudioSource>().loop = false;
			AirAudio.GetComponent<AudioSource>().Play();
			//-------------------
			GameLevel.GetComponent<StartLevel5> ().StartUfoChild.GetComponent<SoundAiroControll> ().enabled = true;
			// Deactivation stops Update, so the End branch runs once per activation.
			this.gameObject.SetActive (false);
		}
	}





}
