/*
 * Shows and hides a ship on a repeating timer. While the level is not paused, MyT counts down from
 * 100. Once it drops below MinT, the ship's renderer is enabled with a random sprite and the
 * Animator "Go" flag is set. Once it drops below MinT2, the ship is hidden, "Go" is cleared and
 * the cycle restarts.
 */
using UnityEngine;

public class StarBatle : MonoBehaviour {

    LevelCreate levelCreate;

    public float MyT = 100;
    public float MinT;
    public float MinT2;
    public bool temp;
    public Sprite[] ShipSprite;
    public int totalSprites;
    public GameObject Ship;

    void Awake()
    {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
    }  

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	  
        if (!levelCreate.Pause)
        {
            MyT -= Time.deltaTime;

            // temp limits the show step to one run per cycle, so the sprite is not re-randomised
            // every frame.
            if (!temp)
            {
                if (MyT < MinT)
                {
                    temp = true;
                    this.Ship.GetComponent<SpriteRenderer>().enabled = true;

                    this.Ship.GetComponent<SpriteRenderer>().sprite = ShipSprite[Random.Range(0, totalSprites)];

                    this.Ship.GetComponent<Animator>().SetBool("Go", true);
                }
            }
            // MinT2 must be below MinT. Otherwise MyT resets before it ever reaches MinT and the
            // ship never appears.
            if (MyT < MinT2)
            {
                temp = false;
                this.Ship.GetComponent<SpriteRenderer>().enabled = false;
                this.Ship.GetComponent<Animator>().SetBool("Go", false);
                MyT = 100;
            }

        }



    }
}
