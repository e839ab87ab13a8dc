/*
 * Scripts a level's opening takeoff as a timeline. While LevelCreate is not paused, Update counts
 * MyTime down from 100 and fires one-shot steps at fixed thresholds. These steps swap statue and
 * engine sounds on AudioEcho[0] and [3], change animator speeds and finally hand control to the
 * player's ship. Start copies this level's clips into LevelCreate. Unless PlayerPrefs _Landing is
 * 0, Start skips the timeline: it enables ship, pilot and boss at once, turns this component off
 * and tells PTC_main to fast-start Aircraft2_2. The Step bools keep each step to one firing, and
 * the last step disables this component.
 */
using UnityEngine;

public class StartLevel2 : MonoBehaviour
{
	//Level
	public AudioClip Statuya;
	public AudioClip StartEngine;
	public AudioClip Letim;
	public AudioClip Lending;
	public GameObject FaraonFoot;

	public GameObject Gun1;
	public GameObject Gun2;
	public GameObject Gun_color;

	public bool Boss;
	public bool Gun_on;

	public GameObject PTC_controller;
	public MusicGame musicGame;
	/// <summary>
	/// This counts down in seconds of unpaused time, and the thresholds are absolute. Step1 fires
	/// after the first unpaused frame, Step2 at 98.5, Step3 at 96, Step4 at 91, the chassis at 90
	/// and Step6 at LastTime.
	/// </summary>
	public float MyTime = 100;

	public GameObject MyShip;
	public GameObject ShipMain;

	public GameObject Pilot;
	public GameObject Peoples;
	public GameObject Bird;
	public GameObject Magazin;

	public bool Pack1;
	public bool Pack2;
	public bool Pack3;
	public bool Pack4;
	public bool Pack5;
	public bool PackB;

	public GameObject Boss_body;

	/// <summary>
	/// This is the threshold for the final step. Start sets 84 for Pack1 or Pack2, and otherwise
	/// the serialized value is used.
	/// </summary>
	public float LastTime;

	public GameObject[] Birdflock;
	public int TotalBirdflock;

	private LevelCreate levelCreate;

	/// <summary>
	/// Swaps the position of Birdflock[2] with that of a random entry from 0 to TotalBirdflock-1,
	/// since the integer Random.Range excludes its upper bound. Drawing 2 leaves both in place, and
	/// at least three entries are required.
	/// </summary>
	private void MixBirdflock()
	{
		int r1 = 2;
		int r2 = Random.Range(0,TotalBirdflock);

		Vector3 temp = Birdflock[r1].transform.position;
		Birdflock[r1].transform.position = Birdflock[r2].transform.position;
		Birdflock[r2].transform.position = temp;
	}

	public bool Step1=false;
	public bool Step2=false;
	public bool Step3=false;
	public bool Step4=false;
	public bool Step5=false;
	public bool Step6=false;
	public bool Step7=false;

	public bool Chassis=false;

	// Use this for initialization

	public bool fastLevel = false;
	/// <summary>
	/// Both objects are looked up by name, so scenes must contain objects named Music and Level.
	/// </summary>
	void Awake () 
	{
		musicGame = GameObject.Find("Music").GetComponent<MusicGame>();
		levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
	} 
	void Start () 
	{
		levelCreate.Start_engine = StartEngine;
		levelCreate.Letim = Letim;
		levelCreate.Landing = Lending;

		if (Pack1)
		{
			LastTime = 84f;
		}
		else if (Pack2)
		{
			LastTime = 84f;
		}

		// Only a stored _Landing of 0 selects the timeline. With no key or any other value, the
		// else branch skips straight to flight.
		if (PlayerPrefs.HasKey("_Landing") && PlayerPrefs.GetInt("_Landing")==0)
		{
			fastLevel = true;
		}

		if (fastLevel)
		{
			// On the timeline path the ship's Animator, colliders, Pilot and Aircraft stay off
			// until Step6 turns them back on.
			MyShip.GetComponent<Animator>().enabled = false;
			MyShip.GetComponent<BoxCollider2D>().enabled = false;
			ShipMain.GetComponent<BoxCollider2D>().enabled = false;
			Pilot.GetComponent<BoxCollider2D>().enabled = false;
			Pilot.GetComponent<Pilot>().enabled = false;
			MyShip.GetComponent<Aircraft>().enabled = false;
		}
		else
		{
			levelCreate.FastStart = true;
			MyShip.transform.localScale = new Vector3(1,1,1);
			ShipMain.transform.localScale = new Vector3(1,1,1);
			MyShip.transform.localRotation = Quaternion.identity;
			
			// Disabling this component inside Start means Update never runs on the skip path, so
			// none of the timed steps fire.
			gameObject.GetComponent<Animator>().enabled = false;
			gameObject.GetComponent<StartLevel2>().enabled = false;
			// Колёса
			ShipMain.GetComponent<Animator>().SetInteger("Step",2);

			// ON Peoples
			if (Peoples)
			{
				Peoples.SetActive(true);
			}

			levelCreate.Takeoff = true;

			// Sound Fix
			levelCreate.AudioEcho[0].GetComponent<AudioSource>().clip = null;
			// This leaves the same audio state that Step4 reaches: AudioEcho[0] is cleared and
			// Letim loops on AudioEcho[3].
			levelCreate.AudioEcho[3].GetComponent<AudioSource>().clip = Letim;
			levelCreate.AudioEcho[3].GetComponent<AudioSource>().loop = true;
			levelCreate.AudioEcho[3].GetComponent<AudioSource>().Play();

			// Fix Boss
			if (Boss)
			{
				Boss_body.GetComponent<Animator>().enabled = true;
				Boss_body.GetComponent<B1_body>().enabled = true;
				// Boss2Dontstop is set only on this skip path. Step6 enables the boss without it.
				Boss_body.GetComponent<B1_body>().Boss2Dontstop = true;
				Gun1.GetComponent<LookAtAir>().T = new Vector3(1,0,0);
				Gun2.GetComponent<LookAtAir>().T = new Vector3(1,0,0);
				Gun_color.GetComponent<Animator>().SetInteger("Step",1);
			}

			// All Bomb Magazin on
			Magazin.GetComponent<Bomb_Magazine>().AllBomb();

			// Shina
			MyShip.GetComponent<Animator>().enabled = true;
			ShipMain.GetComponent<Animator>().enabled = true;
			MyShip.GetComponent<BoxCollider2D>().enabled = true;
			ShipMain.GetComponent<BoxCollider2D>().enabled = true;

			MyShip.GetComponent<SoundAiroControll>().enabled = true;
			
			Pilot.GetComponent<BoxCollider2D>().enabled = true;
			Pilot.GetComponent<Pilot>().enabled = true;
			MyShip.GetComponent<Aircraft>().enabled = true;
			ShipMain.GetComponent<Animator>().SetInteger("Step",2);


			// When PlayRaund runs later, it plays Aircraft2_2 on its Ship at normalized time 1.
			PTC_controller.GetComponent<PTC_main>().FastStart = true;
			PTC_controller.GetComponent<PTC_main>().nameFastLevel = "Aircraft2_2";

			Debug.Log("Shasi ubran");
		}
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (!levelCreate.Pause){
			// This re-enables the Animator that the paused branch at the end switches off, so the
			// intro animation resumes together with the countdown.
			if (!gameObject.GetComponent<Animator>().enabled)
			{
				gameObject.GetComponent<Animator>().enabled = true;
			}
			// Each check below is independent, so a long frame can fire several steps in code
			// order. For example, if MyTime drops from 100 to 98.4, Step1 sets the animator speed
			// to 0 and Step2 then sets it to 0.4 in the same frame.
			MyTime -= Time.deltaTime;
			if (!Step1)
			{
				if (MyTime < 100)
				{

					levelCreate.AudioEcho[3].GetComponent<AudioSource>().clip = StartEngine;
					levelCreate.AudioEcho[3].GetComponent<AudioSource>().loop = true;
					levelCreate.AudioEcho[3].GetComponent<AudioSource>().panStereo = -0.5f;
					levelCreate.AudioEcho[3].GetComponent<AudioSource>().Play();
					MyShip.transform.localScale = new Vector3(1,1,1);
					ShipMain.transform.localScale = new Vector3(-1,1,1);
					FaraonFoot.GetComponent<Animator>().speed = 0;
					gameObject.GetComponent<Animator>().speed = 0;
					Step1 = true;
					if (Bird)
					{
						Bird.SetActive(true);
					}
				}
			}
			// This rewrites both gun targets every frame once MyTime is under 88, for as long as
			// Gun_on stays false.
			if ((Boss) && (!Gun_on))
			{
				if (MyTime < 88)
				{
					Gun1.GetComponent<LookAtAir>().T = new Vector3(1,0,0);
					Gun2.GetComponent<LookAtAir>().T = new Vector3(1,0,0);
				}
			}
			if (!Step2)
			{
				if (MyTime < 98.5)
				{
					Step2 = true;
					levelCreate.AudioEcho[0].GetComponent<AudioSource>().clip = Statuya;
					levelCreate.AudioEcho[0].GetComponent<AudioSource>().Play();
					FaraonFoot.GetComponent<Animator>().speed = .9f;
					gameObject.GetComponent<Animator>().speed = .4f;
					if (Bird)
					{
						Bird.SetActive(true);
					}
					// Fix Peoples
					if (Pack2)
					{
					}
				}
			}
			if (!Step3)
			{
				if (MyTime < 96)
				{
					levelCreate.AudioEcho[0].GetComponent<AudioSource>().clip = Statuya;
					levelCreate.AudioEcho[0].GetComponent<AudioSource>().Play();
					levelCreate.AudioEcho[3].GetComponent<AudioSource>().panStereo = 0;
					Step3 = true;
				
					ShipMain.GetComponent<Animator>().speed = 1.5f;
					gameObject.GetComponent<Animator>().speed = .5f;
					FaraonFoot.GetComponent<Animator>().SetBool("Up",false);
				}
			}
			if (!Step4)
			{
				if (MyTime < 91)
				{
					levelCreate.AudioEcho[0].GetComponent<AudioSource>().clip = null;
					levelCreate.AudioEcho[3].GetComponent<AudioSource>().clip = Letim;
					levelCreate.AudioEcho[3].GetComponent<AudioSource>().loop = true;
					levelCreate.AudioEcho[3].GetComponent<AudioSource>().Play();
					Step4 = true;
					gameObject.GetComponent<Animator>().speed = .8f;
				}
			}
			if (!Step5)
			{
				// Step5 is triggered by the ship's local X reaching 9 or less, not by time. It
				// switches the intro Animator to Takeoff at full speed and sets Step6 back to
				// false.
				if (MyShip.transform.localPosition.x <= 9)
				{
					Step5 = true;
					Step6 = false;
					gameObject.GetComponent<Animator>().speed = 1;
					gameObject.GetComponent<Animator>().SetBool("Takeoff",true);
				}
			}
			if (!Chassis)
			{
				if (MyTime <90)
				{
					Chassis = true;
					ShipMain.GetComponent<Animator>().speed=2f;
					ShipMain.GetComponent<Animator>().SetInteger("Step",2);
				}
			}
			// This check runs every frame below 87, so SoundAiroControll is switched back on if it
			// is disabled before this component stops.
			if (MyTime < 87)
			{
				if (!MyShip.GetComponent<SoundAiroControll>().enabled)
				{
					MyShip.GetComponent<SoundAiroControll>().enabled = true;
				}
			}
			if (!Step6)
			{
				// This is the hand-off to the player. It mirrors MyShip, enables the ship's
				// animators, colliders, Pilot and Aircraft, and jumps MyShip to the end of Air1R.
				// It then sets Takeoff and disables this component and its Animator, so Update
				// stops.
				if (MyTime < LastTime)
				{
					gameObject.GetComponent<Animator>().speed = 1;
					Step6 = true;
					Debug.Log("step6");
					MyShip.transform.localScale = new Vector3(-1,1,1);
					MyShip.GetComponent<Animator>().enabled = true;
					ShipMain.GetComponent<Animator>().enabled = true;
					MyShip.GetComponent<BoxCollider2D>().enabled = true;
					ShipMain.GetComponent<BoxCollider2D>().enabled = true;
					
					
					MyShip.GetComponent<Animator>().Play("Air1R",0,1f);
					Pilot.GetComponent<BoxCollider2D>().enabled = true;
					Pilot.GetComponent<Pilot>().enabled = true;
					MyShip.GetComponent<Aircraft>().enabled = true;
					// ON Peoples
					if (Peoples)
					{
						Peoples.SetActive(true);
					}
					levelCreate.Takeoff = true;
					gameObject.GetComponent<Animator>().enabled = false;
					gameObject.GetComponent<StartLevel2>().enabled = false;

					// Fix Boss
					if (Boss)
					{
						Boss_body.GetComponent<Animator>().enabled = true;
						Boss_body.GetComponent<B1_body>().enabled = true;
						Gun_color.GetComponent<Animator>().SetInteger("Step",1);
					}
					// FastFix
					if (Pack2)
					{
						// This overrides the mirrored scale and any rotation set above, so Pack2
						// ends with both transforms at scale 1.
						MyShip.transform.rotation = Quaternion.identity;
						ShipMain.transform.localScale = new Vector3(1,1,1);
						MyShip.transform.localScale = new Vector3(1,1,1);
					}
					else if (Pack3)
					{

					}
					else if (Pack4)
					{

					}
					else if (Pack5)
					{

					}
					else if (PackB)
					{

					}
				}
			}
		}
		else
		{
			// While paused, the intro Animator is frozen by disabling it, and MyTime does not
			// advance.
			if (gameObject.GetComponent<Animator>().enabled)
			{
				gameObject.GetComponent<Animator>().enabled = false;
			}
		}
	}		
}
