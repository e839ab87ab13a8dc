/*
 * Flies the ship downward and sideways while Carrier is set, advancing CountStep each time its
 * height drops below the next threshold, Step1 to Step6. Stages 0, 1, 3 and 4 set the Animator
 * integer "Step" to 1 to 4. Stage 2 activates Big_SU, snaps the ship to SuTest's pose at
 * ScaleToCity, and disables and deactivates it. When re-enabled it resumes at stage 3. After Step6
 * it resets CountStep, sets Go on the Main object's Main component (which later re-enables this
 * component) and disables itself.
 */
using UnityEngine;

public class Main_ship_SU : MonoBehaviour
{
   public Vector3 pos;
   public Vector3 StartPos;
   public int CountStep = 0;
   public GameObject PlayObject;
   public float EndPos;
   public float speed;
   public float speedPosX;
   public float speedPosY;
   public GameObject Big_SU;
   public GameObject AnimatorMySU;
   public float Step1;
   public float Step2;
   public float Step3;
   public float Step4;
   public float Step5;
   public float Step6;
   public GameObject SuTest;
   public GameObject Main;
   public bool Carrier;
   public bool City;
   MusicGame musicGame;
   public AudioClip Vzlet;
   public AudioClip Posadka;
   public Vector3 PositionToCity;
   public Quaternion StartQ;
   public Vector3 ScaleToCity;

    // Use this for initialization
     void Awake () {
    // Captures the rotation before Update or the stage-2 snap changes it.
    StartQ = transform.rotation;
    // Requires a scene object named "Music" carrying MusicGame.
    musicGame = GameObject.Find("Music").GetComponent<MusicGame>();
    }
    void Start () {
     // These fixed values replace whatever the inspector set.
     PositionToCity = new Vector3 (10.87f, 4.1f, 0f);
     ScaleToCity = new Vector3 (0.1f, 0.1f, 1f);
    }

    // Update is called once per frame
    void Update () {
    if (Carrier) {
    // The target sits one speedPosX/speedPosY step away, so the Lerp moves by deltaTime*speed of
    // that step. For example, speed 2 and speedPosY 1 give a drop of 2 units per second.
    pos = new Vector3(transform.position.x - speedPosX, transform.position.y - speedPosY, transform.position.z);    
    transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime * speed);
     if(CountStep == 0) {
       if(transform.position.y < Step1) {
       CountStep ++;
       AnimatorMySU.GetComponent<Animator>().SetInteger("Step", 1);
       }
     }

     if(CountStep == 1) {
       if(transform.position.y < Step2) {
       CountStep ++;
       AnimatorMySU.GetComponent<Animator>().SetInteger("Step", 2);
       }
     }

     if(CountStep == 2) {
       if(transform.position.y < Step3) {
       CountStep ++;
       Big_SU.SetActive (true);
       transform.position = SuTest.transform.position;
       transform.rotation = SuTest.transform.rotation;
       transform.localScale = ScaleToCity;

       // The stage-2 threshold is checked only while Carrier is set and the component is enabled.
       GetComponent<Main_ship_SU>().enabled = false;
       gameObject.SetActive(false);
       }
     }

    if(CountStep == 3) {
       if(transform.position.y < Step4) {
       CountStep ++;
       AnimatorMySU.GetComponent<Animator>().SetInteger("Step", 3);
       }
     }

    if(CountStep == 4) {
       if(transform.position.y < Step5) {
       CountStep ++;
       AnimatorMySU.GetComponent<Animator>().SetInteger("Step", 4);
       }
     }
  
     if(CountStep == 5) {
       if(transform.position.y < Step6) {
       CountStep ++;
       // Resetting to 0 makes the next run start again from the Step1 threshold.
       CountStep = 0;
       Main.GetComponent<Main>().Go = true;
   	   GetComponent<Main_ship_SU>().enabled = false;
       }
     }
   }
  }
}
