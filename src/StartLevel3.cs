/*
 * Runs the scripted takeoff at the start of a level and then hands control to the aircraft. Start
 * passes this object's clips to the LevelCreate found in Awake. When the saved _Landing value is
 * 0, Start keeps the ship inert so Update can play the timed sequence; otherwise it enables the
 * ship at once, sets the fast-start flags and disables itself. Update counts MyTime down from 100,
 * but only while LevelCreate is not paused, and fires one-shot stages guarded by the Step and
 * Chassis flags. The last stage, at LastTime, enables the ship and pilot and, when Boss is set,
 * the tentacle guns; it then disables this component and its Animator.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartLevel3 : MonoBehaviour
{

    public AudioClip StartEngine;
    public AudioClip Letim;
    public AudioClip Lending;    

    /// <summary>
    /// Lowered by Time.deltaTime only in unpaused frames; the stage thresholds in Update (100, 99,
    /// 96, 95, 94 and LastTime) are all compared against it.
    /// </summary>
    public float MyTime=100;
    public bool Boss;
    public GameObject Gun1;
    public GameObject Gun2;
    public GameObject Gun3;

    public GameObject ColorGun1;
    public GameObject ColorGun2;
    public GameObject ColorGun3;
    /// <summary>
    /// Boss gun phase from 0 to 3, written only in Update within this class.
    /// </summary>
    public int StepGun;

    public GameObject MyShip;
    public GameObject ShipMain;
    public GameObject Pilot;
    public GameObject Peoples;
    public GameObject Bird;
    public GameObject Magazin;
    public GameObject PTC_controller;
   

    public bool Pack1;
    public bool Pack2;
    public bool Pack3;
    public bool Pack4;
    public bool Pack5;
    public bool PackB;

    /// <summary>
    /// MyTime value at which control is handed over; Start sets 84, 85 or 90 from the first of
    /// Pack1..Pack3 that is set, otherwise the serialized value stays.
    /// </summary>
    public float LastTime;

    public GameObject[] Birdflock;
    public int TotalBirdflock;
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
      /// Swaps the position of Birdflock[2] with a random flock member; integer Random.Range
      /// excludes the upper bound, so index2 is 0..TotalBirdflock-1, and when it is 2 nothing
      /// changes. Needs at least three entries and TotalBirdflock no larger than the array length.
      /// </summary>
      void MixBirdflock()
        {
            int index1 = 2;
            int index2 = Random.Range(0, TotalBirdflock);

            Vector3 tempPos=Birdflock[index1].transform.position;
            Birdflock[index1].transform.position = Birdflock[index2].transform.position;
            Birdflock[index2].transform.position = tempPos;

        }

    private void Awake()
    {
        // Looked up in Awake so the reference exists before this object's Start reads it; without
        // a "Level" object the GetComponent call throws a NullReferenceException.
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
    }

    // Start is called before the first frame update
    void Start()
    {
        levelCreate.Start_engine=StartEngine;
        levelCreate.Letim=Letim;
        levelCreate.Landing=Lending;

        // Only the first of Pack1..Pack3 that is set chooses LastTime; Pack4, Pack5 and PackB are
        // not read in this class.
        if (Pack1)
        {
            LastTime = 84;
        }
        else
        if (Pack2)
        {
            LastTime = 85;
        }
        else
        if (Pack3)
        {
            LastTime = 90;
        }

        // A missing key leaves fastLevel as serialized; only a stored 0 forces the timed sequence.
        if (PlayerPrefs.HasKey("_Landing"))
        {
            if (PlayerPrefs.GetInt("_Landing") == 0)
            {
                fastLevel = true;
            }
        }

        // With fastLevel the ship stays disabled and Update plays the timed takeoff; the else
        // branch jumps straight to the state the Step6 stage would otherwise produce.
        if (fastLevel)
        {
            MyShip.GetComponent<Animator>().enabled = false;
            MyShip.GetComponent<BoxCollider2D>().enabled = false;
            ShipMain.GetComponent<BoxCollider2D>().enabled = false;
            Pilot.GetComponent<BoxCollider2D>().enabled = false;
            Pilot.GetComponent<Pilot>().enabled = false;
            MyShip.GetComponent<Aircraft>().enabled = false;
        }
        else
        {
            levelCreate.FastStart=true;
            
            // Faces the ship the same way the Step6 stage leaves it.
            MyShip.transform.localScale = new Vector3(-1, 1, 1);
            gameObject.GetComponent<Animator>().enabled = false;
            // Disabling this component inside Start stops Update, so none of the timed stages run
            // on this path.
            gameObject.GetComponent<StartLevel3>().enabled = false;
            if (Peoples)
            {
                Peoples.SetActive(true);
            }

            levelCreate.Takeoff=true;
            ShipMain.GetComponent<Animator>().SetInteger("Step",2);
            Magazin.GetComponent<Bomb_Magazine>().AllBomb();

            MyShip.GetComponent<Animator>().enabled = true;
            ShipMain.GetComponent<Animator>().enabled = true;
            MyShip.GetComponent<BoxCollider2D>().enabled = true;
            ShipMain.GetComponent<BoxCollider2D>().enabled = true;
            MyShip.GetComponent<SoundAiroControll>().enabled = true;
            Pilot.GetComponent<BoxCollider2D>().enabled = true;
            Pilot.GetComponent<Pilot>().enabled = true;
            MyShip.GetComponent<Aircraft>().enabled = true;

            levelCreate.AudioEcho[3].GetComponent<AudioSource>().loop = true;
            if (Boss)
            {
                Gun1.GetComponent<LookAtAir>().MaxX = 100;
                Gun2.GetComponent<LookAtAir>().MaxX = 100;
                Gun3.GetComponent<LookAtAir>().MaxX = 100;

                // Integer Random.Range excludes the maximum, so stepR is -1, 0 or 1; each
                // following gun gets the next value, wrapping 1 back to -1. Example: a start of 0
                // gives 0, 1, -1, so the three tentacles always get distinct offsets.
                int stepR = Random.Range(-1,2);

                ColorGun1.GetComponent<TentaclesChtulhu>().MyStep=stepR;                
                stepR++;
                if(stepR>1)
                {
                    stepR=-1;
                }
                ColorGun2.GetComponent<TentaclesChtulhu>().MyStep=stepR;
                stepR++;
                if(stepR>1)
                {
                    stepR=-1;
                }
                ColorGun3.GetComponent<TentaclesChtulhu>().MyStep=stepR;

                ColorGun1.GetComponent<TentaclesChtulhu>().enabled=true;
                ColorGun2.GetComponent<TentaclesChtulhu>().enabled=true;
                ColorGun3.GetComponent<TentaclesChtulhu>().enabled=true;

            }
            // Passes the fast-start state on to PTC_main as well.
            PTC_controller.GetComponent<PTC_main>().FastStart=true;
            PTC_controller.GetComponent<PTC_main>().nameFastLevel="Aircraft3_2 ";
        }
    }

    // Update is called once per frame
    void Update()
    {
       // While paused nothing advances: MyTime stays put and the else branch stops this object's
       // Animator, which the first unpaused frame turns back on.
       if(!levelCreate.Pause)
       {
        if(gameObject.GetComponent<Animator>().enabled==false)
        {
            gameObject.GetComponent<Animator>().enabled=true;
        }

        MyTime-=Time.deltaTime;



       // MyTime drops below 100 on the first unpaused frame with a positive deltaTime, so this
       // runs almost at once; speed 0 holds this object's animation until Step2 resumes it at 0.8.
       if (!Step1)
        {   
            if (MyTime < 100)
            {
                MyShip.transform.localScale = new Vector3(1, 1, 1);
                ShipMain.transform.localScale = new Vector3(1, 1, 1);

                levelCreate.AudioEcho[3].GetComponent<AudioSource>().clip=levelCreate.Start_engine;
                levelCreate.AudioEcho[3].GetComponent<AudioSource>().Play();                
                gameObject.GetComponent<Animator>().speed=0;
                Step1 = true;
                Bird.SetActive(true);
            }
        }

        if(Boss)
        {
         // Only the first change is time-based at 93.2; both later changes need MyTime below 10,
         // so 3 follows 2 a frame after it.
         if (StepGun == 0 && MyTime < 93.2f)
            {
                StepGun = 1;
            }
         else
         if (StepGun == 1 && MyTime < 10)
            {
                StepGun = 2;
            }

         else
         if (StepGun == 2 && MyTime < 10)
            {
                StepGun = 3;

            }
        }

        if (!Step2  && MyTime < 99)
        {
            Step2 = true;
            gameObject.GetComponent<Animator>().speed=0.8f;
            Bird.SetActive(true);
        }
        // Switches the looping channel AudioEcho[3] from the engine start clip to the Letim clip.
        if (!Step3 && MyTime < 96)
        {
            levelCreate.AudioEcho[3].GetComponent<AudioSource>().clip=levelCreate.Letim;
            levelCreate.AudioEcho[3].GetComponent<AudioSource>().Play();
            levelCreate.AudioEcho[3].GetComponent<AudioSource>().loop=true;
            Step3 = true;
            ShipMain.GetComponent<Animator>().speed=1.5f;
        }
        if (!Step4 && MyTime < 94)
        {
            Step4 = true;
        }

        // Checked every frame until the ship's local x reaches 9 or less, independent of MyTime;
        // it sets the Takeoff parameter once.
        if(!Step5)
        {
            if(MyShip.transform.localPosition.x<=9)
            {
                Step5=true;
                Step6=false;
                gameObject.GetComponent<Animator>().SetBool("Takeoff",true);
            }
        }

        // Below 95 the ship's Animator runs at double speed with Step set to 2.
        if(!Chassis && MyTime<95)
        {
            Chassis=true;
            ShipMain.GetComponent<Animator>().speed=2;
            ShipMain.GetComponent<Animator>().SetInteger("Step",2);
            
        }

        // Hand-over stage: with LastTime 84 (Pack1) it fires after about 16 seconds of unpaused
        // play. It mirrors the non-fast branch of Start, then disables this component and its
        // Animator so nothing here runs again.
        if (!Step6 && MyTime < LastTime)
        {
            gameObject.GetComponent<Animator>().speed=1;
            Step6 = true;
            Debug.Log("step6");
            MyShip.transform.localScale = new Vector3(-1, 1, 1);
            MyShip.GetComponent<Animator>().enabled = true;
            ShipMain.GetComponent<Animator>().enabled = true;
            MyShip.GetComponent<BoxCollider2D>().enabled = true;
            ShipMain.GetComponent<BoxCollider2D>().enabled = true;
              // Normalized time 1 starts Air2 at its end rather than its beginning.
              MyShip.GetComponent<Animator>().Play("Air2",0,1);
            Pilot.GetComponent<BoxCollider2D>().enabled = true;
            Pilot.GetComponent<Pilot>().enabled = true;
            MyShip.GetComponent<Aircraft>().enabled = true;

            if (Peoples)
            {
                Peoples.SetActive(true);
            }

            levelCreate.Takeoff=true;

            if(Boss)
            {
                Gun1.GetComponent<LookAtAir>().MaxX=100;
                Gun2.GetComponent<LookAtAir>().MaxX=100;
                Gun3.GetComponent<LookAtAir>().MaxX=100;

                 // Same -1, 0, 1 rotation as in Start.
                 int stepR = Random.Range(-1,2);
                ColorGun1.GetComponent<TentaclesChtulhu>().MyStep=stepR;                
                stepR++;
                if(stepR>1)
                {
                    stepR=-1;
                }
                ColorGun2.GetComponent<TentaclesChtulhu>().MyStep=stepR;
                stepR++;
                if(stepR>1)
                {
                    stepR=-1;
                }
                ColorGun3.GetComponent<TentaclesChtulhu>().MyStep=stepR;

                ColorGun1.GetComponent<TentaclesChtulhu>().enabled=true;
                ColorGun2.GetComponent<TentaclesChtulhu>().enabled=true;
                ColorGun3.GetComponent<TentaclesChtulhu>().enabled=true;
            }

            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<StartLevel3>().enabled = false;

            if (Pack2)
            {
                // Pack2 hands over with the ship level again.
                MyShip.transform.rotation=Quaternion.identity;
                ShipMain.transform.localScale = new Vector3(1, 1, 1);
                MyShip.transform.localScale = new Vector3(1, 1, 1);
                
            }
        }
       }
       else
       {
        if(gameObject.GetComponent<Animator>().enabled==true)
        {
            gameObject.GetComponent<Animator>().enabled=false;
        }
       }

    }
}
