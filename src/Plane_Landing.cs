/*
 * Runs once the plane starts landing. Start records the round's result in PlayerPrefs: score,
 * stars, unlocked round, miss flag and boss progress. It grants achievements through
 * LevelCreate.ActiveAchiv and switches off the player's plane, pilot and collider. Update then
 * moves the object from its start point to EndPosition1 and then to EndPosition2, firing per-pack
 * sounds, animator speeds and end timers at position or time thresholds. Start depends on the
 * LevelCreate reference that Awake finds, and the pack flags select which branches run.
 */
using UnityEngine;

public class Plane_Landing : MonoBehaviour {
	// UI OBJECTS
	public GameObject[] TextHiScore;
	/// <summary>
	/// Index into TextHiScore, set in Start from _MyLang: languages 0, 1 and 3 pick 0, and
	/// languages 2 and 4 pick 1. Any other value keeps the current value.
	/// </summary>
	public int LangTextHi;
	/// <summary>
	/// Round star count read before Start raises it, so SaveLevel can see whether this round
	/// already had three stars.
	/// </summary>
	public int IHaveStars;

	// STATE FLAGS
	public bool Pack1, Pack2, Pack3, Pack4, Pack5, PackB;
	/// <summary>
	/// With Pack5, hides the Next sprite of EndUFO's SubmitGO and, when PackB is also set, sets the
	/// UFO animator's Return flag.
	/// </summary>
	public bool NotUfo;
	/// <summary>
	/// When above zero, Start stores BossYes&lt;BossLevel&gt; = 1.
	/// </summary>
	public int BossLevel;
	/// <summary>
	/// On a boss level, Start writes this value into _MyRound.
	/// </summary>
	public int BossLevelNextLevel;
	/// <summary>
	/// One-shot guards for Update: temp is shared by the Pack4 timer branch and the Pack5 UFO
	/// branch, and temp2 guards the Pack4 stealth switch.
	/// </summary>
	public bool temp, temp2;
	/// <summary>
	/// One-shot guard so the Pack1 engine-stop sound starts only once.
	/// </summary>
	public bool StopMachine;

	// GAMEOBJECT REFS
	public GameObject EndUFO;
	public GameObject MyChaika;
	/// <summary>
	/// Set once the plane crosses the Pack2 or Pack3 x threshold; after that the end timer is
	/// re-armed on every frame.
	/// </summary>
	public bool Chassis;

	// ROTATION
	public Quaternion rot;
	public Quaternion StartRot;
	public Quaternion EndRot;

	// POSITIONS
	public Vector3 StartPosition;
	/// <summary>
	/// End of the first leg. Update compares it with the current position, and Vector3.Lerp clamps
	/// its fraction at 1, so the position lands exactly here.
	/// </summary>
	public Vector3 EndPosition1;
	/// <summary>
	/// End of the second leg; MyTime starts counting once x comes within 0.5 of this point's x.
	/// </summary>
	public Vector3 EndPosition2;
	public Vector3 EndPosition3;
	public Vector3 EndPosition4;
	public Vector3 EndPosition5;
	public Vector3 EndPosition6;

	// MOVEMENT
	private float startTime;
	/// <summary>
	/// Units per second along the current leg; Update sets it to 2 when the second leg begins.
	/// </summary>
	public float speed = 1f;
	public float speedRot = 1f;
	public float[] StepSpeed;
	/// <summary>
	/// Length of the current leg, which turns elapsed distance into a Lerp fraction; reset at each
	/// leg start.
	/// </summary>
	private float journeyLength;

	// AUDIO
	public GameObject AirAudio;

	// OTHER GAMEOBJECTS
	public GameObject Air;
	public GameObject Pilot;
	public GameObject Cam;

	// LEVEL HELPER
	private LevelCreate levelCreate;

	// ANIMATION STATE
	public bool NextPosition;
	public bool StartRotate;
	/// <summary>
	/// MyTime falls only while this is set, so the Update thresholds compare against seconds since
	/// the plane neared EndPosition2.
	/// </summary>
	public bool GoMyTime;

	// ACHIEVEMENT TEXT
	private Posts nameAchiv;
	private Posts bodyAchiv;

	// MISC FLAGS
	public bool PauseStop;
	/// <summary>
	/// Set only by LookLevel; the Pack5 legendary_mechanic check reads it.
	/// </summary>
	public bool OpenAllStars;
	public bool AllNotMiss;
	public bool LMechanikMark;

	// TIMERS
	public float MyTime = 100f;
	/// <summary>
	/// Timer object whose EndTime and Go fields are armed with pack-specific values.
	/// </summary>
	public GameObject GameTimerToTheEnd;

	// =============================================================
	// PRIVATE METHODS
	// =============================================================

	private void LookLevel() {
		// Scans rounds 0 to 24 and skips rounds with no saved key. The flag ends true only if at
		// least one key exists and every saved value is 3; the first value below 3 sets it false
		// and stops the loop.
		for (int a = 0; a < 25; a++) {
			if (PlayerPrefs.HasKey("_Level" + a)) {
				if (PlayerPrefs.GetInt("_Level" + a) == 3) {
					OpenAllStars = true;
				} else {
					OpenAllStars = false;
					break;
				}
			}
		}

		// The saved flag for the achievement stops a second award, and _MyLang picks the localized
		// title.
		if (OpenAllStars && PlayerPrefs.GetInt("general_killer") == 0) {
			levelCreate.ActiveAchiv (
				levelCreate.A_GeneralKiller [PlayerPrefs.GetInt ("_MyLang")],
				"general_killer"
			);
		}
	}

	private void LookMiss() {
		// Same scan as LookLevel over the NotMiss keys: true only if every saved value is 1, and
		// the first 0 ends the loop with false.
		for (int a = 0; a < 25; a++) {
			if (PlayerPrefs.HasKey("NotMiss" + a)) {
				if (PlayerPrefs.GetInt("NotMiss" + a) == 1) {
					AllNotMiss = true;
				} else {
					AllNotMiss = false;
					break;
				}
			}
		}

		if (AllNotMiss && PlayerPrefs.GetInt("legendary_sniper") == 0) {
			levelCreate.ActiveAchiv (
				levelCreate.A_LegendarySniper [PlayerPrefs.GetInt ("_MyLang")],
				"legendary_sniper"
			);
		}
	}

	/// <summary>
	/// Adds 1 to pack counter _L&lt;packLevel&gt; only when the round had fewer than 3 stars before
	/// this landing. Repeat three-star runs therefore never count twice. numberInPack is the round's
	/// position inside its pack and is only logged.
	/// </summary>
	private void SaveLevel(int nowlevel, int subtract, int packLevel) {
		int numberInPack = nowlevel - subtract;
		Debug.Log ("Now" + numberInPack);
		Debug.Log ("IHaveStars " + IHaveStars);

		if (IHaveStars < 3) {
			PlayerPrefs.SetInt ("_L" + packLevel, PlayerPrefs.GetInt ("_L" + packLevel) + 1);
		}
	}

	// =============================================================
	// AWAKE / START
	// =============================================================

	private void Awake() {
		// Both text helpers and LevelCreate are found by object name here, and Start uses
		// levelCreate right away.
		nameAchiv = GameObject.Find ("NameAchiv").GetComponent<Posts> ();
		bodyAchiv = GameObject.Find ("BodyAchiv").GetComponent<Posts> ();
		levelCreate = GameObject.Find ("Level").GetComponent<LevelCreate> ();
	}

	private void Start() {
		if (BossLevel > 0) {
			PlayerPrefs.SetInt ("BossYes" + BossLevel, 1);
		}

		// --- BONUS SCORE UI ---
		if (!levelCreate.bonusLevel && !levelCreate.Boss) {
			// Height bonus is NowHeight × 100, so height 3 adds 300. It is skipped on bonus and
			// boss levels.
			levelCreate.NewScore ("Bonus", levelCreate.MyAir.GetComponent<Aircraft> ().NowHeight * 100);
			levelCreate.BonusForHight = levelCreate.MyAir.GetComponent<Aircraft> ().NowHeight * 100;

			// Determine language text index
			if (PlayerPrefs.GetInt ("_MyLang") == 0 || PlayerPrefs.GetInt ("_MyLang") == 1 || PlayerPrefs.GetInt ("_MyLang") == 3) {
				LangTextHi = 0;
			} else if (PlayerPrefs.GetInt ("_MyLang") == 2 || PlayerPrefs.GetInt ("_MyLang") == 4) {
				LangTextHi = 1;
			}

			// Show hi-score UI
			if (TextHiScore [LangTextHi]) {
				// The round's best score and the running total both come from PlayerPrefs, so they
				// persist across sessions.
				var hi = TextHiScore [LangTextHi].GetComponent<HiScore> ();
				hi.bonusForHight = levelCreate.BonusForHight;
				hi.hiScoreThisLevel = PlayerPrefs.GetInt ("_ScoresLevel" + levelCreate.NowRound);
				hi.nowScore = levelCreate.NowScore;

				// A new best for this round replaces the stored round score. Otherwise only the
				// saved total is shown. For example, best 300, now 500 and total 1000 give a
				// displayed and saved allScore of 1200.
				if (hi.nowScore > hi.hiScoreThisLevel) {
					hi.allScore = hi.nowScore - hi.hiScoreThisLevel + PlayerPrefs.GetInt ("_MyScore");
					PlayerPrefs.SetInt ("_ScoresLevel" + levelCreate.NowRound, levelCreate.NowScore);
					PlayerPrefs.SetInt ("_MyScore", hi.allScore);
				} else {
					hi.allScore = PlayerPrefs.GetInt ("_MyScore");
				}

				// The hi-score text appears only when an object exists for the chosen language
				// index.
				TextHiScore [LangTextHi].SetActive (true);
			}
		}

		// --- AUDIO based on pack state ---
		if (Pack5) {
			// On Pack5 the plane's own engine-sound controller is stopped.
			Air.GetComponent<SoundAiroControll> ().enabled = false;
		}

		// With PackB set, no progress, stars, misses or achievements are saved, and the movement
		// setup below is skipped too.
		if (!PackB) {
			// --- BOSS LEVEL HANDLING ---
			if (!levelCreate.Boss) {
				// After the last round of each five-round block (4, 9, 14, 19, 24), _BossLevel is
				// set to 4, 9, 10, 11 or 12 respectively.
				if (PlayerPrefs.GetInt ("_MyRound") == 4) {
					PlayerPrefs.SetInt ("_BossLevel", 4);
				} else if (PlayerPrefs.GetInt ("_MyRound") == 9) {
					PlayerPrefs.SetInt ("_BossLevel", 9);
				} else if (PlayerPrefs.GetInt ("_MyRound") == 14) {
					PlayerPrefs.SetInt ("_BossLevel", 10);
				} else if (PlayerPrefs.GetInt ("_MyRound") == 19) {
					PlayerPrefs.SetInt ("_BossLevel", 11);
				} else if (PlayerPrefs.GetInt ("_MyRound") == 24) {
					PlayerPrefs.SetInt ("_BossLevel", 12);
				}
			} else {
				// On a boss level the current round moves to the configured next round.
				PlayerPrefs.SetInt ("_MyRound", BossLevelNextLevel);
			}

			// --- ACHIEVEMENTS ---
			if (PlayerPrefs.GetInt ("combat_flight") == 0 && Pack1 && levelCreate.Boss) {
				levelCreate.ActiveAchiv (
					levelCreate.A_CombatFlight [PlayerPrefs.GetInt ("_MyLang")],
					"combat_flight"
				);
			}
			if (PlayerPrefs.GetInt ("the_end_of_war") == 0 && Pack5 && levelCreate.Boss) {
				levelCreate.ActiveAchiv (
					levelCreate.A_TheEndOfWar [PlayerPrefs.GetInt ("_MyLang")],
					"the_end_of_war"
				);
			}

			// --- STARS ---
			IHaveStars = PlayerPrefs.GetInt ("_Level" + levelCreate.NowRound);
			// Stars only ever rise. Stored 2 with 1 earned keeps 2; stored 2 with 3 earned saves
			// 3.
			if (PlayerPrefs.GetInt ("_Level" + levelCreate.NowRound) < levelCreate.StarsOpen) {
				PlayerPrefs.SetInt ("_Level" + levelCreate.NowRound, levelCreate.StarsOpen);
			}

			// --- OPEN NEXT ROUND ---
			if (PlayerPrefs.GetInt ("_NowOpenRound") < levelCreate.NowRound + 1) {
				// The unlocked round never moves backwards; finishing round 3 raises it to at
				// least 4.
				PlayerPrefs.SetInt ("_NowOpenRound", levelCreate.NowRound + 1);
			}

			levelCreate.EndThisLevel = true;

			// --- MISSES ---
			if (!levelCreate.Miss) {
				// NotMiss is sticky: a clean run sets 1, and a later run with misses keeps an
				// earlier 1. It is 0 only if no clean run has happened.
				PlayerPrefs.SetInt ("NotMiss" + levelCreate.NowRound, 1);
			} else if (PlayerPrefs.GetInt ("NotMiss" + levelCreate.NowRound) == 1) {
				PlayerPrefs.SetInt ("NotMiss" + levelCreate.NowRound, 1);
			} else {
				PlayerPrefs.SetInt ("NotMiss" + levelCreate.NowRound, 0);
			}

			// --- MOVEMENT INIT ---
			startTime = Time.time;
			// The first leg runs from the current position; resetting startTime makes the Lerp
			// fraction start at 0.
			journeyLength = Vector3.Distance (transform.position, EndPosition1);
			StartRot = transform.localRotation;

			if (PlayerPrefs.GetInt ("Sniper") == 0 && !levelCreate.Miss && !levelCreate.Boss) {
				levelCreate.ActiveAchiv (
					levelCreate.A_Sniper [PlayerPrefs.GetInt ("_MyLang")],
					"Sniper"
				);
			}

			// Only three-star runs reach these achievements and the pack counters.
			if (levelCreate.StarsOpen == 3) {
				if (levelCreate.NowRound == 24) {
					// Only finishing the final round triggers the all-rounds star check.
					LookLevel ();
				}
				if (PlayerPrefs.GetInt ("Stargazer") == 0) {
					levelCreate.ActiveAchiv (
						levelCreate.A_Stargazer [PlayerPrefs.GetInt ("_MyLang")],
						"Stargazer"
					);
				}
				// Mechanic needs the saved boss key and skips rounds 0, 5, 10, 15 and 20, the
				// first round of each block.
				if (PlayerPrefs.GetInt ("Mechanic") == 0 && PlayerPrefs.GetInt ("The_key_to_the_boss") == 1 &&
				    levelCreate.NowRound != 0 && levelCreate.NowRound != 5 && levelCreate.NowRound != 10 &&
				    levelCreate.NowRound != 15 && levelCreate.NowRound != 20) {
					levelCreate.ActiveAchiv (
						levelCreate.A_Mechanik [PlayerPrefs.GetInt ("_MyLang")],
						"Mechanic"
					);
				}

				// Save to overall pack progress
				if (!levelCreate.Boss) {
					// Pack number comes from _MyRound in blocks of five. For example, round 7
					// calls SaveLevel(7, 5, 2), so _L2 rises by 1 if the round had fewer than 3
					// stars before.
					if (PlayerPrefs.GetInt ("_MyRound") >= 0 && PlayerPrefs.GetInt ("_MyRound") < 5) {
						SaveLevel (PlayerPrefs.GetInt ("_MyRound"), 0, 1);
					} else if (PlayerPrefs.GetInt ("_MyRound") >= 5 && PlayerPrefs.GetInt ("_MyRound") < 10) {
						SaveLevel (PlayerPrefs.GetInt ("_MyRound"), 5, 2);
					} else if (PlayerPrefs.GetInt ("_MyRound") >= 10 && PlayerPrefs.GetInt ("_MyRound") < 15) {
						SaveLevel (PlayerPrefs.GetInt ("_MyRound"), 10, 3);
					} else if (PlayerPrefs.GetInt ("_MyRound") >= 15 && PlayerPrefs.GetInt ("_MyRound") < 20) {
						SaveLevel (PlayerPrefs.GetInt ("_MyRound"), 15, 4);
					} else if (PlayerPrefs.GetInt ("_MyRound") >= 20 && PlayerPrefs.GetInt ("_MyRound") < 25) {
						SaveLevel (PlayerPrefs.GetInt ("_MyRound"), 20, 5);
					}
				}
			}
		}

		// --- DISABLE PLAYER INPUT ---
		Air.GetComponent<BoxCollider2D> ().enabled = false;
		// The plane stops taking input and animating, so this component alone moves it from here
		// on.
		Air.GetComponent<Aircraft> ().enabled = false;
		Air.GetComponent<Animator> ().enabled = false;

		Pilot.GetComponent<BoxCollider2D> ().enabled = false;
		Pilot.GetComponent<Pilot> ().enabled = false;

		// This object's collider is turned off so the landing cannot be triggered again.
		GetComponent<BoxCollider2D> ().enabled = false;

		// --- CAMERA TRACKING ---
		if (Pack1 || Pack3) {
			// Packs 1 and 3 use one tracking camera type, packs 2 and 4 use the other, and pack 5
			// uses neither.
			Cam.GetComponent<TrackingCamera> ().enabled = true;
		} else if (Pack2 || Pack4) {
			Cam.GetComponent<TrackingCameraD> ().enabled = true;
		}

		// --- POSITION & TIMERS ---
		StartPosition = transform.position;

		// On FastStart the end timer is armed to fire one second after its current MyTime.
		if (levelCreate.FastStart) {
			GameTimerToTheEnd.GetComponent<GameTimerToTheEnd> ().EndTime = GameTimerToTheEnd.GetComponent<GameTimerToTheEnd> ().MyTime + 1f;
			GameTimerToTheEnd.GetComponent<GameTimerToTheEnd> ().Go = true;
		}

		// --- AUDIO SWAP ---
		if (GetComponent<SoundAiroControll> ()) {
			// When this landing object has its own engine-sound controller, sound moves from the
			// plane to it.
			Air.GetComponent<SoundAiroControll> ().enabled = false;
			GetComponent<SoundAiroControll> ().enabled = true;
		}
	}

	// =============================================================
	// UPDATE
	// =============================================================

	private void Update() {
		// While paused the whole update is skipped, including the countdown and the movement.
		if (!levelCreate.Pause) {
			if (PauseStop) {
				PauseStop = false;
			}
			if (GoMyTime) {
				MyTime -= Time.deltaTime;
			}

			// --- POSITIONAL TRIGGERS ---
			if (!NextPosition && transform.position == EndPosition1) {
				if (AirAudio) {
					AirAudio.GetComponent<AudioSource> ().clip = levelCreate.Landing;
					AirAudio.GetComponent<AudioSource> ().panStereo = 0.8f;
					AirAudio.GetComponent<AudioSource> ().loop = false;
					AirAudio.GetComponent<AudioSource> ().Play ();
				}
				// Entering the second leg resets startTime and journeyLength, so the Lerp fraction
				// starts again from 0 between EndPosition1 and EndPosition2.
				NextPosition = true;
				StartRotate = true;
				startTime = Time.time;
				speed = 2f;
				journeyLength = Vector3.Distance (EndPosition1, EndPosition2);
				GetComponent<Animator> ().speed = 0.8f;
			}

			// Because MyTime starts at 100, this fires about 2 seconds after GoMyTime began.
			if (Pack1 && !StopMachine && MyTime < 98f) {
				StopMachine = true;
				AirAudio.GetComponent<AudioSource> ().clip = levelCreate.StopMachine;
				AirAudio.GetComponent<AudioSource> ().panStereo = 0.8f;
				AirAudio.GetComponent<AudioSource> ().loop = true;
				AirAudio.GetComponent<AudioSource> ().Play ();
				GetComponent<Animator> ().speed = 0.1f;
			}

			if (!Chassis && Pack2) {
				// Pack2 lowers the chassis when x falls below 5; Pack3 does so when x passes 1.
				if (transform.position.x < 5f) {
					Chassis = true;
					GetComponent<Animator> ().SetInteger ("Step", 4);
				}
			}

			if (!Chassis && Pack3) {
				if (transform.position.x > 1f) {
					Chassis = true;
					GetComponent<Animator> ().SetInteger ("Step", 4);
				}
			}

			if (Pack2 && Chassis) {
				GameTimerToTheEnd.GetComponent<GameTimerToTheEnd> ().EndTime = 90f;
				GameTimerToTheEnd.GetComponent<GameTimerToTheEnd> ().Go = true;
			}

			if (Pack3 && Chassis) {
				GameTimerToTheEnd.GetComponent<GameTimerToTheEnd> ().EndTime = 85f;
				GameTimerToTheEnd.GetComponent<GameTimerToTheEnd> ().Go = true;
			}

			// Pack4 arms the end timer at 85 on its first unpaused frame.
			if (!temp && Pack4) {
				temp = true;
				GameTimerToTheEnd.GetComponent<GameTimerToTheEnd> ().EndTime = 85f;
				GameTimerToTheEnd.GetComponent<GameTimerToTheEnd> ().Go = true;
			}

			// About 4 seconds into the countdown, Pack5 checks the legendary_mechanic award once,
			// using the OpenAllStars value left by LookLevel.
			if (Pack5 && MyTime < 96f && !LMechanikMark) {
				LMechanikMark = true;
				if (OpenAllStars && PlayerPrefs.GetInt ("legendary_mechanic") == 0) {
					levelCreate.ActiveAchiv (
						levelCreate.A_LegendaryMechanic [PlayerPrefs.GetInt ("_MyLang")],
						"legendary_mechanic"
					);
				}
			}

			// On its first unpaused frame, Pack5 hides the plane and shows EndUFO in its place.
			// The end timer is set to 93, or to 89 with PackB.
			if (Pack5 && !temp) {
				temp = true;
				GetComponent<SpriteRenderer> ().enabled = false;
				EndUFO.transform.position = gameObject.transform.position;
				EndUFO.SetActive (true);
				if (NotUfo) {
					EndUFO.GetComponent<SubmitGO> ().Next.GetComponent<SpriteRenderer> ().enabled = false;
					if (PackB) {
						EndUFO.GetComponent<Animator> ().SetBool ("Return", true);
					}
				}
				GameTimerToTheEnd.GetComponent<GameTimerToTheEnd> ().EndTime = 93f;
				if (PackB) {
					GameTimerToTheEnd.GetComponent<GameTimerToTheEnd> ().EndTime = 89f;
					MyChaika.GetComponent<SpriteRenderer> ().enabled = false;
				}
				GameTimerToTheEnd.GetComponent<GameTimerToTheEnd> ().Go = true;
			}

			if (!temp2) {
				// Pack4 turns on Stels and replays the landing sound once the plane passes x = -4.
				if (transform.position.x < -4 && Pack4) {
					temp2 = true;
					GetComponent<Stels> ().enabled = true;
					AirAudio.GetComponent<AudioSource> ().clip = levelCreate.Landing;
					AirAudio.GetComponent<AudioSource> ().panStereo = 0.8f;
					AirAudio.GetComponent<AudioSource> ().loop = false;
					AirAudio.GetComponent<AudioSource> ().Play ();
				}
			}

			if (!GoMyTime) {
				// For example, with EndPosition2.x at 6, the countdown and end timer start once x
				// reaches 5.5, and the animator slows to 0.3.
				if (transform.position.x >= EndPosition2.x - 0.5f) {
					GameTimerToTheEnd.GetComponent<GameTimerToTheEnd> ().Go = true;
					GetComponent<Animator> ().speed = 0.3f;
					GoMyTime = true;
				}
			}

			// --- ROTATION & MOVEMENT LERP ---
			if (StartRotate && Pack1) {
				// Pack1 only: once the first leg ends, the rotation is eased toward a target
				// rebuilt from the current rotation on each frame.
				rot = Quaternion.Euler (transform.rotation.x, transform.rotation.y, transform.rotation.z - 13f);
				transform.rotation = Quaternion.Slerp (transform.rotation, rot, speedRot * Time.deltaTime);
			}

			if (!Pack5) {
				// Fraction is elapsed time × speed / leg length. With speed 2, a 4-unit leg and 1
				// s elapsed it is 0.5, halfway. Pack5 skips movement entirely.
				float distCovered = (Time.time - startTime) * speed;
				float fraction = distCovered / journeyLength;

				if (!NextPosition) {
					transform.position = Vector3.Lerp (StartPosition, EndPosition1, fraction);
				} else {
					transform.position = Vector3.Lerp (EndPosition1, EndPosition2, fraction);
				}
			}
		}
	}
}
