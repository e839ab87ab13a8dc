/*
 * Drives the title start and a short timed launch sequence. Until the first left click or Escape,
 * Update only waits; then it shows Logo, enables FirstPlain and calls its AllObject. Separately,
 * once Go is set true (Main_ship_SU does this when its last stage ends), MyTime counts down and
 * Step moves through three timed stages: animate Man_mark and show Skirting, re-enable the ship's
 * Main_ship_SU with an optional takeoff sound, then hide Skirting and reset.
 */
using UnityEngine;

public class Main : MonoBehaviour {
   public bool Go;
   public int Step;
    /// <summary>
    /// Thresholds 98, 96 and 95 fire 2, 4 and 5 seconds after Go if MyTime starts at 100.
    /// </summary>
    public float MyTime = 100;
   public bool TheGameHasBegun; 
    public GameObject Ship; 
    public GameObject[] ObjAnimator;
    public GameObject Skirting;
    public GameObject Logo;
    public GameObject Man_mark;
    MusicGame musicGame;

    void Start () {
    musicGame = GameObject.Find("Music").GetComponent<MusicGame>();
    }

    void Update () {

            // Nothing in this class clears TheGameHasBegun, so AllObject is called once here.
            if(!TheGameHasBegun)  { 
             if(Input.GetKeyDown(KeyCode.Mouse0)
             || Input.GetKeyDown(KeyCode.Escape) ) {
   	        TheGameHasBegun = true;
            Logo.SetActive (true);
            GetComponent<FirstPlain>().enabled = true;
            GetComponent<FirstPlain>().AllObject();
            }
        }

        if (Go) {
        MyTime -= Time.deltaTime;

       if (Step == 0 && MyTime < 98) {
        Step++;
        Man_mark.GetComponent<Animator>().Play(0);
        Skirting.SetActive(true);            
        }
        if (Step == 1 && MyTime < 96) {
        Step++;
        Ship.GetComponent<Main_ship_SU>().enabled = true;
         // The takeoff clip plays only if PlayObject's BoxCollider2D is enabled or its Jump_b has
         // Demo set.
         if(Ship.GetComponent<Main_ship_SU>().PlayObject.GetComponent<BoxCollider2D>().enabled == true  || Ship.GetComponent<Main_ship_SU>().PlayObject.GetComponent<Jump_b>().Demo == true) {
          musicGame.MainShip_Audio.GetComponent<AudioSource>().clip = Ship.GetComponent<Main_ship_SU>().Vzlet;
          musicGame.MainShip_Audio.GetComponent<AudioSource>().panStereo = -0.2f;
          musicGame.MainShip_Audio.GetComponent<AudioSource>().volume = (PlayerPrefs.GetFloat("_SoundVolume"));
          musicGame.MainShip_Audio.GetComponent<AudioSource>().Play();
         }
        }
        if (Step == 2 && MyTime < 95) {
        Step++;
        Skirting.SetActive(false);
        // Restoring MyTime and Step lets the next Go replay all three stages.
        MyTime = 100; 
        Go = false;
        Step = 0;
        }
        }
    }
}
