/*
 * Drives a character that keeps turning to face the Ship and plays a look animation on a timer
 * until Scold is set true. It then faces a direction chosen by levelCreate.MyPack, starts "Comes"
 * with the Down animator, and about a second later runs, hands over to the Left or Right animator
 * and disables itself. MyTime is the one countdown both phases share.
 */
using UnityEngine;

public class General : MonoBehaviour
{
    public GameObject Ship;
    public GameObject Down;
    public GameObject Left;
    public GameObject Right;

    public bool Look;
    public bool Run;
    public bool Scold;
    public bool GoDown;

    public Animator anim;

    public float MyTime = 100f;

    LevelCreate levelCreate;

    void Awake()
    {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
    }

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        if (Scold == false)
        {
            // Facing flips only when localScale.x is exactly 1 or -1, so any other scale never
            // turns.
            MyTime = MyTime - Time.deltaTime;

            //ЕСЛИ ДЕРЖИТ ЛЕВО
            if (transform.localScale.x == 1f)
            {
                //ЕСЛИ КОРАБЛЬ ПРАВЕЕ
                if (Ship.transform.position.x > transform.position.x)
                {
                    transform.localScale = new Vector3(-1f, 1f, 1f);
                }
            }

            //ЕСЛИ ДЕРЖИТ ПРАВО
            if (transform.localScale.x == -1f)
            {
                //ЕСЛИ КОРАБЛЬ ЛЕВЕЕ
                if (Ship.transform.position.x < transform.position.x)
                {
                    transform.localScale = new Vector3(1f, 1f, 1f);
                }
            }

            // From 100, the look starts about 5 seconds in (below 95) and stops about 10 seconds
            // in (below 90), when the reset repeats the cycle.
            if (Look == false && MyTime < 95f)
            {
                Look = true;
                anim.SetBool("Look", true);
            }

            if (MyTime < 90f)
            {
                anim.SetBool("Look", false);
                Look = false;
                MyTime = 100f;
            }



        }

        if (Scold == true)
        {
            MyTime = MyTime - Time.deltaTime;

            // Packs 0, 2 and 4 face scale x 1 and leave via Left, and packs 1 and 3 face -1 and
            // leave via Right. Any other MyPack only runs the timer down.
            if (levelCreate.MyPack == 0 || levelCreate.MyPack == 2 || levelCreate.MyPack == 4)
            {
                // Runs on the first scolded frame and resets MyTime, so the run below starts about
                // one second later.
                if (GoDown == false)
                {
                    transform.localScale = new Vector3(1f, 1f, 1f);
                    GoDown = true;
                    MyTime = 100f;

                    anim.SetBool("Look", false);
                    anim.SetBool("Comes", true);
                    Down.GetComponent<Animator>().enabled = true;

                }
                if (MyTime < 99f)
                {
                    anim.SetBool("Run", true);
                    Down.GetComponent<Animator>().enabled = false;
                    Left.GetComponent<Animator>().enabled = true;
                    gameObject.GetComponent<General>().enabled = false;
                }
            }

            else if (levelCreate.MyPack == 1 || levelCreate.MyPack == 3)
            {
                if (GoDown == false)
                {
                    transform.localScale = new Vector3(-1f, 1f, 1f);
                    GoDown = true;
                    MyTime = 100f;

                    anim.SetBool("Look", false);
                    anim.SetBool("Comes", true);
                    Down.GetComponent<Animator>().enabled = true;

                }
                if (MyTime < 99f)
                {
                    anim.SetBool("Run", true);
                    Down.GetComponent<Animator>().enabled = false;
                    Right.GetComponent<Animator>().enabled = true;
                    gameObject.GetComponent<General>().enabled = false;
                }
            }

        }

    }

}
