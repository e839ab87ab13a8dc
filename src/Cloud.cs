/*
 * Drifts a group of cloud sprites sideways across the scene and gives them random looks. In a
 * level (Main false), Start reads the round, wind and weather from the LevelCreate found in Awake.
 * GiveSprite then assigns sprites and may push some clouds behind others. Update moves the group
 * only while the level is not paused, wrapping it inside the Min/Max band. With Main set no
 * LevelCreate is used: the clouds drift left and wrap at a fixed point.
 */
using UnityEngine;

public class Cloud : MonoBehaviour {
    public Vector3 pos;
    /// <summary>
    /// speed scales the per-frame Lerp; speedPos is the signed offset the group is pulled toward
    /// each frame, so its sign sets the direction.
    /// </summary>
    public float speed, speedPos;
    public Vector3 StartPos;
    public Sprite[] spriteClouds;
    public Sprite[] spriteThunderClouds;
    public GameObject[] clouds;
    public int TotalClouds;
    private LevelCreate levelCreate;
    public bool WinGame;
    public float MinPosition = -40f;
    public float MaxPosition = 80f;
    /// <summary>
    /// Exclusive upper bound for the roll that moves a cloud behind: Random.Range(1, n) gives 1 to
    /// n-1, so the chance is 1/(n-1).
    /// </summary>
    public int NowApproximation;

    public bool Approxi;
    /// <summary>
    /// Per-round settings; Start overwrites these initial values with 6, 4 and 2 before they are
    /// read.
    /// </summary>
    public int[] Approximation = new int[3] { 10, 7, 2 };

    public bool Main;

    void Awake()
    {
        if (!Main)
            levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
    }

    /// <summary>
    /// Loops over the first TotalClouds entries of clouds; spriteClouds needs at least ten sprites
    /// and spriteThunderClouds at least five, since the integer Random.Range upper bound is
    /// exclusive.
    /// </summary>
    void GiveSprite(int totalClouds)
    {
        if (!Main)
        {
            // On the win screen clouds get ordinary sprites whatever the weather, and none are
            // pushed back.
            if (WinGame)
            {
                for (int l = 0; l < TotalClouds; l++)
                {
                    clouds[l].GetComponent<SpriteRenderer>().sprite = spriteClouds[Random.Range(0, 10)];
                }
            }
            else
            {
                if (levelCreate.Weather == 0)
                {
                    // Clear weather hides the whole cloud group, which also stops its Update.
                    this.gameObject.SetActive(false);
                }
                else if (levelCreate.Weather == 1)
                {
                    for (int a = 0; a < TotalClouds; a++)
                    {
                        clouds[a].GetComponent<SpriteRenderer>().sprite = spriteClouds[Random.Range(0, 10)];
                        // Worked: NowApproximation 6 rolls 1 to 5, so about one cloud in five gets
                        // sortingOrder -10; with 2 the roll is always 1 and every cloud moves
                        // back. With Approxi false the roll is skipped, so a zero bound is never
                        // passed.
                        if (Approxi == true && Random.Range(1, NowApproximation) == 1)
                        {
                            clouds[a].GetComponent<SpriteRenderer>().sortingOrder = -10;
                        }
                    }
                }
                else if (levelCreate.Weather == 2)
                {
                    for (int b = 0; b < TotalClouds; b++)
                    {
                        clouds[b].GetComponent<SpriteRenderer>().sprite = spriteThunderClouds[Random.Range(0, 5)];
                        if (Approxi == true && Random.Range(1, NowApproximation) == 1)
                        {
                            clouds[b].GetComponent<SpriteRenderer>().sortingOrder = -10;
                        }
                    }
                }
            }
        }
        else
        {
            for (int a = 0; a < TotalClouds; a++)
            {
                clouds[a].GetComponent<SpriteRenderer>().sprite = spriteClouds[Random.Range(0, 10)];
                if (Approxi == true && Random.Range(1, NowApproximation) == 1)
                {
                    clouds[a].GetComponent<SpriteRenderer>().sortingOrder = -10;
                }
            }
        }
    }

    void Start()
    {
        StartPos = this.gameObject.transform.position;

        Approximation[0] = 6;
        Approximation[1] = 4;
        Approximation[2] = 2;

        if (!Main)
        {
            // Rounds 2, 7, 12, 17 and 22 (round mod 5 equals 2) use the first setting; the next
            // two branches follow the same pattern for remainders 3 and 4, and other rounds leave
            // Approxi off.
            if (levelCreate.NowRound == 2 || levelCreate.NowRound == 7 || levelCreate.NowRound == 12 || levelCreate.NowRound == 17 || levelCreate.NowRound == 22)
            {
                NowApproximation = Approximation[0];
                Approxi = true;
            }
            else if (levelCreate.NowRound == 3 || levelCreate.NowRound == 8 || levelCreate.NowRound == 13 || levelCreate.NowRound == 18 || levelCreate.NowRound == 23)
            {
                NowApproximation = Approximation[1];
                Approxi = true;
            }
            else if (levelCreate.NowRound == 4 || levelCreate.NowRound == 9 || levelCreate.NowRound == 14 || levelCreate.NowRound == 19 || levelCreate.NowRound == 24)
            {
                NowApproximation = Approximation[2];
                Approxi = true;
            }

            // Wind 0 drifts right and wind 1 drifts left, except on the win screen; any other
            // value leaves speedPos as it was.
            if (levelCreate.WindDirection == 0)
            {
                speedPos = 1f;
            }
            else if (levelCreate.WindDirection == 1)
            {
                speedPos = -1f;
                if (WinGame)
                    speedPos = 1f;
            }
        }
        else
        {
            speedPos = -1f;
        }

        // Runs after Approxi and NowApproximation are set, because GiveSprite reads them.
        GiveSprite(TotalClouds);
    }

    void Update()
    {
        if (!Main)
        {
            if (!levelCreate.Pause)
            {
                // Wrap points sit inside the Min/Max band on purpose, so a reset cloud is not
                // wrapped again on the next frame.
                if (this.transform.position.x > MaxPosition)
                {
                    this.transform.position = new Vector3(-32, 3, 0.1f);
                }

                if (this.transform.position.x < MinPosition)
                {
                    this.transform.position = new Vector3(80, 3, 0.1f);
                }

                pos = new Vector3(this.transform.position.x + (speedPos),
                   this.transform.position.y,
                   this.transform.position.z);

                // Lerping toward a point speedPos away moves the cloud speedPos*deltaTime*speed
                // per frame: speed 2 at 0.02 s per frame gives 0.04 units. Lerp clamps t at 1, so
                // one frame never moves more than speedPos.
                this.transform.position = Vector3.Lerp(this.transform.position, pos, Time.deltaTime * speed);
            }
        }
        else
        {
            // Main mode ignores pause and MinPosition/MaxPosition, sending a cloud past the left
            // edge back to x 28.
            if (this.transform.position.x < -28.67f)
            {
                this.transform.position = new Vector3(28f, 4.21f, 0.1f);
            }

            pos = new Vector3(this.transform.position.x + (speedPos),
                  this.transform.position.y,
                  this.transform.position.z);

            this.transform.position = Vector3.Lerp(this.transform.position, pos, Time.deltaTime * speed);
        }
    }
}
