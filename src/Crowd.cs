/*
 * Moves a crowd upward along a diagonal until it reaches maxY, then runs a three-frame reset that
 * changes the people's animations and puts the crowd back at StartPosition. Each person's Animator
 * gets a "Chenge" value: 0 during the reset, random otherwise. FootStep leaves footprints from
 * GamePrefabs at each person's position. It spawns new ones until MaxSteps are stored in Steps,
 * then moves stored ones instead. ShadovP gives each person a shadow that follows them.
 */
using UnityEngine;

public class Crowd : MonoBehaviour {
    public int Step;
    public int MaxSteps=10;
    public GameObject[] Peoples;
    public int totalPeoples;
    public float maxY;
    public Vector3 StartPosition;
    public GameObject[] Steps;
    public int totalSteps;
    public int totalStepsPref;
    public bool RightFoot;
    public float startFoot;
    public float nextFoot;
    public float step;
    public float speed;
    public float speedPosX;
    public float speedPosY;

    private GamePrefabs gamePrefabs;
    public Vector3 pos;

    void Awake () {
        gamePrefabs = GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ();
        // This overwrites both the default of 10 and any inspector value, so Steps needs at least
        // 100 slots.
        MaxSteps = 100;
    }


    /// <summary>
    /// Example: once totalSteps reaches 100, the next calls move Steps[0], Steps[1] and so on
    /// instead of spawning. totalStepsPref goes back to 0 after passing 50. The foot then switches,
    /// and nextFoot is set one step above the crowd's current y.
    /// </summary>
    void FootStep () {
        for (int i = 0; i < totalPeoples; i++) {
            if (totalSteps < MaxSteps) {
                GameObject mySteps;
                if (RightFoot == true) {
                    mySteps = Instantiate (gamePrefabs.FootprintsR, Peoples [i].transform.position, Peoples [i].transform.rotation) as GameObject;
                }else {
                    mySteps = Instantiate (gamePrefabs.FootprintsL, Peoples [i].transform.position, Peoples [i].transform.rotation) as GameObject;
                }
                Steps [totalSteps] = mySteps; 
                totalSteps++;
            }else {
                Steps [totalStepsPref].transform.position = Peoples [i].transform.position;
                totalStepsPref++;
                if (totalStepsPref > 50) {
                    totalStepsPref = 0;
                }
            }

        }
        if (RightFoot == true) {
            RightFoot = false;
        } else {
            RightFoot = true;
        }
        startFoot = this.gameObject.transform.position.y;
        nextFoot = startFoot + step;
    }

    void ShadovP () {
        for (int i = 0; i < totalPeoples; i++) {
            GameObject myShadow;
            myShadow = Instantiate (gamePrefabs.Shadov, Peoples [i].transform.position, Peoples [i].transform.rotation) as GameObject;
            // Parenting makes the shadow move with its person.
            myShadow.transform.parent = Peoples [i].transform;
        }
    }

    void ResetPeople () {
        for (int i = 0; i < totalPeoples; i++) {
            Peoples [i].GetComponent<Animator> ().SetInteger ("Chenge", 0);
        }
    }
    void RestartPeople () {
        for (int i = 0; i < totalPeoples; i++) {
            // Random.Range with ints leaves out the upper bound, so each person gets a value from
            // 1 to 6.
            Peoples [i].GetComponent<Animator> ().SetInteger ("Chenge", Random.Range (1, 7));
        }
    }

    void Start () {
        startFoot = this.gameObject.transform.position.y;
        nextFoot = startFoot + step;
        RestartPeople ();
    }
	
	// Update is called once per frame
	void Update () {

        // Each frame the crowd moves a fraction, Time.deltaTime*speed, of the way toward a point
        // speedPosX left and speedPosY up. The step depends on frame rate, and the crowd stops
        // moving once y reaches maxY.
        if (this.transform.position.y < maxY) {
            pos = new Vector3 (this.transform.position.x - speedPosX, this.transform.position.y + speedPosY, this.transform.position.z);
            this.transform.position = Vector3.Lerp (this.transform.position, pos, Time.deltaTime * speed);

        } else {
            //Змінюють свій настрій, чтоб не было надутого мешка
            if (Step == 0 && this.transform.position.y < maxY + 0.1f) {
                Step++;
                ResetPeople ();

            }else if (Step == 1 && this.transform.position.y < maxY + 0.2f) {
                Step++;
                RestartPeople ();

            } else {
                //Rewrite
                Step = 0;
                this.transform.position = StartPosition;

            }

        }




    }
}
