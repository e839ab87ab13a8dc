/*
 * Runs the level's opening takeoff: on start it hands the engine, flight and landing clips to the
 * LevelCreate on the "Level" object, shuffles bird flock positions, then either plays a timed
 * intro or skips straight to play. The timed intro is driven by Update from a countdown, MyTime,
 * that only falls while LevelCreate.Pause is false, with boolean flags making each stage fire
 * once. Both paths end by re-enabling the ship, its main body and the pilot, setting
 * LevelCreate.Takeoff, and disabling this component so Update stops running.
 */
using System;
using UnityEngine;

public class StartLevel : MonoBehaviour
{
    private LevelCreate levelCreate;

	public AudioClip StartEngine;
	public AudioClip Letim;
	public AudioClip Lending;
	public GameObject FaraonFoot;

    public GameObject Boss;
    public GameObject BossBody;
    public bool thisBoss;
	public GameObject Gun1;
    public GameObject Gun2;

    public GameObject AudioShip;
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

    public float MyTime = 100f;
    public float LastTime = 0f;

	public GameObject[] Birdflock;
	public int TotalBirdflock = 0;
	/// <summary>
	/// Swaps the position of flock member 2 with a random member in [0, TotalBirdflock); if the
	/// pick is 2 nothing changes. The array needs at least three entries and TotalBirdflock must
	/// not exceed its length for the indexing to succeed.
	/// </summary>
	private void MixBirdflock(){
		int A = 2;
		int B = UnityEngine.Random.Range(0,TotalBirdflock);
		
		Vector3 posA = Birdflock[A].transform.position;
		Birdflock[A].transform.position = Birdflock[B].transform.position;
		Birdflock[B].transform.position = posA;
	}

    private void Awake()
    {
        // Resolved in Awake so that Start and every Update here can use LevelCreate without
        // looking it up again.
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
    }

    void Start()
    {
        levelCreate.Start_engine = StartEngine;
        levelCreate.Letim = Letim;
        levelCreate.Landing = Lending;
        // LastTime is the countdown value at which Update hands control to the player: with MyTime
        // starting at 100, Pack1 hands over after 16.6 s of unpaused time and Pack2 after 11.9 s,
        // while other packs keep the inspector value.
        if (Pack1)
        {
            LastTime = 83.4f;
        }
        else if (Pack2)
        {
            LastTime = 88.1f;
        }
		
		// Three swaps of member 2 give a light shuffle of the flock layout on each level start.
		MixBirdflock();
		MixBirdflock();
		MixBirdflock();
		
        // A stored _Landing of 0 selects the timed intro below; a missing key or any other value
        // skips the intro unless fastLevel was already set in the inspector.
        if (PlayerPrefs.HasKey("_Landing") && PlayerPrefs.GetInt("_Landing") == 0)
            fastLevel = true;

        if (fastLevel)
        {
            // On the timed path the ship's animator, colliders, Pilot and Aircraft are switched
            // off so the player cannot act until the handover step in Update turns them back on.
            MyShip.GetComponent<Animator>().enabled = false;
            if (Bird)
                Bird.SetActive(true);
            MyShip.GetComponent<BoxCollider2D>().enabled = false;
            ShipMain.GetComponent<BoxCollider2D>().enabled = false;
            Pilot.GetComponent<BoxCollider2D>().enabled = false;
            Pilot.GetComponent<Pilot>().enabled = false;
            MyShip.GetComponent<Aircraft>().enabled = false;
        }
        else
        {
            // On the skip path everything the timed intro would enable is enabled now, and this
            // component disables itself so Update never runs the sequence.
            if (thisBoss)
            {
				Debug.Log("Boss Active");
				Boss.GetComponent<LookAtAir>().Go = true;
                BossBody.GetComponent<AudioSource>().enabled = true;
                BossBody.GetComponent<AudioSource>().Play();
                BossBody.GetComponent<B1_body>().enabled = true;
                Gun1.GetComponent<Animator>().SetInteger(Animator.StringToHash("Step"), 1);
                Gun2.GetComponent<Animator>().SetInteger(Animator.StringToHash("Step"), 1);
            }

            levelCreate.FastStart = true;
            // An x scale of -1 mirrors the ship horizontally, the same orientation the timed intro
            // sets at handover.
            MyShip.transform.localScale = new Vector3(-1, 1, 1);
            MyShip.transform.localRotation = Quaternion.identity;
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<StartLevel>().enabled = false;
            if (Peoples)
                Peoples.SetActive(true);
            levelCreate.Takeoff = true;
            Magazin.GetComponent<Bomb_Magazine>().AllBomb();
            MyShip.GetComponent<Animator>().enabled = true;
            ShipMain.GetComponent<Animator>().enabled = true;
            MyShip.GetComponent<BoxCollider2D>().enabled = true;
            ShipMain.GetComponent<BoxCollider2D>().enabled = true;
            Pilot.GetComponent<BoxCollider2D>().enabled = true;
            Pilot.GetComponent<Pilot>().enabled = true;
            MyShip.GetComponent<Aircraft>().enabled = true;
            MyShip.GetComponent<SoundAiroControll>().enabled = true;
            // The echo source at index 3 plays the engine-start clip, then its clip is swapped and
            // Play is called again, so the source ends on the looped flight clip with centred pan.
            levelCreate.AudioEcho[3].GetComponent<AudioSource>().clip = levelCreate.Start_engine;
            levelCreate.AudioEcho[3].GetComponent<AudioSource>().panStereo = 0.8f;
            levelCreate.AudioEcho[3].GetComponent<AudioSource>().Play();
            levelCreate.AudioEcho[3].GetComponent<AudioSource>().clip = levelCreate.Letim;
            levelCreate.AudioEcho[3].GetComponent<AudioSource>().panStereo = 0f;
            levelCreate.AudioEcho[3].GetComponent<AudioSource>().loop = true;
            levelCreate.AudioEcho[3].GetComponent<AudioSource>().Play();
        }
    }

    public bool startEngine;
    public bool forLeft;
    public bool Step1;
    public bool Step2;
    public bool Step3;
    public bool Step4;
    public bool Step5;
    public bool Step6;
    public bool Step7;
    public bool fastLevel;

    void Update()
    {
        // While paused the countdown holds and the else branch disables this object's animator,
        // freezing the intro animation; the first unpaused frame turns it back on.
        if (!levelCreate.Pause)
        {
            if (!gameObject.GetComponent<Animator>().enabled)
                gameObject.GetComponent<Animator>().enabled = true;
            MyTime -= Time.deltaTime;
            if (!startEngine)
            {
                // With MyTime at 100 this fires on the first unpaused frame, since any positive
                // deltaTime takes it below 100.
                if (MyTime < 100f)
                {
                    levelCreate.AudioEcho[3].GetComponent<AudioSource>().clip = levelCreate.Start_engine;
                    levelCreate.AudioEcho[3].GetComponent<AudioSource>().panStereo = 0f;
                    levelCreate.AudioEcho[3].GetComponent<AudioSource>().Play();
                    startEngine = true;
                }
            }

            // The stages are separate ifs, so one long frame can fire several at once, and each
            // flag stops its stage repeating. Counting from 100: stage 1 at 4 s, stage 2 at 5 s,
            // acceleration with the looped flight sound at 6 s, SoundAiroControll at 12.5 s.
            if (!Step1 && MyTime < 96f)
            {
                levelCreate.AudioEcho[3].GetComponent<AudioSource>().panStereo = 0f;
                Step1 = true;
                if (Bird)
                    Bird.SetActive(true);
            }

            if (!Step2 && MyTime < 95f)
            {
                Step2 = true;
                if (Bird)
                    Bird.SetActive(true);
                // Only Pack2 clears FaraonFoot's Up animator flag here.
                if (Pack2){FaraonFoot.GetComponent<Animator>().SetBool(Animator.StringToHash("Up"), false);}
            }

            if (!Step3 && MyTime < 94f)
            {
                Step3 = true;
                gameObject.GetComponent<Animator>().SetBool(Animator.StringToHash("Acceleration"), true);
                levelCreate.AudioEcho[3].GetComponent<AudioSource>().clip = levelCreate.Letim;
                levelCreate.AudioEcho[3].GetComponent<AudioSource>().panStereo = 0f;
                levelCreate.AudioEcho[3].GetComponent<AudioSource>().loop = true;
                levelCreate.AudioEcho[3].GetComponent<AudioSource>().Play();
            }

            if (!forLeft)
            {
                if (MyTime < 87.5f)
                {
                    MyShip.GetComponent<SoundAiroControll>().enabled = true;
                    forLeft = true;
                }
            }

            // The Takeoff animation starts once the ship's local x is 9 or less, independent of
            // the countdown.
            if (!Step4)
            {
                if (MyShip.transform.localPosition.x <= 9f)
                {
                    Step4 = true;
                    gameObject.GetComponent<Animator>().SetBool(Animator.StringToHash("Takeoff"), true);
                }
            }

            if (!Step5)
            {
                // Handover repeats the re-enabling done by the skip path in Start, jumps the ship
                // animator to the end (normalized time 1) of its Air2 state, and disables this
                // component, so the block runs once.
                if (MyTime < LastTime)
                {
                    Step5 = true;
                    MyShip.transform.localScale = new Vector3(-1, 1, 1);
                    MyShip.GetComponent<Animator>().enabled = true;
                    ShipMain.GetComponent<Animator>().enabled = true;
                    MyShip.GetComponent<BoxCollider2D>().enabled = true;
                    ShipMain.GetComponent<BoxCollider2D>().enabled = true;
                    Pilot.GetComponent<BoxCollider2D>().enabled = true;
					Pilot.GetComponent<Pilot>().enabled = true;
                    MyShip.GetComponent<Aircraft>().enabled = true;
                    if (Peoples)
                        Peoples.SetActive(true);
                    levelCreate.Takeoff = true;
                    MyShip.GetComponent<Animator>().Play("Air2", 0, 1f);
                    gameObject.GetComponent<Animator>().enabled = false;
                    gameObject.GetComponent<StartLevel>().enabled = false;
                    // Boss activation here depends on Boss being assigned, not on thisBoss as in
                    // Start.
                    if (Boss){
                        BossBody.GetComponent<AudioSource>().enabled = true;
                        BossBody.GetComponent<AudioSource>().Play();
                        BossBody.GetComponent<B1_body>().enabled = true;
                        Gun1.GetComponent<Animator>().SetInteger(Animator.StringToHash("Step"), 1);
                        Gun2.GetComponent<Animator>().SetInteger(Animator.StringToHash("Step"), 1);}


                    // Pack2 replaces the mirrored scale set at the top of this block with (1,1,1)
                    // and clears the ship's world rotation.
                    if (Pack2)
                    {
                        MyShip.transform.rotation = Quaternion.identity;
                        ShipMain.transform.localScale = new Vector3(1, 1, 1);
                        MyShip.transform.localScale = new Vector3(1, 1, 1);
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
            if (gameObject.GetComponent<Animator>().enabled)
                gameObject.GetComponent<Animator>().enabled = false;
        }
    }
}
