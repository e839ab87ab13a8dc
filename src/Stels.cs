/*
 * While Off is set and the level is not paused, fades _sprite out in steps. MyTime counts down by
 * frame time, and each time it drops below TimeCount, TimeCount moves down 0.2 and the alpha See
 * falls by Speed. With Speed 0.05 and See 1, that takes about 20 steps, roughly 4 s. Below zero,
 * it stops the level's background StopAnimatorPause scripts and deactivates itself.
 */
using UnityEngine;

public class Stels : MonoBehaviour {
	public float Speed=0.05f;
	public SpriteRenderer _sprite;

	public float MyTime=100f;
	public float TimeCount=100f;
	public float See=1f;

	public bool Off;
	public bool On;
	//-------------
	public bool SoundStels;
	//-------------
	private LevelCreate levelCreate;

	//------------------------------
	void Awake(){
		levelCreate = GameObject.Find ("Level").GetComponent<LevelCreate> ();
	}
	//------------------------------
	// Use this for initialization
	void Start () {
		
	}
	//------------------------------
	// Update is called once per frame
	void Update () {

		if (!levelCreate.Pause) {
			// SoundStels makes this run once, on the first unpaused frame.
			if (!SoundStels) {
				SoundStels = true;
				this.gameObject.GetComponent<SoundAiroControll> ().enabled = true;
			}
			//-----------
			if (Off) {
				Color _color = _sprite.color;
				MyTime -= Time.deltaTime;


				if(MyTime<TimeCount){
					TimeCount -= 0.2f;
						See -= Speed;
						_color.a = See;
						_sprite.color = _color;
						// When alpha goes below zero, the object deactivates and resets MyTime,
						// TimeCount, See and Off.
						if (See < 0) {
						if (levelCreate.MainHouses) {
							levelCreate.MainHouses.GetComponent<StopAnimatorPause> ().enabled = false;
							levelCreate.BackGround.GetComponent<StopAnimatorPause> ().enabled = false;
						}
							this.gameObject.SetActive (false);
							MyTime = 100f;
							TimeCount = 100f;
							_color.a = 0;
							_sprite.color = _color;
							See = 0;
							Off = false;
						}
					}
				}

		}
		///------------------------------------
	}
}
