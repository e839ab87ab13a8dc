/*
 * Stages the game-over scene. Start hides the level objects, detaches Exit and Camera and puts
 * them at fixed positions, runs the car smoke ahead and shows the Paratrooper. Update then goes
 * through numbered steps. When the paratrooper's y is exactly -0.23, it swaps in Paratrooper1 and
 * the Pilot and starts a countdown from 100. Pilot, General, Babka and Crowds are then activated
 * in turn, and the component disables itself.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {
    public bool StartGameOver;
    public bool goTime;
    public float myTime = 100;
    public int Step;
    public GameObject Paratrooper;
    public GameObject Paratrooper1;
    public GameObject Pilot;
    public Sprite Paratrooper2;
    public GameObject Lightning;
    public GameObject Birds;
    public GameObject GameTimerToTheEnd;
    public GameObject Windvane;
    public GameObject GameLevel;
    public GameObject Music;
    public GameObject Exit;
    public GameObject Camera;
    public GameObject FireCar;
    public GameObject SmokeCar;
    public GameObject FlamesParticles;
    public GameObject General;
    public GameObject Babka;
    public GameObject Crowds;
    public GameObject Train1;
    public GameObject Train2;
    // Use this for initialization
    void Start () {
        StartGameOver = true;
        // Train2 is touched only when Train1 is assigned, so the two are expected to be set
        // together.
        if (Train1) {
            Train1.SetActive (false);
            Train2.SetActive (false);
        }
        // Detaching makes the fixed positions below world coordinates, so Exit and Camera no
        // longer move with their former parent.
        Exit.transform.parent = null;
        Exit.SetActive (true);
        Exit.GetComponent<SpriteRenderer> ().sprite = Exit.GetComponent<Exit_b> ().S_exit;
        Exit.GetComponent<Exit_b> ().S_exit_a = Exit.GetComponent<Exit_b> ().S_exit;
        Exit.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
        Camera.transform.parent = null;
        Exit.transform.position = new Vector3 (-14.77f, -4.13f, -5f);                                                          
        Camera.transform.position = new Vector3 (-6.47f, 0, -10);
        if (Lightning) {
            Lightning.SetActive (false);
        }
        if (Birds) {
            Birds.SetActive (false);
        }
        GameTimerToTheEnd.SetActive (false);
        Windvane.SetActive (false);
        GameLevel.SetActive (false);
        // Runs the smoke 3 seconds ahead so it already looks mid-burn when shown.
        SmokeCar.GetComponent<ParticleSystem> ().Simulate (3);
        Paratrooper.SetActive (true);


    }
	
	// Update is called once per frame
	void Update () {
        if (goTime) {

            myTime -= Time.deltaTime;

        }
        if (Step == 0) {
            if (Paratrooper.transform.position.y == -0.23f) {
                
                Step++;

                Paratrooper.SetActive (false);
                Paratrooper1.SetActive (true);
                Pilot.SetActive (true);

            
            }
        }
        // This check comes right after step 0's, so step 1 passes to step 2 in the same frame and
        // starts the timer.
        if (Step == 1) {
            Step++;
            goTime = true;

        }
        // The thresholds are measured from 100. Steps 3 to 6 fire about 0.1, 1, 2 and 4 seconds
        // after the timer starts.
        if (Step == 2 && myTime < 99.9f) {

            Step++;
            Pilot.GetComponent<Animator> ().SetInteger ("Chenge", 8);
            Paratrooper1.GetComponent<SpriteRenderer> ().sprite = Paratrooper2;
            Pilot.GetComponent<PeoplesTop> ().enabled = true;

        }
        if (Step == 3 && myTime < 99.0f) {
            Step++;
            General.SetActive (true);
            General.GetComponent<Animator> ().SetInteger ("Chenge", 7);
        }
        if (Step == 4 && myTime < 98.0f) {
            Step++;
            Babka.SetActive (true);

            Babka.GetComponent<Animator> ().SetInteger ("Chenge", 3);

        }
        if (Step == 5 && myTime < 96.0f) {
            Step++;
            Crowds.SetActive (true);
            this.gameObject.GetComponent<GameOver> ().enabled = false;
        }
    }
}
