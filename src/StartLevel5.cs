/*
 * Runs the level's scripted opening. Start gives the three clips to LevelCreate and then decides
 * fastLevel, which is true when the saved "_Landing" is 0 or the pack is 5. When fastLevel is set,
 * ship control and colliders are switched off and Update plays a timed sequence. Otherwise the end
 * state of that sequence is applied at once and this component disables itself. In Update, MyTime
 * counts down from 100 while the level is unpaused, and latched Step flags fire each stage once.
 * Step6 hands the ship back to the player.
 */
using UnityEngine;

public class StartLevel5 : MonoBehaviour {

    /// <summary>
    /// The clips are stored on LevelCreate in Start. Update later plays them back from its
    /// Start_engine and Letim fields.
    /// </summary>
    public AudioClip StartEngine;
    public AudioClip Letim;
    public AudioClip Lending;

    public GameObject SpeedTrain;

    /// <summary>
    /// Enables the boss parts of both paths: the timed slime spawns in Update and the LookAtAir and
    /// TentaclesChtulhu setup.
    /// </summary>
    public bool Boss;
    public GameObject Boss1;
    public GameObject Boss2;
    public GameObject Boss3;
    public GameObject Boss4;
    public GameObject PTC_controller;
    public GameObject Boss1Color;
    public GameObject Boss2Color;
    public GameObject Boss3Color;
    public GameObject Boss4Color;

    public GameObject StartUfo;
    public GameObject StartUfoChild;
    public GameObject Slime1Obj;
    public GameObject Slime2Obj;
    public GameObject Slime3Obj;
    public GameObject Slime4Obj;
    /// <summary>
    /// Each flag latches once its slime has been activated, so SetActive(true) runs a single time.
    /// </summary>
    public bool Slime1;
    public bool Slime2;
    public bool Slime3;
    public bool Slime4;
    /// <summary>
    /// These are compared against MyTime, which starts at 100. For example, 95 shows the slime
    /// about 5 seconds of unpaused time after the sequence starts.
    /// </summary>
    public float TimeSlime1;
    public float TimeSlime2;
    public float TimeSlime3;
    public float TimeSlime4;
    public GameObject MyShip;
    public GameObject ShipMain;
    public GameObject Pilot;
    public GameObject Peoples;
    public GameObject Bird;
    public GameObject Magazin;

    /// <summary>
    /// Pack5 sets LastTime in Start, Pack4 changes the final ship scales in Step6, and PackB
    /// rescales StartUfoChild.
    /// </summary>
    public bool Pack1;
    public bool Pack2;
    public bool Pack3;
    public bool Pack4;
    public bool Pack5;
    public bool PackB;
    /// <summary>
    /// MyTime threshold for Step6, the takeoff handover. It is overwritten with 94 when Pack5 is
    /// set.
    /// </summary>
    public float LastTime;
    public GameObject[] Birdflock;
    public int TotalBirdflock;
    /// <summary>
    /// Each flag latches true after its stage fires, except that Step5 clears Step6 so that the
    /// handover can still run after takeoff starts.
    /// </summary>
    public bool Step1;
    public bool Step2;
    public bool Step3;
    public bool Step4;
    public bool Step5;
    public bool Step6;
    public bool Step7;
    public bool Chassis;
    public bool fastLevel;

    LevelCreate levelCreate;

    /// <summary>
    /// Countdown shared by every timed stage. It decreases only while the level is unpaused.
    /// </summary>
    public float MyTime = 100;

    void MixBirdflock()
    {

        int one = 2;
        Random.Range(0, TotalBirdflock);
        Vector3 temporary = Birdflock[one].transform.position;
        
    }


    void Awake()
    {
        // The lookup happens in Awake so that levelCreate is ready before Start writes the clips.
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
    }

	void Start () {
        levelCreate.Start_engine = StartEngine;
        levelCreate.Letim = Letim;
        levelCreate.Landing = Lending;
        if (Pack5)
        {
            // With LastTime 94, the handover can fire about 6 seconds of unpaused time after
            // Update begins.
            LastTime = 94;
        }

        // A missing "_Landing" key leaves fastLevel at its inspector value.
        if (PlayerPrefs.HasKey("_Landing"))
        {
            if (PlayerPrefs.GetInt("_Landing") == 0)
            {
                fastLevel = true;
            }
        }
        if (levelCreate.MyPack == 5)
        {
            fastLevel = true;
        }


        
        // In this path the ship cannot be flown and cannot collide until Step6 turns these back
        // on.
        if (fastLevel)
        {
            MyShip.GetComponent<Animator>().enabled = false;
            MyShip.GetComponent<BoxCollider2D>().enabled = false;
            ShipMain.GetComponent<BoxCollider2D>().enabled = false;
            this.Pilot.GetComponent<BoxCollider2D>().enabled = false;

            this.Pilot.GetComponent<Pilot>().enabled = false;           
            MyShip.GetComponent<Aircraft>().enabled = false;
             
        }
        else
        {
            
            // The skip path raises FastStart on LevelCreate and on PTC_main, and applies the same
            // handover that Step6 would.
            levelCreate.FastStart = true;
            MyShip.transform.localScale = new Vector3(-1, 1, 1);
            ShipMain.transform.localScale = new Vector3(1, 1, 1);
            MyShip.transform.localRotation = Quaternion.identity;
            
            this.gameObject.GetComponent<Animator>().enabled = false;
            // Disabling this component inside Start means Update never runs, so none of the timed
            // stages or slimes fire in this path.
            this.gameObject.GetComponent<StartLevel5>().enabled = false;
            if (Peoples)
            {
                Peoples.SetActive(true);                
            }
            levelCreate.Takeoff = true;
            StartUfo.SetActive(false);

            Magazin.GetComponent<Bomb_Magazine>().AllBomb();
            MyShip.GetComponent<Animator>().enabled = true;
            ShipMain.GetComponent<Animator>().enabled = true;
            MyShip.GetComponent<BoxCollider2D>().enabled = true;
            ShipMain.GetComponent<BoxCollider2D>().enabled = true;
            MyShip.GetComponent<SoundAiroControll>().enabled = true;
            this.Pilot.GetComponent<BoxCollider2D>().enabled = true;

            this.Pilot.GetComponent<Pilot>().enabled = true;
            MyShip.GetComponent<Aircraft>().enabled = true;

            // Only looping is set here. The clip already on AudioEcho[3] is not replaced, unlike
            // in Step6.
            levelCreate.AudioEcho[3].GetComponent<AudioSource>().loop = true;

            if (Boss)
            {
                Debug.Log("BossActive");
                Boss1.GetComponent<LookAtAir>().enabled = true;
                Boss2.GetComponent<LookAtAir>().enabled = true;
                Boss3.GetComponent<LookAtAir>().enabled = true;
                Boss4.GetComponent<LookAtAir>().enabled = true;

                Slime1Obj.SetActive(false);
                Slime2Obj.SetActive(false);
                Slime3Obj.SetActive(false);
                Slime4Obj.SetActive(false);

                // Unlike the Step6 handover, this path also resets MyStep to 0 on each tentacle.
                Boss1Color.GetComponent<TentaclesChtulhu>().bossStep = 3;
                Boss2Color.GetComponent<TentaclesChtulhu>().bossStep = 3;
                Boss3Color.GetComponent<TentaclesChtulhu>().bossStep = 3;
                Boss4Color.GetComponent<TentaclesChtulhu>().bossStep = 3;

                Boss1Color.GetComponent<TentaclesChtulhu>().MyStep = 0;
                Boss2Color.GetComponent<TentaclesChtulhu>().MyStep = 0;
                Boss3Color.GetComponent<TentaclesChtulhu>().MyStep = 0;
                Boss4Color.GetComponent<TentaclesChtulhu>().MyStep = 0;

                Boss1Color.GetComponent<TentaclesChtulhu>().enabled = true;
                Boss2Color.GetComponent<TentaclesChtulhu>().enabled = true;
                Boss3Color.GetComponent<TentaclesChtulhu>().enabled = true;
                Boss4Color.GetComponent<TentaclesChtulhu>().enabled = true;


            }
            PTC_controller.GetComponent<PTC_main>().FastStart = true;
        }

         


	}
	
	// Update is called once per frame
	void Update () {

        if (!levelCreate.Pause)
        {         

            // Turns the Animator back on after a pause, since the paused branch at the bottom
            // disables it.
            if (!this.gameObject.GetComponent<Animator>().enabled)
            {
                this.gameObject.GetComponent<Animator>().enabled = true;
            }
            
            MyTime -= Time.deltaTime;


            if (!Step1)
            {
                // MyTime begins at 100, so this fires on the first unpaused frame. It freezes the
                // intro Animator at speed 0 until Step5 releases it.
                if (MyTime < 100f)
                {
                    MyShip.transform.localScale = new Vector3(1, 1, 1);
                    ShipMain.transform.localScale = new Vector3(1, 1, 1);
                    this.gameObject.GetComponent<Animator>().speed = 0;

                    Step1 = true;
                }
            }

            if (!Step2)
            {
                // Fires about 1.2 seconds after the countdown begins and plays the engine clip on
                // AudioEcho[3].
                if (MyTime < 98.8f)
                {
                    Step2 = true;

                    levelCreate.AudioEcho[3].GetComponent<AudioSource>().clip = levelCreate.Start_engine;
                    levelCreate.AudioEcho[3].GetComponent<AudioSource>().Play();
                    if (Pack2)
                    {
                    }
                   
                }
            }

            if (!Step3)
            {
                if (MyTime < 92f)
                {
                    Step3 = true;                    
                 
                }
            }
            if (Boss)
            {

                // Each slime is checked separately, so with unordered TimeSlime values the slimes
                // still each appear once, at their own time.
                if (!Slime1)
                {
                    if (MyTime < TimeSlime1)
                    {
                        Slime1 = true;
                        Slime1Obj.SetActive(true);

                    }
                }

                if (!Slime2)
                {
                    if (MyTime < TimeSlime2)
                    {
                        Slime2 = true;
                        Slime2Obj.SetActive(true);

                    }
                }

                if (!Slime3)
                {
                    if (MyTime < TimeSlime3)
                    {
                        Slime3 = true;
                        Slime3Obj.SetActive(true);

                    }
                }

                if (!Slime4)
                {
                    if (MyTime < TimeSlime4)
                    {
                        Slime4 = true;
                        Slime4Obj.SetActive(true);

                    }
                }
            }
            if (!Step4)
            {
                if (MyTime < 90f)
                {
                    Step4 = true;
                    
                    
                }
            }

            if (!Step5)
            {
                // This stage depends on position rather than time. It fires once MyShip's local x
                // is at or below 9, then resumes the Animator at speed 1 and sets its "Takeoff"
                // bool.
                if ((this.MyShip.transform.localPosition.x <= 9))
                {
                    Step5 = true;
                    // Clearing Step6 here lets the handover fire even if Step6 started out true.
                    Step6 = false;
                    this.gameObject.GetComponent<Animator>().speed = 1;
                    this.gameObject.GetComponent<Animator>().SetBool("Takeoff", true);
                }
            }
            if (!Chassis)
            {
                if (MyTime < 90f)
                {
                    Chassis = true;
                    
                    
                }
            }
            if (!Step6)
            {
                
                // Needs both Step6 false and MyTime below LastTime. If Step6 starts true, the
                // handover waits for Step5.
                if (MyTime < LastTime)
                {
                    levelCreate.AudioEcho[3].GetComponent<AudioSource>().clip = levelCreate.Letim;
                    levelCreate.AudioEcho[3].GetComponent<AudioSource>().Play();
                    // Switches AudioEcho[3] to the looping flight clip in place of the engine
                    // clip.
                    levelCreate.AudioEcho[3].GetComponent<AudioSource>().loop = true;

                    Step6 = true;
                    Debug.Log("step6");
                    MyShip.transform.localScale = new Vector3(-1, 1, 1);

                    if (PackB)
                    {
                        StartUfoChild.transform.localScale = new Vector3(1, 1, 1);
                    }
                    
                    MyShip.GetComponent<Animator>().enabled = true;
                    ShipMain.GetComponent<Animator>().enabled = true;
                    MyShip.GetComponent<BoxCollider2D>().enabled = true;
                    ShipMain.GetComponent<BoxCollider2D>().enabled = true;
                    this.Pilot.GetComponent<BoxCollider2D>().enabled = true;

                    this.Pilot.GetComponent<Pilot>().enabled = true;
                    MyShip.GetComponent<Aircraft>().enabled = true;
                    if (Peoples)
                    {
                        Peoples.SetActive(true);
                    }
                    levelCreate.Takeoff = true;
                    // Normalised time 1 starts the "Air2" state at its end rather than playing it
                    // through.
                    MyShip.GetComponent<Animator>().Play("Air2",0,1);                    
                    MyShip.GetComponent<SoundAiroControll>().enabled = true;
                    this.gameObject.GetComponent<Animator>().enabled = false;
                    // After this, Update no longer runs, so this whole block executes once.
                    this.gameObject.GetComponent<StartLevel5>().enabled = false;
                    if (Boss)
                    {
                        Boss1.GetComponent<LookAtAir>().enabled = true;
                        Boss2.GetComponent<LookAtAir>().enabled = true;
                        Boss3.GetComponent<LookAtAir>().enabled = true;
                        Boss4.GetComponent<LookAtAir>().enabled = true;

                        Slime1Obj.SetActive(false);
                        Slime2Obj.SetActive(false);
                        Slime3Obj.SetActive(false);
                        Slime4Obj.SetActive(false);

                        Boss1Color.GetComponent<TentaclesChtulhu>().bossStep = 3;
                        Boss2Color.GetComponent<TentaclesChtulhu>().bossStep = 3;
                        Boss3Color.GetComponent<TentaclesChtulhu>().bossStep = 3;
                        Boss4Color.GetComponent<TentaclesChtulhu>().bossStep = 3;

                        Boss1Color.GetComponent<TentaclesChtulhu>().enabled = true;
                        Boss2Color.GetComponent<TentaclesChtulhu>().enabled = true;
                        Boss3Color.GetComponent<TentaclesChtulhu>().enabled = true;
                        Boss4Color.GetComponent<TentaclesChtulhu>().enabled = true;
                    }
                    if (Pack4)
                    {
                        // Pack4 overrides the scales set earlier in this block, leaving ShipMain
                        // mirrored and MyShip at scale 1.
                        ShipMain.transform.localScale =new Vector3(-1,1,1);
                        MyShip.transform.localScale = new Vector3(1, 1, 1);
                    }
                    else
                    {
                        if (Pack3)
                        {
                            
                        }
                        else
                        {
                            if (Pack4)
                            {
                                
                            }
                            else
                            {


                                if (Pack5)
                                {


                                }
                                else
                                {
                                    if (PackB)
                                    {
                                    }

                                }
                            }
                        }
                    }
                }

             }
        }
        else
        {
            // While paused, the intro Animator is switched off so the scripted motion halts along
            // with MyTime.
            if (this.gameObject.GetComponent<Animator>().enabled)
            {
                this.gameObject.GetComponent<Animator>().enabled = false;
            }
        }
    }
}
