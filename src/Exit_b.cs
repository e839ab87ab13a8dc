/*
 * Returns from a level to another scene when this sprite is clicked. Awake caches the level, music
 * and music-stop components by object name. Hovering swaps the sprite and changes its alpha. A
 * click silences the level's sounds, plays a click, zeroes the saved round and boss-level values,
 * switches off StopMusic and loads scene index 1.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Exit_b : MonoBehaviour {

	public Sprite S_exit;
	public Sprite S_exit_a;
	public GameObject Crawds;
	public GameObject fire;

	private StopMusic stopMusic;
	private MusicGame musicGame;
	private LevelCreate levelCreate;

	void Awake () {
		levelCreate = GameObject.Find ("Level").GetComponent<LevelCreate>();
		musicGame= GameObject.Find ("Music").GetComponent<MusicGame>();
		stopMusic= GameObject.Find ("Music").GetComponent<StopMusic>();
	}

	/// <summary>
	/// Resets StopMusic's counters and disables the component, so its per-frame updates stop before
	/// the next scene loads.
	/// </summary>
	void stopMusic_off () {
		stopMusic.NowLevel = false;
		stopMusic.Step = 0;
		stopMusic.MyTime = 100;
		stopMusic.TimeCount = 100;
		stopMusic.enabled = false;
	}

	void OnMouseEnter () {
		gameObject.GetComponent<SpriteRenderer> ().sprite = S_exit_a;
		gameObject.GetComponent<SpriteRenderer> ().color = new Color (gameObject.GetComponent<SpriteRenderer> ().color.r, gameObject.GetComponent<SpriteRenderer> ().color.g, gameObject.GetComponent<SpriteRenderer> ().color.b, 1f);
	}

	void OnMouseExit () {
		gameObject.GetComponent<SpriteRenderer> ().sprite = S_exit_a;
		// The faded 0.35 alpha is applied only while the game-over sequence has not started, so
		// during game over the button stays fully opaque after the cursor leaves.
		if (levelCreate.GameOver.GetComponent<GameOver> ().StartGameOver == false) {
			Debug.Log ("Exit");
			gameObject.GetComponent<SpriteRenderer> ().color = new Color (gameObject.GetComponent<SpriteRenderer> ().color.r, gameObject.GetComponent<SpriteRenderer> ().color.g, gameObject.GetComponent<SpriteRenderer> ().color.b, 0.35f);
		}
	}
		
	public void OnMouseOver () {
		if (Input.GetKeyDown (KeyCode.Mouse0)) {
			Crawds.GetComponent<AudioSource>().volume = 0;
			fire.GetComponent<AudioSource>().volume = 0;
			GameObject.Find ("Music").GetComponent<AudioSource> ().clip = null;
			musicGame.Pause_Audio.GetComponent<AudioSource> ().clip = musicGame.Click;
			musicGame.Pause_Audio.GetComponent<AudioSource> ().panStereo = -0.8f;
			musicGame.Pause_Audio.GetComponent<AudioSource> ().Play ();
			PlayerPrefs.SetInt ("_MyRound", 0);
			PlayerPrefs.SetInt ("_BossLevel", 0);
			// This runs before LoadLevel, so StopMusic is already reset and off when the scene
			// changes.
			stopMusic_off ();
			Application.LoadLevel (1);
		}
	}
}
