/*
 * Drives one round-selection button. Start reads saved progress from the Game_DB object to decide
 * whether the round is open, and sets its sprite and star display. A left click then either stores
 * the round's settings in PlayerPrefs and loads scene 3, or plays an error sound. Awake must run
 * first so that the Music and Game_DB lookups used later already exist.
 */
using UnityEngine;

public class NewRound_b : MonoBehaviour {
	public GameObject SniperStar;
	public int MyRound = 0;
	public Sprite ActiveSprite;
	public Sprite DeActiveSprite;
	public int MinHouse = 0;
	public int MaxHouse = 0;
	public int MaxWall = 0;
	public Sprite[] starsOpen;
	public GameObject Stars;
	public bool DeputyBoss = false;
	public GameObject MyBoss;
	private MusicGame musicGame;
	public bool OpenRaund = false;
	public bool MyPen = false;
	private Game_DB game_DB;


	void Awake (){
		musicGame = GameObject.Find("Music").GetComponent<MusicGame>();
		game_DB = GameObject.Find("Game_DB").GetComponent<Game_DB>();
	}
	/// <summary>
	/// This runs every frame the cursor is over the collider, so the GetKeyDown check limits the
	/// action to the frame of a left click. The sound is panned toward the side of the screen the
	/// button sits on.
	/// </summary>
	public void OnMouseOver(){
		if (Input.GetKeyDown(KeyCode.Mouse0)) {
			if(OpenRaund){
				musicGame.Pause_Audio.GetComponent<AudioSource>().clip = musicGame.Click;
				musicGame.Pause_Audio.GetComponent<AudioSource>().Play();
				if(gameObject.transform.position.x < 0f){
					musicGame.Pause_Audio.GetComponent<AudioSource>().panStereo = -0.8f;
				}else{
					musicGame.Pause_Audio.GetComponent<AudioSource>().panStereo = 0.8f;
				}
				
				// These keys carry the chosen round's limits and number into the loaded scene, and
				// _fastLevel is reset to 0 on every launch from here.
				PlayerPrefs.SetInt("_MinHouse",MinHouse);
				PlayerPrefs.SetInt("_MaxHouse",MaxHouse);
				PlayerPrefs.SetInt("_MaxWall",MaxWall);
				PlayerPrefs.SetInt("_MyRound",MyRound);
				PlayerPrefs.SetInt("_fastLevel",0);

				AsyncOperation async = Application.LoadLevelAsync(3);
				if (async.isDone){
					async.allowSceneActivation = false;
					async.allowSceneActivation = true;
				}
			}else{
				// A locked round 25 plays no error sound, but its pan is still set below.
				if (MyRound != 25) {musicGame.Pause_Audio.GetComponent<AudioSource>().clip = musicGame.ErrorSound;
				musicGame.Pause_Audio.GetComponent<AudioSource>().Play();}
				if(gameObject.transform.position.x < 0f){
					musicGame.Pause_Audio.GetComponent<AudioSource>().panStereo = -0.8f;
				}else{
					musicGame.Pause_Audio.GetComponent<AudioSource>().panStereo = 0.8f;
				}
			}
		}
	}
	
	void Start(){
		if(PlayerPrefs.GetInt("NotMiss"+MyRound) == 1 && MyRound != 25){
			SniperStar.GetComponent<SpriteRenderer>().enabled = true;
		}
		// A round is open when its number is at or below NowOpenRound; for example, round 3 with
		// NowOpenRound 5 is open. The round's dataLevels value indexes starsOpen, so it must be
		// within that array's length.
		if(MyRound <= game_DB.NowOpenRound){
			gameObject.GetComponent<SpriteRenderer>().sprite = ActiveSprite;
			gameObject.GetComponent<BoxCollider2D>().enabled = true;
			OpenRaund = true;
			if(Stars != null){Stars.GetComponent<SpriteRenderer>().sprite = starsOpen[game_DB.dataLevels[MyRound]];}
		}else{
			// The collider is also enabled for locked rounds, so clicks on them still reach
			// OnMouseOver and give the error sound.
			gameObject.GetComponent<BoxCollider2D>().enabled = true;
			OpenRaund = false;
		}
		// MyPen opens the round regardless of progress. It runs after the sprite choice, so a
		// locked round keeps the sprite it already had.
		if(MyPen){OpenRaund = true;}
	}

}
