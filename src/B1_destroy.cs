/*
 * Runs boss death sequences for levels 1 to 5. DestroyThisBoss dispatches on Level, and each
 * LevelN handles one hit. Bosses with several guns count kills and start the finale only on the
 * last one. The finale sets GoTimeToDestroy, freezes the ship's animator, saves Background's
 * position and usually starts its animator. Update then ticks MyTime down and calls DestroyBoss on
 * a fixed cadence. DestroyBoss lights one Booms entry per call until EndBoom, then restores the
 * ship and Background and clears GoTimeToDestroy. PlaySound is shared by all paths so the death
 * clip starts once.
 */
using UnityEngine;

public class B1_destroy : MonoBehaviour
{
	public AudioClip DeathBossSound;
	public GameObject SoundBoom;
	public int Level;
	public int ThisBoss;
	public GameObject MyShip;
	public GameObject[] Booms;
	public GameObject MegaBoom;
	/// <summary>
	/// MyTime counts down from 100. A DestroyBoss call happens whenever it drops below TimeCount,
	/// which then drops by StepToTime. With 0.01 and a frame of about 0.017 s, MyTime outpaces
	/// TimeCount, so one boom fires every frame.
	/// </summary>
	public float MyTime = 100;
	public float StepToTime = 0.01f;
	public bool GoTimeToDestroy;
	/// <summary>
	/// StepBoom indexes Booms and stops at EndBoom, so EndBoom must not exceed Booms.Length.
	/// </summary>
	public int StepBoom;
	public int EndBoom;
	public float TimeCount;
	public bool ShipStop;
	public GameObject Background;
	public Vector3 DataBackground;
	public bool PlaySound;
	public GameObject B1_Gun1;

	/****2 Level*/
	public GameObject B2_Gun1;
	public Sprite B2_Gun_destroy;
	public GameObject B2_Gun2;
	public GameObject B2_GunShoot1;
	public GameObject B2_GunShoot2;


	LevelCreate levelCreate;
	GamePrefabs gamePrefabs;


	public GameObject B3_Gun1;

	/*****3 Levele*/
	public GameObject B3_Gun2;
	public GameObject B3_Gun3;
	public GameObject[] B3_Guns;
	public GameObject EyeChtulhu;
	/// <summary>
	/// Kills counted across calls for levels 3 to 5; the finale starts at 3, 4 or 5 depending on
	/// the level.
	/// </summary>
	public int totalBoss;
	public GameObject[] Expl;
	public GameObject ChtulhuFail;

	/*****4 Level*/
	public GameObject[] B4_Guns;
	public GameObject[] Sparkles;
	public GameObject[] SparklesSound;
	public GameObject[] Towers;

	/*****5 Level*/
	public GameObject[] B5_Guns;
	public GameObject ColorBoss1;
	public GameObject ColorBoss2;
	public GameObject ColorBoss3;
	public GameObject Guts1;
	public GameObject Guts2;

	/// <summary>
	/// Called once per kill. A Level outside 1 to 5 does nothing.
	/// </summary>
	public void DestroyThisBoss()
	{
		switch(Level)
		{
		case 1: 
			Level1();
			break;
		case 2: 
			Level2();
			break;
		case 3: 
			Level3();
			break;
		case 4: 
			Level4();
			break;
		case 5: 
			Level5();
			break;
		}
	}

	void Awake()
	{
		gamePrefabs= GameObject.Find ("Prefabs").GetComponent <GamePrefabs> ();
		levelCreate = GameObject.Find ("Level").GetComponent <LevelCreate> ();
	}

	/// <summary>
	/// A single hit ends the level 1 boss. The boss is parented to Background so it rides the
	/// background animation. The massive_target achievement is granted if its flag is still 0, with
	/// its text picked by the "_MyLang" index.
	/// </summary>
	void Level1 ()
	{
		Expl[0].SetActive(true);
		Expl [0].transform.position = gameObject.transform.position;
		gameObject.GetComponent <AudioSource> ().enabled = false; 
		GoTimeToDestroy = true;
		gameObject.GetComponent <B1_body>().enabled = false;
		B1_Gun1.GetComponent <LookAtAir> ().enabled = false;
		MyShip.GetComponent <Aircraft>().bossStep = 1;
		MyShip.GetComponent<Animator>().enabled = false;
		DataBackground = Background.transform.position;
		Background.GetComponent<Animator> ().enabled = true;
		gameObject.transform.parent = Background.transform;
		PlaySound = true;
		SoundBoom.GetComponent<AudioSource> ().clip = DeathBossSound;
		SoundBoom.GetComponent<AudioSource> ().Play ();
		if (PlayerPrefs.GetInt ("massive_target") == 0)
		{
			levelCreate.ActiveAchiv (levelCreate.A_MassiveTarget [PlayerPrefs.GetInt ("_MyLang")], "massive_target");
		}
		PlayerPrefs.SetInt ("_Pero", 1);
	}

	/// <summary>
	/// The level 2 boss takes two hits. The first wrecks gun 1, moves the only enabled collider to
	/// gun 2, and points the Aircraft's BossObj1 at gun 2. The second starts the finale.
	/// </summary>
	void Level2 ()
	{
		if (ThisBoss == 0)
		{
			Expl[0].SetActive(true);
			Expl [0].transform.position = B2_Gun1.transform.position;
			B2_Gun1.GetComponent <SpriteRenderer> ().sprite = B2_Gun_destroy;
			B2_Gun1.GetComponent <BoxCollider2D> ().enabled = false;
			B2_Gun2.GetComponent <BoxCollider2D> ().enabled = true;
			B2_Gun1.GetComponent<Animator>().SetInteger("Step",4);
			B2_Gun2.GetComponent<Animator>().SetInteger("Step",1);
			MyShip.GetComponent <Aircraft> ().BossObj1 = B2_Gun2;
			MyShip.GetComponent <Aircraft>().bossStep = 1;
			ThisBoss++;
		}
		else if (ThisBoss == 1)
		{
			PlaySound = true;
			SoundBoom.GetComponent<AudioSource> ().clip = DeathBossSound;
			SoundBoom.GetComponent<AudioSource> ().Play ();
			Expl[1].SetActive(true);
			Expl [1].transform.position = B2_Gun2.transform.position;
			B2_Gun2.GetComponent<Animator>().SetInteger("Step",4);
			GoTimeToDestroy = true;
			gameObject.GetComponent <B1_body>().enabled = false;
			B2_GunShoot1.GetComponent <LookAtAir> ().enabled = false;
			B2_GunShoot2.GetComponent <LookAtAir> ().enabled = false;
			Destroy (B2_Gun2);
			MyShip.GetComponent <Aircraft>().bossStep = 1;
			MyShip.GetComponent<Animator>().enabled = false;
			DataBackground = Background.transform.position;
			Background.GetComponent<Animator> ().enabled = true;
			gameObject.transform.parent = Background.transform;
		}
	}

	/// <summary>
	/// ThisBoss is read here, not advanced, so it must already index the gun being killed.
	/// </summary>
	void Level3 ()
	{	
		// Destroy takes effect at the end of the frame, so the gun's transform can still be read
		// on the next lines.
		Destroy (B3_Guns [ThisBoss]);
		Expl[ThisBoss].SetActive(true);
		Expl [ThisBoss].transform.position = B3_Guns [ThisBoss].transform.position;
		EyeChtulhu.GetComponent <EyeChtulhu> ().enabled = true;
		EyeChtulhu.GetComponent <Animator> ().SetBool ("Open", true);
		EyeChtulhu.GetComponent <Animator> ().enabled = true;
		totalBoss++;
		if (totalBoss == 3)
		{
			// The boss is reparented to ChtulhuFail, whose animator stays off until DestroyBoss
			// reaches boom 10.
			gameObject.GetComponent <StopAnimatorPause> ().NotStop = true;
			GoTimeToDestroy = true;
			gameObject.GetComponent <Animator> ().enabled = false;
			ChtulhuFail.SetActive(true);
			EyeChtulhu.GetComponent <SpriteRenderer> ().enabled = true;
			MyShip.GetComponent<Animator>().enabled = false;
			DataBackground = Background.transform.position;
			gameObject.transform.parent = ChtulhuFail.transform;
			ChtulhuFail.GetComponent <Animator> ().enabled = false;
			MyShip.GetComponent<Animator>().enabled = false;
		}
	}
	
	/// <summary>
	/// Each of the four guns lights its sparkle. The fourth kill switches all four towers off.
	/// </summary>
	void Level4 ()
	{
		Destroy (B4_Guns [ThisBoss]);
		Sparkles [ThisBoss].SetActive (true);
		Expl[ThisBoss].SetActive(true);
		Expl [ThisBoss].transform.position = B4_Guns [ThisBoss].transform.position;
		totalBoss++;
		if (totalBoss == 4)
		{	
			Towers [0].GetComponent<Animator>().SetBool ("Off", true);
			Towers [1].GetComponent<Animator>().SetBool ("Off", true);
			Towers [2].GetComponent<Animator>().SetBool ("Off", true);
			Towers [3].GetComponent<Animator>().SetBool ("Off", true);
			Towers [0].GetComponent<StartAnimation>().enabled = true;
			Towers [1].GetComponent<StartAnimation>().enabled = true;
			Towers [2].GetComponent<StartAnimation>().enabled = true;
			Towers [3].GetComponent<StartAnimation>().enabled = true;
			MyShip.GetComponent<Animator>().enabled = false;
			DataBackground = Background.transform.position;
			Background.GetComponent<Animator> ().enabled = true;
			MyShip.GetComponent<Animator>().enabled = false;
			GoTimeToDestroy = true;
			MyShip.GetComponent<Animator>().enabled = false;
			if (!PlaySound)
			{
				PlaySound = true;
				SoundBoom.GetComponent<AudioSource> ().clip = DeathBossSound;
				SoundBoom.GetComponent<AudioSource> ().Play ();
			}
		}
	}
	
	void Level5 ()
	{
		Destroy (B5_Guns [ThisBoss]);
		Expl[ThisBoss].SetActive(true);
		Expl [ThisBoss].transform.position = B5_Guns [ThisBoss].transform.position;
		totalBoss++;
		// On the fourth kill, the color bosses move to Step 3 and ColorBoss2's collider turns on,
		// so it can be hit for the fifth kill.
		if (totalBoss == 4)
		{	
			ColorBoss1.GetComponent<Animator>().SetInteger("Step",3);
			ColorBoss2.GetComponent<Animator>().SetInteger("Step",3);
			ColorBoss2.GetComponent <BoxCollider2D> ().enabled = true;
			ColorBoss3.GetComponent<Animator>().SetInteger("Step",3);
		}
		// The fifth kill places Expl[5] and Expl[6] on the guts before destroying them.
		if (totalBoss == 5)
		{	
			GoTimeToDestroy = true;
			Expl[5].SetActive(true);
			Expl [5].transform.position = Guts1.transform.position;
			Expl[6].SetActive(true);
			Expl [6].transform.position = Guts2.transform.position;
			MyShip.GetComponent<Animator>().enabled = false;
			DataBackground = Background.transform.position;
			Background.GetComponent<Animator> ().enabled = true;
			MyShip.GetComponent<Animator>().enabled = false;
			if (PlayerPrefs.GetInt ("scorched_earth") == 0)
			{
				levelCreate.ActiveAchiv (levelCreate.A_ScorchedEarth [PlayerPrefs.GetInt ("_MyLang")], "scorched_earth");
			}
			if (!PlaySound)
			{
				PlaySound = true;
				SoundBoom.GetComponent<AudioSource> ().clip = DeathBossSound;
				SoundBoom.GetComponent<AudioSource> ().Play ();
			}
			GoTimeToDestroy = true;
			MyShip.GetComponent<Animator>().enabled = false;
			Destroy (Guts1);
			Destroy (Guts2);
		}
	}

	/// <summary>
	/// Runs once per cadence tick. It runs the final branch once, because that branch clears
	/// GoTimeToDestroy.
	/// </summary>
	void DestroyBoss ()
	{
		if (StepBoom < EndBoom)
		{
			Booms [StepBoom].SetActive (true);
			if (Level == 3 && StepBoom == 10)
			{
				PlaySound = true;
				SoundBoom.GetComponent<AudioSource> ().clip = DeathBossSound;
				SoundBoom.GetComponent<AudioSource> ().Play ();
				ChtulhuFail.GetComponent <Animator> ().enabled = true;
			}
			StepBoom++;
		}
		else
		{
			// Destroy is deferred, so for levels 1 and 2 the restoring steps below still run this
			// frame.
			levelCreate.StarAllLevel = true;

			if (Level == 1 || Level == 2 )
			{
				MegaBoom.SetActive (true);
				MegaBoom.transform.position = gameObject.transform.position;
				Destroy (gameObject);
			}

			if (!PlaySound)
			{
				PlaySound = true;
				SoundBoom.GetComponent<AudioSource> ().clip = DeathBossSound;
				SoundBoom.GetComponent<AudioSource> ().Play ();
			}
			if (Level == 4)
			{
				SparklesSound[0].GetComponent<AudioSource> ().enabled = false;
				SparklesSound[1].GetComponent<AudioSource> ().enabled = false;
				SparklesSound[2].GetComponent<AudioSource> ().enabled = false;
				SparklesSound[3].GetComponent<AudioSource> ().enabled = false;
			}

			MyShip.GetComponent<Animator>().enabled = true;
			Background.GetComponent<Animator> ().enabled = false;
			// Puts Background back at the position saved when the finale began, undoing the
			// animation's offset.
			Background.transform.position = DataBackground;
			GoTimeToDestroy = false;
		}
	}

	void Update ()
	{
		if (!levelCreate.Pause)
		{
			// Time stops counting while paused, so booms never advance during a pause.
			if (GoTimeToDestroy)
			{
				MyTime -=  Time.deltaTime;
				if (MyTime < TimeCount)
				{
					TimeCount -= StepToTime;
					DestroyBoss();
				}
			}
		}
	}
}
