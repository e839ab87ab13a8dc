/*
 * Pauses and resumes a level from a clickable button or the Escape key, using the pause flag and
 * level state held by the LevelCreate component on the Level object. Pausing goes through PauseOn,
 * which shows localized pause text, pauses the listed audio sources and the level music, and stops
 * the listed animators; PauseOff undoes each of these groups. The ship's animators are toggled
 * alongside, and the outer one is restored only when the level state allows it. Escape also opens
 * the Questionary object with a localized exit prompt and switches this button off.
 */
using UnityEngine;

public class Pause_b : MonoBehaviour {
	public GameObject LangExitEng;
	public GameObject LangExitEsp;
	public GameObject Questionary;
	public Sprite S_pause;
	public Sprite S_pause_a;
	public Sprite S_play;
	public Sprite S_play_a;
	public GameObject TextPauseEng;
	public GameObject TextPauseEng_S;
	public GameObject TextPauseEsp;
	public GameObject TextPauseEsp_S;
	
	public string[] textPause;
	
	public GameObject Ship;
	public GameObject AllSound;
	private LevelCreate levelCreate;
	private MusicGame musicGame;
	public GameObject[] AnimationObject; // Обьекты с анимацией -- обязательно проверять --на наличие-- на Null перед выключением.
	public int HowManyAnimation = 0; // Колличество обьектов с анимацией - обязательно проверять число в цыкле << for >> но не более 15.
	
	/// <summary>
	/// Turns the Animator on or off for the first totalAnim entries of AnimationObject, skipping
	/// null entries and objects without an Animator. A totalAnim larger than the array length
	/// throws an index exception.
	/// </summary>
	void AnimationController(int totalAnim, bool _switch){
		for (int i = 0; i < totalAnim; i++){
			if (AnimationObject[i] != null){
				if(AnimationObject[i].GetComponent<Animator>() != null){AnimationObject[i].GetComponent<Animator>().enabled = _switch;}
			}
		}
	}
	
	/// <summary>
	/// Toggles pause without the click sound or the _exit object used by a mouse click. On pause,
	/// the outer Ship animator stops only while the level has not ended. On resume, it restarts
	/// only when Takeoff is set and neither Bonus_go nor EndThisLevel is. The animator of the
	/// aircraft's own Ship is toggled in both directions.
	/// </summary>
	public void MyEscape(){
		if(!levelCreate.Pause){
			Ship.GetComponent<Aircraft>().Ship.GetComponent<Animator>().enabled = false;
			PauseOn();
			if(!levelCreate.EndThisLevel){
				Ship.GetComponent<Animator>().enabled = false;
			}
			gameObject.GetComponent<SpriteRenderer>().sprite = S_play_a;
			levelCreate.Pause = true;
		}else if(levelCreate.Pause){
			Ship.GetComponent<Aircraft>().Ship.GetComponent<Animator>().enabled = true;
			PauseOff();
			if(levelCreate.Takeoff && !levelCreate.Bonus_go && !levelCreate.EndThisLevel){
				Ship.GetComponent<Animator>().enabled = true;
			}
			gameObject.GetComponent<SpriteRenderer>().sprite = S_pause_a;
			levelCreate.Pause = false;
		}		
	}
	
	/// <summary>
	/// These are up to fifteen optional audio sources that pause with the game, and unassigned
	/// slots are skipped. Start fills slot 15 with the shared MegaBoom_Audio object, replacing any
	/// Inspector value.
	/// </summary>
	public GameObject Audioecho1;
	public GameObject Audioecho2;
	public GameObject Audioecho3;
	public GameObject Audioecho4;
	public GameObject Audioecho5;
	public GameObject Audioecho6;
	public GameObject Audioecho7;
	public GameObject Audioecho8;
	public GameObject Audioecho9;
	public GameObject Audioecho10;
	public GameObject Audioecho11;
	public GameObject Audioecho12;
	public GameObject Audioecho13;
	public GameObject Audioecho14;
	public GameObject Audioecho15;

	
	/// <summary>
	/// With false, each assigned source is paused. With true, Play is called on each assigned
	/// source, whether or not it was playing when the pause began.
	/// </summary>
	void OffListener(bool listen){
		if(listen == false){
			if (Audioecho1 != null){Audioecho1.GetComponent<AudioSource>().Pause();}
			if (Audioecho2 != null){Audioecho2.GetComponent<AudioSource>().Pause();}
			if (Audioecho2 != null){Audioecho2.GetComponent<AudioSource>().Pause();}
			if (Audioecho3 != null){Audioecho3.GetComponent<AudioSource>().Pause();}
			if (Audioecho4 != null){Audioecho4.GetComponent<AudioSource>().Pause();}
			if (Audioecho5 != null){Audioecho5.GetComponent<AudioSource>().Pause();}
			if (Audioecho6 != null){Audioecho6.GetComponent<AudioSource>().Pause();}
			if (Audioecho7 != null){Audioecho7.GetComponent<AudioSource>().Pause();}
			if (Audioecho8 != null){Audioecho8.GetComponent<AudioSource>().Pause();}
			if (Audioecho9 != null){Audioecho9.GetComponent<AudioSource>().Pause();}
			if (Audioecho10 != null){Audioecho10.GetComponent<AudioSource>().Pause();}
			if (Audioecho11 != null){Audioecho11.GetComponent<AudioSource>().Pause();}
			if (Audioecho12 != null){Audioecho12.GetComponent<AudioSource>().Pause();}
			if (Audioecho13 != null){Audioecho13.GetComponent<AudioSource>().Pause();}
			if (Audioecho14 != null){Audioecho14.GetComponent<AudioSource>().Pause();}
			if (Audioecho15 != null){Audioecho15.GetComponent<AudioSource>().Pause();}
		}
		if(listen){
			if (Audioecho1 != null){Audioecho1.GetComponent<AudioSource>().Play();}
			if (Audioecho2 != null){Audioecho2.GetComponent<AudioSource>().Play();}
			if (Audioecho2 != null && !Audioecho2.GetComponent<AudioSource>().isPlaying){Audioecho2.GetComponent<AudioSource>().Play();}
			if (Audioecho3 != null){Audioecho3.GetComponent<AudioSource>().Play();}
			if (Audioecho4 != null){Audioecho4.GetComponent<AudioSource>().Play();}
			if (Audioecho5 != null){Audioecho5.GetComponent<AudioSource>().Play();}
			if (Audioecho6 != null){Audioecho6.GetComponent<AudioSource>().Play();}
			if (Audioecho7 != null){Audioecho7.GetComponent<AudioSource>().Play();}
			if (Audioecho8 != null){Audioecho8.GetComponent<AudioSource>().Play();}
			if (Audioecho9 != null){Audioecho9.GetComponent<AudioSource>().Play();}
			if (Audioecho10 != null){Audioecho10.GetComponent<AudioSource>().Play();}
			if (Audioecho11 != null){Audioecho11.GetComponent<AudioSource>().Play();}
			if (Audioecho12 != null){Audioecho12.GetComponent<AudioSource>().Play();}
			if (Audioecho13 != null){Audioecho13.GetComponent<AudioSource>().Play();}
			if (Audioecho14 != null){Audioecho14.GetComponent<AudioSource>().Play();}
			if (Audioecho15 != null){Audioecho15.GetComponent<AudioSource>().Play();}
		}
	}
	
	/// <summary>
	/// _MyLang values 0, 1 and 3 write the text into the Eng pair and clear the Esp pair, while 2
	/// and 4 do the reverse. Both paths read textPause[_MyLang], so textPause needs at least five
	/// entries. Any other value leaves all four texts unchanged.
	/// </summary>
	void PauseOn(){
		if (PlayerPrefs.GetInt("_MyLang") == 0 || 
		    PlayerPrefs.GetInt("_MyLang") == 1 || 
		    PlayerPrefs.GetInt("_MyLang") == 3 ){TextPauseEng.GetComponent<TextMesh>().text = textPause[PlayerPrefs.GetInt("_MyLang")];
			TextPauseEng_S.GetComponent<TextMesh>().text = textPause[PlayerPrefs.GetInt("_MyLang")];
			TextPauseEsp.GetComponent<TextMesh>().text = string.Empty;
			TextPauseEsp_S.GetComponent<TextMesh>().text = string.Empty;}
		
		if (PlayerPrefs.GetInt("_MyLang") == 2 || 
		    PlayerPrefs.GetInt("_MyLang") == 4 ){TextPauseEsp.GetComponent<TextMesh>().text = textPause[PlayerPrefs.GetInt("_MyLang")];
			TextPauseEsp_S.GetComponent<TextMesh>().text = textPause[PlayerPrefs.GetInt("_MyLang")];
			TextPauseEng.GetComponent<TextMesh>().text = string.Empty;
			TextPauseEng_S.GetComponent<TextMesh>().text = string.Empty;}
		
		// Once the level has ended, the aircraft's Plane_Landing component is switched off for the
		// pause, and PauseOff switches it back on.
		if(levelCreate.EndThisLevel){
			Ship.GetComponent<Aircraft>().Ship.GetComponent<Plane_Landing>().enabled = false;
		}
		
		OffListener(false);
		AnimationController(HowManyAnimation, false); //Выключение всех обьектов с анимацией
		
		levelCreate.MusicObject.GetComponent<AudioSource>().Pause();
	}
	/// <summary>
	/// Clears all four pause texts whatever the language, then restores landing, audio sources,
	/// animators and music, the same groups PauseOn stopped.
	/// </summary>
	void PauseOff(){
		TextPauseEng.GetComponent<TextMesh>().text = string.Empty;
		TextPauseEng_S.GetComponent<TextMesh>().text = string.Empty;
		TextPauseEsp.GetComponent<TextMesh>().text = string.Empty;
		TextPauseEsp_S.GetComponent<TextMesh>().text = string.Empty;

		if(levelCreate.EndThisLevel){
			Ship.GetComponent<Aircraft>().Ship.GetComponent<Plane_Landing>().enabled = true;
		}
		OffListener(true);
		AnimationController(HowManyAnimation, true);
		
		levelCreate.MusicObject.GetComponent<AudioSource>().Play();
	}
	
	
	// Use this for initialization
	void Start () {
		// Start runs after Awake, so musicGame is already assigned here.
		Audioecho15 = musicGame.MegaBoom_Audio;
	}
	
	/// <summary>
	/// Finds the Level and Music objects by name. Every other method uses levelCreate, so both
	/// objects must exist when the scene starts.
	/// </summary>
	void Awake (){
		levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
		musicGame = GameObject.Find("Music").GetComponent<MusicGame>();
	}
	
	/// <summary>
	/// PauseButton stays true while the cursor is over the button. The hover sprite matches the
	/// state: play while paused, pause while running.
	/// </summary>
	void OnMouseEnter(){
		levelCreate.PauseButton = true;
		if(levelCreate.Pause){
			gameObject.GetComponent<SpriteRenderer>().sprite = S_play;
		}else {
			gameObject.GetComponent<SpriteRenderer>().sprite = S_pause;
		}
	}
	
	/// <summary>
	/// Switches back to the non-hover variants for the current state.
	/// </summary>
	void OnMouseExit(){
		levelCreate.PauseButton = false;
		if(levelCreate.Pause){
			gameObject.GetComponent<SpriteRenderer>().sprite = S_play_a;
		}else {
			gameObject.GetComponent<SpriteRenderer>().sprite = S_pause_a;
		}
	}
	
	/// <summary>
	/// Indexed by _MyLang in the same way as textPause, with one entry for each value from 0 to 4.
	/// </summary>
	public string[] Exit = {"Выход. Вы уверены?", "Exit. Are you sure?", "Ausgang. Sind Sie sicher?", "退出游戏. 你吃准吗？", "Salida. ¿Estás seguro?"};
	public GameObject _exit;
	
	/// <summary>
	/// A left click toggles pause in the same way as MyEscape. It also plays the click sound panned
	/// right and shows or hides the _exit object.
	/// </summary>
	void OnMouseOver(){
		
		if(Input.GetKeyDown(KeyCode.Mouse0) && !levelCreate.Pause){
			
			Ship.GetComponent<Aircraft>().Ship.GetComponent<Animator>().enabled = false;
			PauseOn();
			levelCreate.MusicObject.GetComponent<MusicGame>().Pause_Audio.GetComponent<AudioSource>().clip = levelCreate.MusicObject.GetComponent<MusicGame>().Click;
			levelCreate.MusicObject.GetComponent<MusicGame>().Pause_Audio.GetComponent<AudioSource>().panStereo = 0.8f;
			levelCreate.MusicObject.GetComponent<MusicGame>().Pause_Audio.GetComponent<AudioSource>().Play();
			if(!levelCreate.EndThisLevel){
				Ship.GetComponent<Animator>().enabled = false;
			}
			gameObject.GetComponent<SpriteRenderer>().sprite = S_play_a;
			levelCreate.Pause = true;
			_exit.SetActive(true);
			
		}else if(Input.GetKeyDown(KeyCode.Mouse0) && levelCreate.Pause){
			Ship.GetComponent<Aircraft>().Ship.GetComponent<Animator>().enabled = true;
			PauseOff();
			levelCreate.MusicObject.GetComponent<MusicGame>().Pause_Audio.GetComponent<AudioSource>().clip = levelCreate.MusicObject.GetComponent<MusicGame>().Click;
			levelCreate.MusicObject.GetComponent<MusicGame>().Pause_Audio.GetComponent<AudioSource>().panStereo = 0.8f;
			levelCreate.MusicObject.GetComponent<MusicGame>().Pause_Audio.GetComponent<AudioSource>().Play();
			if(levelCreate.Takeoff && !levelCreate.Bonus_go && !levelCreate.EndThisLevel){
				Ship.GetComponent<Animator>().enabled = true;
			}
			gameObject.GetComponent<SpriteRenderer>().sprite = S_pause_a;
			levelCreate.Pause = false;
			_exit.SetActive(false);
			// During a boss fight, the outer Ship animator comes back on whenever the Aircraft
			// component is enabled, even when the Takeoff check above left it off.
			if(levelCreate.Boss && Ship.GetComponent<Aircraft>().enabled){
               Ship.GetComponent<Animator>().enabled = true;
          }
		}
	}
	// Update is called once per frame
	void Update () {
		//PC
		if(Input.GetKeyDown(KeyCode.Escape) && !levelCreate.Pause){
			// Escape acts only while the game is running, and it pauses through the same path as a
			// click.
			MyEscape();
			Questionary.SetActive(true);
			// Disabling this component and its collider stops both Update and mouse events here
			// until they are enabled again. The pause text is cleared, so only the Exit[_MyLang]
			// prompt shows, using the same language grouping as PauseOn.
			gameObject.GetComponent<Pause_b>().enabled = false;
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			TextPauseEng.GetComponent<TextMesh>().text = string.Empty;
			TextPauseEng_S.GetComponent<TextMesh>().text = string.Empty;
			TextPauseEsp.GetComponent<TextMesh>().text = string.Empty;
			TextPauseEsp_S.GetComponent<TextMesh>().text = string.Empty;
			if (PlayerPrefs.GetInt("_MyLang") == 0 || PlayerPrefs.GetInt("_MyLang") == 1 || PlayerPrefs.GetInt("_MyLang") == 3 ){
				LangExitEsp.SetActive(false);
				LangExitEng.SetActive(true);
				LangExitEng.GetComponent<TextMesh>().text=Exit[PlayerPrefs.GetInt("_MyLang")];
			}else if (PlayerPrefs.GetInt("_MyLang") == 2 || PlayerPrefs.GetInt("_MyLang") == 4){
				LangExitEng.SetActive(false);
				LangExitEsp.SetActive(true);
				LangExitEsp.GetComponent<TextMesh>().text=Exit[PlayerPrefs.GetInt("_MyLang")];
			}
		}
	}
}
