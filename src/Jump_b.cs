/*
 * Switches between menu panels on PC. Pressing Escape on an object with Esc set, clicking it, or
 * calling NextLevel runs one shared transition: apply the sound on/off choice, play a click panned
 * toward the object's side of the screen, reset the achievement gallery when Achiev is set,
 * activate Where, then set Waves, From and the main buttons' colliders by the Medal and Main
 * flags. With QCheat set, Escape and click instead open a cheat confirmation panel, but only while
 * the saved _Cheats value is 0. Awake caches the language and music components, and Start takes
 * Pause_Audio from MusicGame.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Jump_b : MonoBehaviour {

	public bool Demo;
	public GameObject From;
	public GameObject Where;
	public bool Main;
	public bool Esc;
	public GameObject Cofe;
	public GameObject Pause_Audio;
	public GameObject DemoVersion;
	/// <summary>
	/// When set, a click shows DemoVersion. OffDemoVersion hides it, and if both are set the object
	/// ends hidden because the hide runs second.
	/// </summary>
	public bool OnDemoVersion;
	public bool OffDemoVersion;

	//PC//////////////////////////
	public bool QCheat;
	/// <summary>
	/// Panel opened in place of the normal transition when QCheat is set. QuestionnaireCheatTable
	/// hands it this object through its Button field before showing it.
	/// </summary>
	public GameObject QuestionnaireCheat;
	/// <summary>
	/// Only the first totalColliderActives entries are disabled when the cheat panel opens, so that
	/// count must not exceed the array length.
	/// </summary>
	public GameObject[] ColliderActives;
	public int totalColliderActives;
	public GameObject TextQEng;
	public GameObject TextQEsp;
	private Languages_Game languages_Game;
	private MusicGame musicGame;
	/// <summary>
	/// Both arrays are indexed by the saved _MyLang value, so it must lie between 0 and 4. On
	/// click, only assigned slots are hidden.
	/// </summary>
	public GameObject[] CheetError=new GameObject[5];
	public GameObject[] HardCor=new GameObject[5];

	//Main///////////////////////
	public GameObject Waves;
	/// <summary>
	/// Main menu buttons whose BoxCollider2D the transition enables or disables. MainExit's Escape
	/// shortcut also checks Play's collider.
	/// </summary>
	public GameObject Play;
	public GameObject Settings;
	public GameObject Info;
	public GameObject Exit;

	//Galeria/////////////////////
	public bool Medal;
	/// <summary>
	/// When set, the transition resets the gallery: it shows the Reset Progress label in the
	/// current language, blanks the head and body texts, and turns off the lights on Cards 0 to 10.
	/// Cards therefore needs at least eleven entries carrying Cards_achiev.
	/// </summary>
	public bool Achiev;
	public GameObject[] Cards;
	public GameObject Head;
	public GameObject Head_S;
	public GameObject Body;
	public GameObject Body_S;
	public GameObject Head_reserved;
	public GameObject Head_S_reserved;
	public GameObject Body_reserved;
	public GameObject Body_S_reserved;
	public GameObject ResetProgres;
	public GameObject ResetProgres_S;
	public GameObject ResetProgres_b;
	public GameObject ResetProgres_S_b;

	//Sonidos/////////////////////
	public GameObject BigSu;
	public GameObject AudioObj;
	public GameObject AudioSea;
	/// <summary>
	/// NotSound zeroes four sound sources' volumes. YesSound restores them to the saved
	/// _SoundVolume and reactivates AudioSea. With both set, YesSound wins because it runs second;
	/// with neither set, volumes are left as they are.
	/// </summary>
	public bool NotSound;
	public bool YesSound;


	void Awake () {
		languages_Game = GameObject.Find ("Languages_Game").GetComponent<Languages_Game>();
		musicGame = GameObject.Find ("Music").GetComponent<MusicGame>();
	}

	void Update () {

		#region Escape
		// Only objects with Esc set react to Escape. With QCheat set and _Cheats not 0, Escape
		// does nothing. Unlike a click, this path skips PC_button and the error and demo panels.
		if (Input.GetKeyDown (KeyCode.Escape) && Esc) {
			if (QCheat == false) {
				if (NotSound) {
					BigSu.GetComponent<AudioSource>().volume = 0;
					AudioObj.GetComponent<AudioSource>().volume = 0;
					musicGame.MainShip_Audio.GetComponent<AudioSource>().volume = 0;
					AudioSea.GetComponent<AudioSource>().volume = 0;
				}
				if (YesSound) {
					BigSu.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("_SoundVolume");
					AudioObj.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("_SoundVolume");
					musicGame.MainShip_Audio.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("_SoundVolume");
					AudioSea.SetActive(true);
					AudioSea.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("_SoundVolume");
				}
				Pause_Audio.GetComponent<AudioSource> ().clip = musicGame.Click;
				// Pan follows the screen side: an object left of x = 0 sounds at -0.8 (left),
				// otherwise at 0.8.
				if (gameObject.transform.position.x < 0) {
					Pause_Audio.GetComponent<AudioSource> ().panStereo = -0.8f;
				} else {
					Pause_Audio.GetComponent<AudioSource> ().panStereo = 0.8f;
				}
				Pause_Audio.GetComponent<AudioSource> ().Play ();
				if (Achiev) {
					// Languages 0, 1 and 3 use the ResetProgres text objects, and 2 and 4 use the
					// _b variants. Any other _MyLang changes neither label, though the head and
					// body texts below are still cleared.
					if (PlayerPrefs.GetInt ("_MyLang") == 0 || PlayerPrefs.GetInt ("_MyLang") == 1 || PlayerPrefs.GetInt ("_MyLang") == 3) {
						ResetProgres_b.SetActive (false);
						ResetProgres.SetActive (true);
						ResetProgres.GetComponent<TextMesh> ().text = languages_Game.ResetProgress [PlayerPrefs.GetInt ("_MyLang")];
						ResetProgres_S.GetComponent<TextMesh> ().text = languages_Game.ResetProgress [PlayerPrefs.GetInt ("_MyLang")];
					} else if (PlayerPrefs.GetInt ("_MyLang") == 2 || PlayerPrefs.GetInt ("_MyLang") == 4) {
						ResetProgres.SetActive (false);
						ResetProgres_b.SetActive (true);
						ResetProgres_b.GetComponent<TextMesh> ().text = languages_Game.ResetProgress [PlayerPrefs.GetInt ("_MyLang")];
						ResetProgres_S_b.GetComponent<TextMesh> ().text = languages_Game.ResetProgress [PlayerPrefs.GetInt ("_MyLang")];
					}
					// Each text is cleared together with its _S copy and its reserved
					// counterparts, so no stale card description stays on screen.
					Head.GetComponent<TextMesh> ().text = string.Empty;
					Head_S.GetComponent<TextMesh> ().text = string.Empty;
					Body.GetComponent<TextMesh> ().text = string.Empty;
					Body_S.GetComponent<TextMesh> ().text = string.Empty;
					Head_reserved.GetComponent<TextMesh> ().text = string.Empty;
					Head_S_reserved.GetComponent<TextMesh> ().text = string.Empty;
					Body_reserved.GetComponent<TextMesh> ().text = string.Empty;
					Body_S_reserved.GetComponent<TextMesh> ().text = string.Empty;
					Cards [0].GetComponent<Cards_achiev>().MyLight.SetActive(false);
					Cards [1].GetComponent<Cards_achiev>().MyLight.SetActive(false);
					Cards [2].GetComponent<Cards_achiev>().MyLight.SetActive(false);
					Cards [3].GetComponent<Cards_achiev>().MyLight.SetActive(false);
					Cards [4].GetComponent<Cards_achiev>().MyLight.SetActive(false);
					Cards [5].GetComponent<Cards_achiev>().MyLight.SetActive(false);
					Cards [6].GetComponent<Cards_achiev>().MyLight.SetActive(false);
					Cards [7].GetComponent<Cards_achiev>().MyLight.SetActive(false);
					Cards [8].GetComponent<Cards_achiev>().MyLight.SetActive(false);
					Cards [9].GetComponent<Cards_achiev>().MyLight.SetActive(false);
					Cards [10].GetComponent<Cards_achiev>().MyLight.SetActive(false);
				}
				Where.SetActive(true);
				if (Cofe) {
					// Advances the particle system 5 seconds before Play, so it appears already
					// running instead of starting empty.
					Cofe.GetComponent<ParticleSystem> ().Simulate (5.0f);
					Cofe.GetComponent<ParticleSystem> ().Play ();
				}

				// Medal false and Main false shows Waves, hides From and enables the four main
				// buttons. Main true hides Waves and disables the buttons but leaves From active.
				// Medal true hides From and disables the buttons but leaves Waves untouched.
				if (Medal == false) {
					if (Main == false) {
						Waves.SetActive(true);
						From.SetActive (false);
						Play.GetComponent<BoxCollider2D>().enabled=true;
						Settings.GetComponent<BoxCollider2D>().enabled=true;
						Info.GetComponent<BoxCollider2D>().enabled=true;
						Exit.GetComponent<BoxCollider2D>().enabled=true;
					} else { 
						Waves.SetActive(false);
						Play.GetComponent<BoxCollider2D>().enabled=false;
						Settings.GetComponent<BoxCollider2D>().enabled=false;
						Info.GetComponent<BoxCollider2D>().enabled=false;
						Exit.GetComponent<BoxCollider2D>().enabled=false;
					}
				} else {
					From.SetActive(false);
					Play.GetComponent<BoxCollider2D>().enabled=false;
					Settings.GetComponent<BoxCollider2D>().enabled=false;
					Info.GetComponent<BoxCollider2D>().enabled=false;
					Exit.GetComponent<BoxCollider2D>().enabled=false;
				}
			} else if (QCheat == true && PlayerPrefs.GetInt ("_Cheats") == 0) {
				// Reached only with QCheat set and a saved _Cheats of 0.
				QuestionnaireCheatTable ();
			}
		}
		#endregion
	}

	//PC-Controls//////////////////////
	public void NextLevel () {

		// Same transition as the Escape and click paths, but public and with no Esc or QCheat
		// check, so it always performs the full menu switch.
		if (NotSound) {
			BigSu.GetComponent<AudioSource>().volume = 0;
			AudioObj.GetComponent<AudioSource>().volume = 0;
			musicGame.MainShip_Audio.GetComponent<AudioSource>().volume = 0;
			AudioSea.GetComponent<AudioSource>().volume = 0;
		}
		if (YesSound) {
			BigSu.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("_SoundVolume");
			AudioObj.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("_SoundVolume");
			musicGame.MainShip_Audio.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("_SoundVolume");
			AudioSea.SetActive(true);
			AudioSea.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("_SoundVolume");
		}
		Pause_Audio.GetComponent<AudioSource> ().clip = musicGame.Click;
		if (gameObject.transform.position.x < 0) {
			Pause_Audio.GetComponent<AudioSource> ().panStereo = -0.8f;
		} else {
			Pause_Audio.GetComponent<AudioSource> ().panStereo = 0.8f;
		}
		Pause_Audio.GetComponent<AudioSource> ().Play ();
		// Same gallery reset as the Escape path, with the same language split and the same need
		// for eleven Cards.
		if (Achiev) {
			if (PlayerPrefs.GetInt ("_MyLang") == 0 || PlayerPrefs.GetInt ("_MyLang") == 1 || PlayerPrefs.GetInt ("_MyLang") == 3) {
				ResetProgres_b.SetActive (false);
				ResetProgres.SetActive (true);
				ResetProgres.GetComponent<TextMesh> ().text = languages_Game.ResetProgress [PlayerPrefs.GetInt ("_MyLang")];
				ResetProgres_S.GetComponent<TextMesh> ().text = languages_Game.ResetProgress [PlayerPrefs.GetInt ("_MyLang")];
			} else if (PlayerPrefs.GetInt ("_MyLang") == 2 || PlayerPrefs.GetInt ("_MyLang") == 4) {
				ResetProgres.SetActive (false);
				ResetProgres_b.SetActive (true);
				ResetProgres_b.GetComponent<TextMesh> ().text = languages_Game.ResetProgress [PlayerPrefs.GetInt ("_MyLang")];
				ResetProgres_S_b.GetComponent<TextMesh> ().text = languages_Game.ResetProgress [PlayerPrefs.GetInt ("_MyLang")];
			}
			Head.GetComponent<TextMesh> ().text = string.Empty;
			Head_S.GetComponent<TextMesh> ().text = string.Empty;
			Body.GetComponent<TextMesh> ().text = string.Empty;
			Body_S.GetComponent<TextMesh> ().text = string.Empty;
			Head_reserved.GetComponent<TextMesh> ().text = string.Empty;
			Head_S_reserved.GetComponent<TextMesh> ().text = string.Empty;
			Body_reserved.GetComponent<TextMesh> ().text = string.Empty;
			Body_S_reserved.GetComponent<TextMesh> ().text = string.Empty;
			Cards [0].GetComponent<Cards_achiev>().MyLight.SetActive(false);
			Cards [1].GetComponent<Cards_achiev>().MyLight.SetActive(false);
			Cards [2].GetComponent<Cards_achiev>().MyLight.SetActive(false);
			Cards [3].GetComponent<Cards_achiev>().MyLight.SetActive(false);
			Cards [4].GetComponent<Cards_achiev>().MyLight.SetActive(false);
			Cards [5].GetComponent<Cards_achiev>().MyLight.SetActive(false);
			Cards [6].GetComponent<Cards_achiev>().MyLight.SetActive(false);
			Cards [7].GetComponent<Cards_achiev>().MyLight.SetActive(false);
			Cards [8].GetComponent<Cards_achiev>().MyLight.SetActive(false);
			Cards [9].GetComponent<Cards_achiev>().MyLight.SetActive(false);
			Cards [10].GetComponent<Cards_achiev>().MyLight.SetActive(false);
		}
		Where.SetActive(true);
		if (Cofe) {
			Cofe.GetComponent<ParticleSystem> ().Simulate (5.0f);
			Cofe.GetComponent<ParticleSystem> ().Play ();
		}

		// Same Medal and Main branching as the Escape path. Main true leaves From active.
		if (Medal == false) {
			if (Main == false) {
				Waves.SetActive(true);
				From.SetActive (false);
				Play.GetComponent<BoxCollider2D>().enabled=true;
				Settings.GetComponent<BoxCollider2D>().enabled=true;
				Info.GetComponent<BoxCollider2D>().enabled=true;
				Exit.GetComponent<BoxCollider2D>().enabled=true;
			} else { 
				Waves.SetActive(false);
				Play.GetComponent<BoxCollider2D>().enabled=false;
				Settings.GetComponent<BoxCollider2D>().enabled=false;
				Info.GetComponent<BoxCollider2D>().enabled=false;
				Exit.GetComponent<BoxCollider2D>().enabled=false;
			}
		} else {
			From.SetActive(false);
			Play.GetComponent<BoxCollider2D>().enabled=false;
			Settings.GetComponent<BoxCollider2D>().enabled=false;
			Info.GetComponent<BoxCollider2D>().enabled=false;
			Exit.GetComponent<BoxCollider2D>().enabled=false;
		}
	}

	/// <summary>
	/// Unity calls this every frame while the cursor is over the collider. GetKeyDown limits the
	/// action to the single frame in which the left button goes down.
	/// </summary>
	public void OnMouseOver () {
		if (Input.GetKeyDown (KeyCode.Mouse0)) {
			// An optional PC_button component on this object is turned off first.
			if (gameObject.GetComponent<PC_button> ()) {
				gameObject.GetComponent<PC_button> ().OffButton ();
			}
			// Unity's object truth test skips unassigned slots, so only panels that exist for the
			// current _MyLang are hidden.
			if (CheetError [PlayerPrefs.GetInt ("_MyLang")]) {
				CheetError [PlayerPrefs.GetInt ("_MyLang")].SetActive (false);
			}
			if (HardCor [PlayerPrefs.GetInt ("_MyLang")]) {
				HardCor [PlayerPrefs.GetInt ("_MyLang")].SetActive (false);
			}
			if (OnDemoVersion) {
				DemoVersion.SetActive (true);
			}
			// Runs after the show step, so with both flags set DemoVersion ends hidden.
			if (OffDemoVersion) {
				DemoVersion.SetActive (false);
			}
			// The PC_button, error panel and demo steps above run on every click, including clicks
			// that go on to open the cheat panel.
			if (QCheat == false) {
				if (NotSound) {
					BigSu.GetComponent<AudioSource>().volume = 0;
					AudioObj.GetComponent<AudioSource>().volume = 0;
					musicGame.MainShip_Audio.GetComponent<AudioSource>().volume = 0;
					AudioSea.GetComponent<AudioSource>().volume = 0;
				}
				if (YesSound) {
					BigSu.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("_SoundVolume");
					AudioObj.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("_SoundVolume");
					musicGame.MainShip_Audio.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("_SoundVolume");
					AudioSea.SetActive(true);
					AudioSea.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("_SoundVolume");
				}
				Pause_Audio.GetComponent<AudioSource> ().clip = musicGame.Click;
				if (gameObject.transform.position.x < 0) {
					Pause_Audio.GetComponent<AudioSource> ().panStereo = -0.8f;
				} else {
					Pause_Audio.GetComponent<AudioSource> ().panStereo = 0.8f;
				}
				Pause_Audio.GetComponent<AudioSource> ().Play ();
				if (Achiev) {
					if (PlayerPrefs.GetInt ("_MyLang") == 0 || PlayerPrefs.GetInt ("_MyLang") == 1 || PlayerPrefs.GetInt ("_MyLang") == 3) {
						ResetProgres_b.SetActive (false);
						ResetProgres.SetActive (true);
						ResetProgres.GetComponent<TextMesh> ().text = languages_Game.ResetProgress [PlayerPrefs.GetInt ("_MyLang")];
						ResetProgres_S.GetComponent<TextMesh> ().text = languages_Game.ResetProgress [PlayerPrefs.GetInt ("_MyLang")];
					} else if (PlayerPrefs.GetInt ("_MyLang") == 2 || PlayerPrefs.GetInt ("_MyLang") == 4) {
						ResetProgres.SetActive (false);
						ResetProgres_b.SetActive (true);
						ResetProgres_b.GetComponent<TextMesh> ().text = languages_Game.ResetProgress [PlayerPrefs.GetInt ("_MyLang")];
						ResetProgres_S_b.GetComponent<TextMesh> ().text = languages_Game.ResetProgress [PlayerPrefs.GetInt ("_MyLang")];
					}
					Head.GetComponent<TextMesh> ().text = string.Empty;
					Head_S.GetComponent<TextMesh> ().text = string.Empty;
					Body.GetComponent<TextMesh> ().text = string.Empty;
					Body_S.GetComponent<TextMesh> ().text = string.Empty;
					Head_reserved.GetComponent<TextMesh> ().text = string.Empty;
					Head_S_reserved.GetComponent<TextMesh> ().text = string.Empty;
					Body_reserved.GetComponent<TextMesh> ().text = string.Empty;
					Body_S_reserved.GetComponent<TextMesh> ().text = string.Empty;
					Cards [0].GetComponent<Cards_achiev>().MyLight.SetActive(false);
					Cards [1].GetComponent<Cards_achiev>().MyLight.SetActive(false);
					Cards [2].GetComponent<Cards_achiev>().MyLight.SetActive(false);
					Cards [3].GetComponent<Cards_achiev>().MyLight.SetActive(false);
					Cards [4].GetComponent<Cards_achiev>().MyLight.SetActive(false);
					Cards [5].GetComponent<Cards_achiev>().MyLight.SetActive(false);
					Cards [6].GetComponent<Cards_achiev>().MyLight.SetActive(false);
					Cards [7].GetComponent<Cards_achiev>().MyLight.SetActive(false);
					Cards [8].GetComponent<Cards_achiev>().MyLight.SetActive(false);
					Cards [9].GetComponent<Cards_achiev>().MyLight.SetActive(false);
					Cards [10].GetComponent<Cards_achiev>().MyLight.SetActive(false);
				}
				Where.SetActive(true);
				if (Cofe) {
					Cofe.GetComponent<ParticleSystem> ().Simulate (5.0f);
					Cofe.GetComponent<ParticleSystem> ().Play ();
				}

				if (Medal == false) {
					if (Main == false) {
						Waves.SetActive(true);
						From.SetActive (false);
						Play.GetComponent<BoxCollider2D>().enabled=true;
						Settings.GetComponent<BoxCollider2D>().enabled=true;
						Info.GetComponent<BoxCollider2D>().enabled=true;
						Exit.GetComponent<BoxCollider2D>().enabled=true;
					} else { 
						Waves.SetActive(false);
						Play.GetComponent<BoxCollider2D>().enabled=false;
						Settings.GetComponent<BoxCollider2D>().enabled=false;
						Info.GetComponent<BoxCollider2D>().enabled=false;
						Exit.GetComponent<BoxCollider2D>().enabled=false;
					}
				} else {
					From.SetActive(false);
					Play.GetComponent<BoxCollider2D>().enabled=false;
					Settings.GetComponent<BoxCollider2D>().enabled=false;
					Info.GetComponent<BoxCollider2D>().enabled=false;
					Exit.GetComponent<BoxCollider2D>().enabled=false;
				}
			} else if (QCheat == true && PlayerPrefs.GetInt ("_Cheats") == 0) {
				QuestionnaireCheatTable ();
			}
		}
	}

	/// <summary>
	/// Runs after Awake, so musicGame is already set. It replaces any Pause_Audio assigned in the
	/// inspector with MusicGame's shared source and sets that source's volume to the saved
	/// _SoundVolume.
	/// </summary>
	void Start () {
		Pause_Audio = musicGame.Pause_Audio;
		musicGame.Pause_Audio.GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("_SoundVolume");
	}

	//PC-Controls//////////////////////
	private void QuestionnaireCheatTable () {
		// After the panel gets this object, the listed colliders are disabled so those buttons
		// ignore clicks while it is open.
		QuestionnaireCheat.GetComponent<QuestionnaireCheat> ().Button = gameObject;
		for (int a = 0; a < totalColliderActives; a++) {
			ColliderActives [a].GetComponent<BoxCollider2D> ().enabled = false;
		}
		// Plays through a temporary source at the music object's position rather than Pause_Audio.
		// Volume is 1 times the saved _SoundVolume, so a saved 0.5 plays at 0.5.
		AudioSource.PlayClipAtPoint (musicGame.Click, musicGame.transform.position, 1 * PlayerPrefs.GetFloat("_SoundVolume") );
		QuestionnaireCheat.SetActive(true);
		// Languages 0, 1 and 3 show the English-layout text and 2 and 4 the Spanish-layout text.
		// Any other _MyLang leaves both texts unchanged while the panel still opens.
		if (PlayerPrefs.GetInt ("_MyLang") == 0 || PlayerPrefs.GetInt ("_MyLang") == 1 || PlayerPrefs.GetInt ("_MyLang") == 3) {
			TextQEsp.SetActive(false);
			TextQEng.SetActive(true);
			TextQEng.GetComponent<TextMesh> ().text = languages_Game.CheaterSure [PlayerPrefs.GetInt ("_MyLang")];
		}else if (PlayerPrefs.GetInt ("_MyLang") == 2 || PlayerPrefs.GetInt ("_MyLang") == 4) {
			TextQEng.SetActive(false);
			TextQEsp.SetActive(true);
			TextQEsp.GetComponent<TextMesh> ().text = languages_Game.CheaterSure [PlayerPrefs.GetInt ("_MyLang")];
		}

	}

}
