/*
 * Scripts the level start as a countdown: MyTime falls by unpaused frame time from 100, and each
 * stage fires once when it crosses its threshold, guarded by its own flag. Start chooses the path
 * from the saved _Landing setting: with fastLevel the ship's controls stay off and Update plays
 * the intro of train, engine sounds and boss gates; otherwise the end state is applied at once and
 * this component switches itself off. The intro ends at Step6, which does the same handover.
 * LevelCreate holds the shared Pause and Takeoff flags and the audio clips.
 */
using UnityEngine;

public class StartLevel4 : MonoBehaviour {
	//---------------------------------
	public AudioClip StartEngine;
	/// <summary>
	/// Start copies these clips into LevelCreate; Update plays StartEngine and Letim from there,
	/// and EndUFO plays Lending as LevelCreate.Landing.
	/// </summary>
	public AudioClip Letim;
	public AudioClip Lending;
	//---------------------------------

	public float MyTime=100f;

	/// <summary>
	/// Its Animator speed and AudioSource are driven by Steps 1 to 4, and Step5 turns on its
	/// SoundAiroControll.
	/// </summary>
	public GameObject SpeedTrain;
	public GameObject _train;
	public GameObject ErrorLamp;
	/// <summary>
	/// Set once MyTime drops below TimeOpenShip, when MyShip is hidden until Step6 shows it again.
	/// </summary>
	public bool OpenShip;
	public float TimeOpenShip;

	public bool Boss;
	/// <summary>
	/// One-shot flags per gate pair: BossN marks the gates opened, BossNT the tower started,
	/// BossN_end the gun aiming.
	/// </summary>
	public bool Boss1,Boss2,Boss3,Boss4;
	public GameObject PTC_controller;
	public bool Boss1T,Boss2T,Boss3T,Boss4T;
	public bool Boss1_end,Boss2_end,Boss3_end,Boss4_end;
	/// <summary>
	/// Each value is a MyTime threshold: with the defaults gate 1 opens at 93 (7 s in), its tower
	/// at 92.5 and its gun at 92.3; the gates open in the order 1, 3, 2, 4.
	/// </summary>
	public float TimeBoss1=93f;
	public float TimeBoss2=91.5f;
	public float TimeBoss3=92f;
	public float TimeBoss4=91f;
	public float BossFirstTime=0.5f;
	public float BossSecondTime=0.7f;
	public GameObject GateL1;
	public GameObject GateR1;
	public GameObject GateL2;
	public GameObject GateR2;
	public GameObject GateL3;
	public GameObject GateR3;
	public GameObject GateL4;
	public GameObject GateR4;
	public GameObject Tower1;
	public GameObject Tower2;
	public GameObject Tower3;
	public GameObject Tower4;
	public GameObject OnGun1;
	public GameObject OnGun2;
	public GameObject OnGun3;
	public GameObject OnGun4;
	public GameObject ColorGun1;
	public GameObject ColorGun2;
	public GameObject ColorGun3;
	public GameObject ColorGun4;
	//-------------------------
	public GameObject MyShip;
	/// <summary>
	/// MyShip and ShipMain switch between scale (1,1,1) and (-1,1,1) at several stages, mirroring
	/// the sprite on x.
	/// </summary>
	public GameObject ShipMain;
	public GameObject Pilot;
	public GameObject Peoples;
	public GameObject Bird;
	//-----------------------
	public GameObject Magazin;

	/// <summary>
	/// Found in Awake on the object named Level; Awake throws if that object is absent.
	/// </summary>
	private LevelCreate levelCreate;

	//-------------------------------
	public bool Pack1;
	/// <summary>
	/// Pack1, Pack2 and Pack4 choose LastTime in Start, and Pack4 also changes which ship part is
	/// mirrored at Step6.
	/// </summary>
	public bool Pack2;
	public bool Pack3;
	public bool Pack4;
	public bool Pack5;
	public bool PackB;
	//---------------------------------

	public float LastTime;
	public GameObject[] Birdflock;

	public int TotalBirdflock;




	//-------------------------------
	public bool Step1,Step2,Step3,Step4,Step5,Step6,Step7,Chassis;
	//-------------------------------
	//-------------------------
	public bool fastLevel;
	//-------------------------
	/*----------------------------------------------------------------------------
	 * функция меняет местами птицу №2 и случайную птицу стаи
	 * --------------------------------------------------------------------------*/
	private void MixBirdflock(){
		// Random.Range with int arguments excludes the maximum, so mixer runs from 0 to
		// TotalBirdflock-1; a pick of 2 leaves every position unchanged. Birdflock needs at least
		// three entries and at least TotalBirdflock of them.
		int tempNum = 2;
		int mixer = Random.Range(0, TotalBirdflock);
		Vector3 tempPosition = Birdflock[tempNum].transform.position;
		Birdflock [tempNum].transform.position = Birdflock[mixer].transform.position;
		Birdflock [mixer].transform.position = tempPosition;
	}

	//-----------------------
	void Awake(){
		levelCreate = GameObject.Find ("Level").GetComponent<LevelCreate> ();
	} 
	//----------------------------------------------	
	void Start () {
		ErrorLamp.GetComponent<Animator> ().enabled = false;
		levelCreate.Start_engine = StartEngine;
		levelCreate.Letim = Letim;
		levelCreate.Landing = Lending;
		//------------
		if (Pack1) {
			// Pack1 wins over Pack2 and Pack4; with none of them set, LastTime keeps its Inspector
			// value.
			LastTime = 84f;
		}else if(Pack2){
			LastTime = 85f;
		}else if(Pack4){
			LastTime = 81f;
		}
		//--------------------
		if(PlayerPrefs.HasKey("_Landing")&&(PlayerPrefs.GetInt ("_Landing")==0)){
			// Set only when the saved _Landing key exists and equals 0; a missing key leaves the
			// Inspector value.
			fastLevel = true;
		}
		//-----------------
		//--------------------
		if (fastLevel) {
			// Intro path: the ship stays inert so Update's countdown can play, and Step6 enables
			// these parts again.
			MyShip.GetComponent<Animator> ().enabled = false;
			MyShip.GetComponent<BoxCollider2D> ().enabled = false;
			ShipMain.GetComponent<BoxCollider2D> ().enabled = false;

			Pilot.GetComponent<BoxCollider2D> ().enabled = false;
			Pilot.GetComponent<Pilot> ().enabled = false;

			MyShip.GetComponent<Aircraft>().enabled = false;
		} else {
			// Without fastLevel the intro is skipped: everything Step6 does later is done here,
			// and this component and its Animator are switched off, so Update never runs.
			levelCreate.FastStart = true;
			MyShip.transform.localScale = new Vector3 (1, 1, 1);
			ShipMain.transform.localScale = new Vector3 (-1, 1, 1);
			// The ship starts level, with no rotation.
			MyShip.transform.localRotation = Quaternion.identity;
			this.gameObject.GetComponent<Animator> ().enabled = false;
			this.gameObject.GetComponent<StartLevel4> ().enabled = false;
			// Peoples is optional; the check lets a level leave it unset.
			if (Peoples) {
				Peoples.SetActive (true);
			}
			levelCreate.Takeoff = true;
			Magazin.GetComponent<Bomb_Magazine> ().AllBomb ();
			MyShip.GetComponent<Animator> ().enabled = true;
			ShipMain.GetComponent<Animator> ().enabled = true;
			MyShip.GetComponent<BoxCollider2D> ().enabled = true;
			ShipMain.GetComponent<BoxCollider2D> ().enabled = true;
			MyShip.GetComponent<SoundAiroControll>().enabled = true;
			Pilot.GetComponent<BoxCollider2D> ().enabled = true;
			Pilot.GetComponent<Pilot> ().enabled = true;
			MyShip.GetComponent<Aircraft>().enabled = true;
			//---------------
			ErrorLamp.GetComponent<StopAnimatorPause> ().NotStop = false;
			//-------------
			ErrorLamp.GetComponent<TrainVolume>().enabled = true;
			_train.SetActive(true);
			//---------------------
			levelCreate.AudioEcho[3].GetComponent<AudioSource>().loop = true;
			//-------------------------------
			if(Boss){
				// Random.Range with ints excludes the top, so GunNum starts at -1, 0, 1 or 2; each
				// increment wraps 3 back to -1, so the four guns get all four values once.
				// Starting at 1 gives 1, 2, -1, 0.
				int GunNum = Random.Range(-1,3);
				Debug.Log("1 = "+GunNum);
				ColorGun1.GetComponent<TentaclesChtulhu> ().MyStep = GunNum;
				GunNum++;
				if(GunNum>2){
					GunNum = -1;
				}
				Debug.Log("2 = "+GunNum);
				ColorGun2.GetComponent<TentaclesChtulhu> ().MyStep = GunNum;
				GunNum++;
				if(GunNum>2){
					GunNum = -1;
				}
				Debug.Log("3 = "+GunNum);
				ColorGun3.GetComponent<TentaclesChtulhu> ().MyStep = GunNum;
				GunNum++;
				if(GunNum>2){
					GunNum = -1;
				}
				Debug.Log("4 = "+GunNum);
				ColorGun4.GetComponent<TentaclesChtulhu> ().MyStep = GunNum;
				//---
				ColorGun1.GetComponent<TentaclesChtulhu> ().enabled = true;
				ColorGun2.GetComponent<TentaclesChtulhu> ().enabled = true;
				ColorGun3.GetComponent<TentaclesChtulhu> ().enabled = true;
				ColorGun4.GetComponent<TentaclesChtulhu> ().enabled = true;


				// Switches on at once the gates, towers and guns that Update enables one by one on
				// its boss schedule.
				GateL1.GetComponent<Animator>().enabled = true;
				GateL1.GetComponent<StopAnimatorPause> ().NotStop = false;
				GateR1.GetComponent<Animator>().enabled = true;
				GateR1.GetComponent<StopAnimatorPause> ().NotStop = false;
				Tower1.GetComponent<Animator>().enabled = true;
				Tower1.GetComponent<StopAnimatorPause> ().NotStop = false;

				GateL2.GetComponent<Animator>().enabled = true;
				GateL2.GetComponent<StopAnimatorPause> ().NotStop = false;
				GateR2.GetComponent<Animator>().enabled = true;
				GateR2.GetComponent<StopAnimatorPause> ().NotStop = false;
				Tower2.GetComponent<Animator>().enabled = true;
				Tower2.GetComponent<StopAnimatorPause> ().NotStop = false;

				GateL3.GetComponent<Animator>().enabled = true;
				GateL3.GetComponent<StopAnimatorPause> ().NotStop = false;
				GateR3.GetComponent<Animator>().enabled = true;
				GateR3.GetComponent<StopAnimatorPause> ().NotStop = false;
				Tower3.GetComponent<Animator>().enabled = true;
				Tower3.GetComponent<StopAnimatorPause> ().NotStop = false;

				GateL4.GetComponent<Animator>().enabled = true;
				GateL4.GetComponent<StopAnimatorPause> ().NotStop = false;
				GateR4.GetComponent<Animator>().enabled = true;
				GateR4.GetComponent<StopAnimatorPause> ().NotStop = false;
				Tower4.GetComponent<Animator>().enabled = true;
				Tower4.GetComponent<StopAnimatorPause> ().NotStop = false;
				//---------------
				OnGun1.GetComponent<LookAtAir> ().enabled = true;
				OnGun2.GetComponent<LookAtAir> ().enabled = true;
				OnGun3.GetComponent<LookAtAir> ().enabled = true;
				OnGun4.GetComponent<LookAtAir>().enabled = true;
				//------
				GateL1.GetComponent<Animator>().Play("Gate1",0,1f);
				GateR1.GetComponent<Animator>().Play("Gate2",0,1f);
				Tower1.GetComponent<Animator>().Play("Tower_ON",0,1f);

				GateL2.GetComponent<Animator>().Play("Gate1",0,1f);
				GateR2.GetComponent<Animator>().Play("Gate2",0,1f);
				Tower2.GetComponent<Animator>().Play("Tower_ON",0,1f);

				GateL3.GetComponent<Animator>().Play("Gate1",0,1f);
				GateR3.GetComponent<Animator>().Play("Gate2",0,1f);
				Tower3.GetComponent<Animator>().Play("Tower_ON",0,1f);

				GateL4.GetComponent<Animator>().Play("Gate1",0,1f);
				GateR4.GetComponent<Animator>().Play("Gate2",0,1f);
				Tower4.GetComponent<Animator>().Play("Tower_ON",0,1f);
			}
			//----------------
			PTC_controller.GetComponent<PTC_main>().FastStart = true;
		}
	}	
	//==========================================================================================================
	void Update () {

		// Nothing advances while LevelCreate.Pause is set: MyTime keeps its value, so stage timing
		// counts only unpaused play.
		if (!levelCreate.Pause) {

			if (!this.gameObject.GetComponent<Animator> ().enabled) {
				this.gameObject.GetComponent<Animator> ().enabled = true;
			}
			// MyTime counts down from 100, so a threshold of 92 fires 8 s of play after the start.
			MyTime -= Time.deltaTime;
			//---------------------------------
			if (!Step1 && MyTime < 100f) {
				// Step1 fires on the first unpaused frame because MyTime starts at 100: the train
				// animation and this object's Animator are frozen at speed 0 and the engine-start
				// clip plays.
				MyShip.transform.localScale = new Vector3 (1, 1, 1);
				ShipMain.transform.localScale = new Vector3 (1, 1, 1);
				SpeedTrain.GetComponent<AudioSource> ().enabled = false;
				SpeedTrain.GetComponent<Animator> ().speed = 0f;
				this.gameObject.GetComponent<Animator> ().speed = 0f;
				Step1 = true;

				Bird.SetActive (true);
				levelCreate.AudioEcho [3].GetComponent<AudioSource> ().clip = levelCreate.Start_engine;
				levelCreate.AudioEcho [3].GetComponent<AudioSource> ().Play ();
			}
			// At 96 (4 s in) the train moves at speed 0.4 with its sound on, and AudioEcho[3]
			// switches to the looping Letim clip.
			if (!Step2 && MyTime < 96f) {
				Step2 = true;
				SpeedTrain.GetComponent<Animator> ().speed = 0.4f;
				SpeedTrain.GetComponent<AudioSource> ().enabled = true;
				SpeedTrain.GetComponent<AudioSource> ().Play ();
				levelCreate.AudioEcho [3].GetComponent<AudioSource> ().clip = levelCreate.Letim;
				levelCreate.AudioEcho [3].GetComponent<AudioSource> ().Play ();
				levelCreate.AudioEcho [3].GetComponent<AudioSource> ().loop = true;
				Bird.SetActive (true);
				if (Pack2) {

				}

			}
			// Each gate pair runs three one-shot stages: gates open at TimeBossN, the tower with
			// its sound starts BossFirstTime later, and the gun starts aiming BossSecondTime
			// later. Block order does not matter, since every stage checks only MyTime.
			if (Boss) {
				if (!Boss1) {
					if (MyTime < TimeBoss1) {
						Boss1 = true;
						GateL1.GetComponent<Animator>().enabled = true;
						GateL1.GetComponent<StopAnimatorPause> ().NotStop = false;
						GateR1.GetComponent<Animator>().enabled = true;
						GateR1.GetComponent<StopAnimatorPause> ().NotStop = false;
					}
				}
				if (!Boss1T) {
					if (MyTime < (TimeBoss1-BossFirstTime)) {
						Boss1T = true;
						Tower1.GetComponent<Animator>().enabled = true;
						Tower1.GetComponent<StopAnimatorPause> ().NotStop = false;
						Tower1.GetComponent<AudioSource>().enabled = true;
					}
				}
				if (!Boss1_end) {
					if (MyTime < (TimeBoss1-BossSecondTime)) {
						Boss1_end = true;
						OnGun1.GetComponent<LookAtAir> ().enabled = true;
					}
				}
				//----------------
				if (!Boss3) {
					if (MyTime < TimeBoss3) {
						Boss3 = true;
						GateL3.GetComponent<Animator>().enabled = true;
						GateL3.GetComponent<StopAnimatorPause> ().NotStop = false;
						GateR3.GetComponent<Animator>().enabled = true;
						GateR3.GetComponent<StopAnimatorPause> ().NotStop = false;
					}
				}
				if (!Boss3T) {
					if (MyTime < (TimeBoss3-BossFirstTime)) {
						Boss3T = true;
						Tower3.GetComponent<Animator>().enabled = true;
						Tower3.GetComponent<StopAnimatorPause> ().NotStop = false;
						Tower3.GetComponent<AudioSource>().enabled = true;
					}
				}
				if (!Boss3_end) {
					if (MyTime < (TimeBoss3-BossSecondTime)) {
						Boss3_end = true;
						OnGun3.GetComponent<LookAtAir> ().enabled = true;
					}
				}
				//=========
				if (!Boss2) {
					if (MyTime < TimeBoss2) {
						Boss2 = true;
						GateL2.GetComponent<Animator>().enabled = true;
						GateL2.GetComponent<StopAnimatorPause> ().NotStop = false;
						GateR2.GetComponent<Animator>().enabled = true;
						GateR2.GetComponent<StopAnimatorPause> ().NotStop = false;
					}
				}
				if (!Boss2T) {
					if (MyTime < (TimeBoss2-BossFirstTime)) {
						Boss2T = true;
						Tower2.GetComponent<Animator>().enabled = true;
						Tower2.GetComponent<StopAnimatorPause> ().NotStop = false;
						Tower2.GetComponent<AudioSource>().enabled = true;
					}
				}
				if (!Boss2_end) {
					if (MyTime < (TimeBoss2-BossSecondTime)) {
						Boss2_end = true;
						OnGun2.GetComponent<LookAtAir> ().enabled = true;
					}
				}
//------------
				//------------
				if (!Boss4) {
					if (MyTime < TimeBoss4) {
						Boss4 = true;
						GateL4.GetComponent<Animator>().enabled = true;
						GateL4.GetComponent<StopAnimatorPause> ().NotStop = false;
						GateR4.GetComponent<Animator>().enabled = true;
						GateR4.GetComponent<StopAnimatorPause> ().NotStop = false;
					}
				}
				if (!Boss4T) {
					if (MyTime < (TimeBoss4- BossFirstTime)) {
						Boss4T = true;
						Tower4.GetComponent<Animator>().enabled = true;
						Tower4.GetComponent<StopAnimatorPause> ().NotStop = false;
						Tower4.GetComponent<AudioSource>().enabled = true;
					}
				}
				if (!Boss4_end) {
					if (MyTime < (TimeBoss4-BossSecondTime)) {
						Boss4_end = true;
						OnGun4.GetComponent<LookAtAir> ().enabled = true;
					}
				}
			}


			if (!Step3 && MyTime < 92f) {
				Step3 = true;
				SpeedTrain.GetComponent<Animator> ().speed = 0.8f;

				SpeedTrain.GetComponent<Animator> ().speed = 1.0f;
			}
			if (!Step4 && MyTime < 90f) {
				Step4 = true;
				SpeedTrain.GetComponent<Animator> ().speed = 1.0f;

			}
			//--------------------------  
			if (!Step5) {
				// Keyed on the ship's position, not on time: once MyShip's local x is at most 9,
				// the train's SoundAiroControll starts and this object's Animator, frozen since
				// Step1, resumes at speed 1 with Takeoff set.
				if (MyShip.transform.localPosition.x <= 9f) {
					Step5 = true;
					Step6 = false;
					SpeedTrain.GetComponent<SoundAiroControll> ().enabled = true;
					this.gameObject.GetComponent<Animator> ().speed = 1.0f;
					this.gameObject.GetComponent<Animator> ().SetBool ("Takeoff", true);
				}
			}


			if (!Chassis && MyTime < 90f) {
				Chassis = true;
			}
			// From 86 (14 s in), each frame turns the ship's SoundAiroControll back on if it is
			// off.
			if (MyTime < 86f) {
				if (!MyShip.GetComponent<SoundAiroControll> ().enabled) {
					MyShip.GetComponent<SoundAiroControll> ().enabled = true;
				}
			}
			//--------------------------
			if (MyTime < TimeOpenShip) {
				if (!OpenShip) {
					OpenShip = true;
					MyShip.SetActive(false);
				}
			}
			//----------------------
			if (!Step6) {
				// Step6 hands the ship over at LastTime: it reactivates MyShip, enables its
				// animators, colliders, Pilot and Aircraft, starts the train, and sets
				// LevelCreate.Takeoff, which TrainVolume reads.
				if (MyTime < LastTime) {
					MyShip.SetActive (true);
					// Reparenting AudioEcho[3] under ShipMain makes the looping flight sound move
					// with the ship.
					levelCreate.AudioEcho [3].transform.parent = ShipMain.transform;
					Step6 = true;
					Debug.Log ("step6");
					MyShip.transform.localScale = new Vector3 (-1, 1, 1);

					MyShip.GetComponent<Animator> ().enabled = true;
					ShipMain.GetComponent<Animator> ().enabled = true;
					MyShip.GetComponent<BoxCollider2D> ().enabled = true;
					ShipMain.GetComponent<BoxCollider2D> ().enabled = true;

					Pilot.GetComponent<BoxCollider2D> ().enabled = true;
					Pilot.GetComponent<Pilot> ().enabled = true;
					MyShip.GetComponent<Aircraft>().enabled = true;
					_train.SetActive (true);
					ErrorLamp.GetComponent<StopAnimatorPause>().NotStop = false;

					if (Peoples) {
						Peoples.SetActive (true);
					}
					levelCreate.Takeoff = true;
					//------------------
					MyShip.GetComponent<Animator> ().Play ("Air1R", 0, 1f);

					// The rest of this frame's Update still runs, but no stage whose threshold
					// lies below LastTime fires afterwards.
					this.gameObject.GetComponent<Animator> ().enabled = false;
					this.gameObject.GetComponent<StartLevel4> ().enabled = false;
					//----------
					ErrorLamp.GetComponent<TrainVolume>().enabled = true;
					//----------------
					if(Boss){
						// Same rotation as in Start: the four guns receive -1, 0, 1 and 2 in
						// cyclic order from a random start.
						int GunNum = Random.Range(-1,3);
						Debug.Log("1 = "+GunNum);
						ColorGun1.GetComponent<TentaclesChtulhu> ().MyStep = GunNum;
						GunNum++;
						if(GunNum>2){
							GunNum = -1;
						}
						Debug.Log("2 = "+GunNum);
						ColorGun2.GetComponent<TentaclesChtulhu> ().MyStep = GunNum;
						GunNum++;
						if(GunNum>2){
							GunNum = -1;
						}
						Debug.Log("3 = "+GunNum);
						ColorGun3.GetComponent<TentaclesChtulhu> ().MyStep = GunNum;
						GunNum++;
						if(GunNum>2){
							GunNum = -1;
						}
						Debug.Log("4 = "+GunNum);
						ColorGun4.GetComponent<TentaclesChtulhu> ().MyStep = GunNum;
						//---
						ColorGun1.GetComponent<TentaclesChtulhu> ().enabled = true;
						ColorGun2.GetComponent<TentaclesChtulhu> ().enabled = true;
						ColorGun3.GetComponent<TentaclesChtulhu> ().enabled = true;
						ColorGun4.GetComponent<TentaclesChtulhu> ().enabled = true;
					}
					//--------------
					if (Pack4) {
						// Pack4 undoes the MyShip flip made above and mirrors ShipMain instead.
						ShipMain.transform.localScale = new Vector3 (-1, 1, 1);
						MyShip.transform.localScale = new Vector3 (1, 1, 1);
					}else if (((Pack3)||(Pack4)||(Pack5))||(PackB)) {


					}
				}
			}



		} else {
			// While paused, this object's Animator is switched off, freezing the scripted
			// animation until the next unpaused frame turns it back on.
			if (this.gameObject.GetComponent<Animator> ().enabled) {
				this.gameObject.GetComponent<Animator> ().enabled = false;
			}
		}

	}
}
