/*
 * Runs a bomber ship that flies back and forth across the level, steps down after hits on a
 * trigger named "Terra", and drops bombs at the level's centre x when input allows. Awake caches
 * LevelCreate, Bomb_Magazine and GamePrefabs by scene object name, so objects named "Level",
 * "Prefabs" and "Bomb_Magazine" must exist. The flag LevelCreate.NowBomb, Bomb_Magazine.Reloading
 * and the local BombDown and ICanBomb flags decide when the next bomb may fall. The PlayerPrefs
 * keys "_Descentless" and "_Megastrike" change descent and dropping, except that pack 5 keeps the
 * normal rules.
 */
using UnityEngine;

public class Aircraft : MonoBehaviour {

    /// <summary>
    /// Per-pack switches set in the inspector: Pack1 and Pack2 pick the turn bounds in Start and
    /// the landing check in Update, Pack3 unparents BodyShip on landing, and Pack5 swaps the bomb
    /// sprite.
    /// </summary>
    public bool Pack1;
    public bool Pack2;
    public bool Pack3;
    public bool Pack4;
    public bool Pack5;
    public bool PackB;
    /// <summary>
    /// In Pack2, every "Terra" hit hides Terra2 and shows Terra.
    /// </summary>
    public GameObject Terra;
    public GameObject Terra2;
    /// <summary>
    /// When set, bombs are not parented under MainHouses, and each descent step advances bossStep
    /// and pushes it to BossObj1 and BossObj2.
    /// </summary>
    public bool Boss;
    public GameObject BossObj1;
    public GameObject BossObj2;
    public Sprite AstroBomb;

    [Tooltip("")]
    public GameObject Bomb;
    [Tooltip("")]
    public GameObject ShipDown;
    [Tooltip("")]
    public GameObject ShipUp;
    [Tooltip("")]
    public GameObject Ship;
    [Tooltip("")]
    public GameObject Level;
    [Tooltip("")]
    public GameObject CentrPref;
    [Tooltip("")]
    public GameObject Whirlwind;
    [Tooltip("")]
    public GameObject LM;
    [Tooltip("")]
    public GameObject BodyShip;
    [Tooltip("")]
    public float StepDown;
    [Tooltip("")]
    public bool BombDown;
    [Tooltip("")]
    public float thrust;
    [Tooltip("")]
    public Rigidbody rb;
    [Tooltip("")]
    public Animator anim;
    [Tooltip("")]
    public Vector3 VectorEnd;    
    [Tooltip("")]
    public float VectorT;
    [Tooltip("")]
    public float Scale = 1f;
    [Tooltip("")]
    public float VectorDirection;
    [Tooltip("")]
    public float CountCircle;
    Bomb_Magazine bomb_Magazine;
    /// <summary>
    /// Starts at 1, so the first boss descent sends Step 2.
    /// </summary>
    public int bossStep = 1;
    /// <summary>
    /// Set on each drop and cleared only once no key is held, so holding a key down yields one
    /// bomb.
    /// </summary>
    public bool ICanBomb;
    public int NowHeight = 11;
    LevelCreate levelCreate;
    GamePrefabs gamePrefabs;
    /// <summary>
    /// Turn bounds checked in OnTriggerEnter2D. Start overwrites them for Pack1 and Pack2, and any
    /// other pack keeps its inspector values.
    /// </summary>
    public float LeftMin;
    public float LeftMax;
    public float RightMin;
    public float RightMax;
    /// <summary>
    /// Replaces the inspector's Bomb, Whirlwind and LM with the GamePrefabs versions, so edits to
    /// those three fields in the inspector have no effect.
    /// </summary>
    void Awake ()
    {

       
        gamePrefabs = GameObject.Find("Prefabs").GetComponent<GamePrefabs>();
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
        bomb_Magazine = GameObject.Find("Bomb_Magazine").GetComponent<Bomb_Magazine>();
        Bomb = gamePrefabs.Bomb;
        Whirlwind = gamePrefabs.Whirlwind;
        LM = gamePrefabs.LM;
    }
    // Use this for initialization
    void Start () {
        // Pack1 example: with LeftMin -16 and the rest 0, a hit at x 3 while scale.x is -1 flips
        // the scale to 1. A hit at x -17 while scale.x is 1 flips it to -1.
        if (Pack1)
        { 
            LeftMin = -16;
            LeftMax = 0;
            RightMin = 0;
            RightMax = 0;
           
        }
        else if (Pack2)
        {
            // Pack2: the scale flips to 1 only past x 20 while facing -1, and flips to -1 only
            // below x 9 while facing 1.
            LeftMin = 9;
            LeftMax = 0;
            RightMin = 20;
            RightMax = 0;
        }
        GameObject PrefBomb;
        // Bombs always spawn at LevelCreate.Centre in x and at the Ship's height and depth.
        Vector3 Pos = new Vector3(Level.GetComponent<LevelCreate>().Centre, Ship.transform.position.y, Ship.transform.position.z);
        {
            // Builds and configures a bomb the same way Update does, and then destroys it at 114.
            // The configuration also sets LevelCreate.NowBomb to true, and that flag stays set
            // after the object is gone.
            PrefBomb = Instantiate(Bomb, Pos, Ship.transform.rotation) as GameObject;
            if (Pack5)
            {
                PrefBomb.GetComponent<SpriteRenderer>().sprite = AstroBomb;
            }
            if (!Boss)
            {
                // Normal bombs join the MainHouses hierarchy, while boss bombs stay at the scene
                // root.
                PrefBomb.transform.parent = levelCreate.MainHouses.transform;
            }
            PrefBomb.GetComponent<Bomb>().MyShip = gameObject;
            PrefBomb.GetComponent<Bomb>().Level = Level;

            PrefBomb.GetComponent<Rigidbody2D>().gravityScale = 2;
            levelCreate.NowBomb = true;
            // Copies the ship's scale, so the bomb's x sign (±1) matches the facing direction.
            PrefBomb.transform.localScale = this.transform.localScale;
        }
        // Unity carries out Destroy at the end of the frame, so the bomb never shows for a full
        // frame.
        Destroy(PrefBomb);
        anim = this.GetComponent<Animator>();
        // Flaps levels play the ship animation at 80% speed.
        if (levelCreate.Flaps)
        {
            anim.speed = 0.8f;
        }

    }
    /// <summary>
    /// Only a collider whose name is exactly "Terra" has any effect, and every such hit can turn
    /// the ship and lower it.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.name == "Terra")
        {
            if (Pack2)
            {
                Terra2.SetActive(false);
                Terra.SetActive(true);
            }
            // Flips sign on every hit: 1, then -1, then 1.
            Scale = Scale * -1;
            this.Level.GetComponent<LevelCreate>().checkInTime();
            // Enables Plane_Landing on the Ship once the level has started, runs FastStart, and
            // the general's timer is not active.
            if (!levelCreate.timeToGeneral && levelCreate.StarAllLevel && levelCreate.FastStart)
            {
                Ship.GetComponent<Plane_Landing>().enabled = true;
            }
            // Turning resets the scale to exactly ±1 and reverses VectorDirection, and the Run
            // animator flag tracks the facing.
            if (transform.position.x > RightMin && this.transform.localScale.x < RightMax)
            {
                anim.SetBool("Run", false);
                this.transform.localScale = new Vector3(1, 1, 1);
                VectorDirection = VectorDirection * -1;
            }
            else if (transform.position.x < LeftMin && this.transform.localScale.x > LeftMax)
            {
                anim.SetBool("Run", true);
                this.transform.localScale = new Vector3(-1, 1, 1);
                VectorDirection = VectorDirection * -1;
            }

            CountCircle++;

            if (levelCreate.Tank)
            {
                if (CountCircle % 2 == 0)
                {
                    // A descent is skipped only when "_Descentless" exists with a nonzero value
                    // and the pack is not 5.
                    if (!PlayerPrefs.HasKey("_Descentless") || levelCreate.MyPack == 5 || PlayerPrefs.GetInt("_Descentless") == 0)
                    {
                        Ship.transform.position = new Vector3(Ship.transform.position.x, Ship.transform.position.y - StepDown, Ship.transform.position.z);
                        // NowHeight starts at 11 and drops once per descent. It sets the landing
                        // bonus in Plane_Landing.
                        NowHeight--;
                    }

                    // The boss step advances on every even hit, even when "_Descentless"
                    // suppressed the descent above.
                    if (Boss)
                    {
                        Debug.Log("Boss");
                        bossStep++;
                        // Unity's object-to-bool test skips a BossObj1 that is unassigned or
                        // destroyed.
                        if (BossObj1)
                        {
                            Debug.Log("BossObj1");
                            if (bossStep == 2)
                            {
                                Debug.Log("bossStep == 2");
                                BossObj1.GetComponent<Animator>().SetInteger("Step", bossStep);
                                BossObj1.GetComponent<BossLastShoot>().NowColorLevel = bossStep;
                            }
                            else
                            {
                                BossObj1.GetComponent<Animator>().SetInteger("Step", bossStep);
                                BossObj1.GetComponent<BossLastShoot>().NowColorLevel = bossStep;
                            }

                        }
                        if (BossObj2)
                        {
                            if (bossStep == 2)
                            {
                                BossObj2.GetComponent<Animator>().SetInteger("Step", bossStep);
                            }
                            else
                            {
                                BossObj2.GetComponent<Animator>().SetInteger("Step", bossStep);
                            }
                        }


                    }
                }
            }
            else
            {
                // Without Tank, every "Terra" hit lowers the ship, subject to the same
                // "_Descentless" rule.
                if (!PlayerPrefs.HasKey("_Descentless") || levelCreate.MyPack == 5 || PlayerPrefs.GetInt("_Descentless") == 0)
                {
                    Ship.transform.position = new Vector3(Ship.transform.position.x, Ship.transform.position.y - StepDown, Ship.transform.position.z);
                    NowHeight--;
                }
                

                // Here the boss step advances on every hit, twice as fast as in Tank levels.
                if (Boss)
                {
                    bossStep++;
                    if (BossObj1)
                    {
                        if (bossStep == 2)
                        {
                            BossObj1.GetComponent<Animator>().SetInteger("Step", bossStep);
                            BossObj1.GetComponent<BossLastShoot>().NowColorLevel = bossStep;
                        }
                        else
                        {
                            BossObj1.GetComponent<Animator>().SetInteger("Step", bossStep);
                            BossObj1.GetComponent<BossLastShoot>().NowColorLevel = bossStep;
                        }
                    }
                    if (BossObj2)
                    {
                        if (bossStep == 2)
                        {
                            BossObj2.GetComponent<Animator>().SetInteger("Step", bossStep);
                        }
                        else
                        {
                            BossObj2.GetComponent<Animator>().SetInteger("Step", bossStep);
                        }
                    }
                }
               

            }
        }
    }
    /// <summary>
    /// Allows a drop only when the game is not paused and the pause button is not active, no bonus
    /// is running, no bomb is in play, no key has been held since the last drop, and
    /// LevelCreate.License is set.
    /// </summary>
    bool License()
    {
        if (!levelCreate.PauseButton && !levelCreate.Pause && !Level.GetComponent<LevelCreate>().Bonus_go&& !BombDown && !ICanBomb && Level.GetComponent<LevelCreate>().License)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    // Update is called once per frame
    void Update () {
        // Pack1 landing: once the general's timer is off, or the general faces -1 with the ship
        // more than 4 units to its right, a ship facing -1 outside FastStart starts landing. This
        // block runs again each frame while those conditions hold.
        if (Pack1)
        {
            if (!levelCreate.timeToGeneral || (levelCreate.Gen && levelCreate.TimeToGeneral <= 1 && levelCreate.Gen.transform.localScale.x == -1f && transform.position.x > levelCreate.Gen.transform.position.x + 4))
            {
                if (levelCreate.StarAllLevel && !levelCreate.Bonus_go)
                {
                    if (this.transform.localScale.x == -1 && !levelCreate.FastStart)
                    {
                            // Past local x -16 the Ship snaps back to local (0, -3, 0).
                            if (gameObject.transform.localPosition.x < -16)
                            {
                                Ship.transform.localPosition = new Vector3(0, -3, 0);
                            }
                            if (levelCreate.Gen)
                            {
                                // The general scolds and stops colliding, and the timer resets to
                                // 2 with timeToGeneral cleared.
                                levelCreate.Gen.GetComponent<General>().Scold = true;
                                levelCreate.Gen.GetComponent<BoxCollider2D>().enabled = false;
                            }

                            levelCreate.timeToGeneral = false;
                            levelCreate.TimeToGeneral = 2;
                             if (Pack5)
                             {
                            // In Pack5 the landing is marked NotUfo only when BodyShip is left of
                            // world x -13.
                            if (BodyShip.transform.position.x < -13)
                            {
                                BodyShip.GetComponent<Plane_Landing>().NotUfo = true;
                            }
                             }
                            
                            if (Pack3)
                            {
                                // Unparenting lets BodyShip move apart from this object while it
                                // lands.
                                BodyShip.transform.parent = null;
                            }
                       
                        BodyShip.GetComponent<Plane_Landing>().enabled = true;
                    }
                }
            }
        }


        // Pack2 is the mirror of Pack1: the ship faces +1 and snaps back past local x 22.
        if (Pack2)
        {
            if (!levelCreate.timeToGeneral || (levelCreate.Gen && levelCreate.TimeToGeneral <= 1 )&& levelCreate.Gen.transform.localScale.x == 1 && transform.position.x < levelCreate.Gen.transform.position.x - 4)
            {
                if (levelCreate.StarAllLevel && !levelCreate.Bonus_go)
                {
                    if (this.transform.localScale.x == 1 && !levelCreate.FastStart)
                    {
                        if (gameObject.transform.localPosition.x > 22)
                        {
                            Ship.transform.localPosition = new Vector3(0, -3, 0);
                        }
                        if (levelCreate.Gen)
                        {
                            levelCreate.Gen.GetComponent<General>().Scold = true;
                            levelCreate.Gen.GetComponent<BoxCollider2D>().enabled = false;
                        }
                        levelCreate.timeToGeneral = false;
                        levelCreate.TimeToGeneral = 2;

                        if (Pack3)
                        {
                            BodyShip.transform.parent = null;
                        }

                        BodyShip.GetComponent<Plane_Landing>().enabled = true;
                        
                    }
                }
            }
        }
        // Clears the hold-lock only when no key at all is down, which re-arms License().
        if (ICanBomb)
        {
            if (!Input.anyKey)
            {
                ICanBomb = false;
            }
        }

        // Releasing any listed key clears LevelCreate.License, so each drop needs License set
        // again.
        if (Input.GetKeyUp(KeyCode.Mouse0) || Input.GetKeyUp(KeyCode.Mouse1) || Input.GetKeyUp(KeyCode.UpArrow) ||
            Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.RightArrow) || Input.GetKeyUp(KeyCode.Space)  //space
            || Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKeyUp(KeyCode.RightShift) || Input.GetKeyUp(KeyCode.LeftControl) || Input.GetKeyUp(KeyCode.RightControl) || Input.GetKeyUp(KeyCode.LeftAlt)
            || Input.GetKeyUp(KeyCode.RightAlt) || Input.GetKeyUp(KeyCode.Return))
        {
            levelCreate.License = false;
        }
        

        // Re-arms dropping after the level reports no live bomb and the magazine has finished
        // reloading.
        if (!levelCreate.NowBomb && !bomb_Magazine.Reloading)
        {
            BombDown = false;
        }
        

        if (License())
        {
            ICanBomb = true;
            // Takes a bomb from the magazine unless "_Megastrike" is set to a nonzero value.
            if (!PlayerPrefs.HasKey("_Megastrike") || PlayerPrefs.GetInt("_Megastrike") == 0)
            {
                bomb_Magazine.ThrowBomb(false);
            }
            BombDown = true;
            // PlayerPrefs.GetInt returns 0 for a missing key. With Megastrike at 1 outside pack 5,
            // BombDown stays false, so only ICanBomb and License limit the drop rate.
            if (PlayerPrefs.GetInt("_Megastrike") == 1 && levelCreate.MyPack != 5)
            {
                BombDown = false;
            }
            GameObject PrefBomb;
            Vector3 Pos = new Vector3(Level.GetComponent<LevelCreate>().Centre, Ship.transform.position.y, Ship.transform.position.z);
            {
                PrefBomb = Instantiate(Bomb, Pos, Ship.transform.rotation) as GameObject;
                if (Pack5)
                {
                    PrefBomb.GetComponent<SpriteRenderer>().sprite = AstroBomb;
                }
                if (!Boss)
                {
                    PrefBomb.transform.parent = levelCreate.MainHouses.transform;
                }
                PrefBomb.GetComponent<Bomb>().MyShip = gameObject;
                PrefBomb.GetComponent<Bomb>().Level = Level;

                PrefBomb.GetComponent<Rigidbody2D>().gravityScale = 2;
                levelCreate.NowBomb = true;
                PrefBomb.transform.localScale = this.transform.localScale;
            }
        }
    }
}
