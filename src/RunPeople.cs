/*
 * Walks a sprite back and forth between the Left and Right x limits. At each limit it reverses
 * speedPos, mirrors the x scale and, unless Chenges is set, picks a random sprite. Awake fetches
 * LevelCreate from the "Level" object and, for non-car objects, picks a random y. Start may hide a
 * bird flock in weather 2. Update does nothing while the level is paused. Once StarAllLevel is
 * set, car-mode objects take one escape run at boosted speed and are deactivated when they cross a
 * limit.
 */
using UnityEngine;

public class RunPeople : MonoBehaviour {

    public Sprite[] listSprite;
    public int allSprite;
    public bool People_I;
    public bool PeopleOrCar;
    public bool Chenges;
    public Sprite StartSprite;
    public float Left = -25f;
    public float Right = 25f;
    LevelCreate levelCreate;
    public bool LastRun;
    public bool Birdflock;
    public bool LeftEscape;
    public bool RightEscape;
    public float MinX;
    public float MaxX;
    public float MinY;
    public float MaxY;
    public Vector3 pos;

    public float speed;
    public float speedPos;
    /// <summary>
    /// True means the object is checked against Left, so it is heading left. Each turn toggles it
    /// together with the sign of speedPos.
    /// </summary>
    public bool position;
    /// <summary>
    /// Magnitude of the initial speedPos, taken in Start, so that the escape speeds grow by the
    /// same amount whichever way the object first moved.
    /// </summary>
    public float StartSpeed;

    // Use this for initialization
    void Awake()
    {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
        
        if (!PeopleOrCar)
        {
            // The float Random.Range is inclusive at both ends, so y lands anywhere in [MinY,
            // MaxY]. Cars keep their placed y.
            this.transform.position = new Vector3(this.transform.position.x, Random.Range(MinY,MaxY), this.transform.position.z);
        }        
    }    

	// Use this for initialization
	void Start () {
        if (Birdflock)
        {
            if (levelCreate.Weather == 2)
            {
                this.gameObject.SetActive(false);
            }
        }

        // For example, speedPos -2 gives StartSpeed 2, so a later escape uses -5 to the left or 5
        // to the right.
        StartSpeed = Mathf.Abs(speedPos);

        if (!Chenges)
        {
           if (this.gameObject.GetComponent<SpriteRenderer>())
            {
                // The int Random.Range excludes its upper bound, so indices run from 0 to
                // allSprite-1, and allSprite must not exceed listSprite.Length.
                this.gameObject.GetComponent<SpriteRenderer>().sprite = listSprite[Random.Range(0, allSprite)];
            }
        }
    }

	// Update is called once per frame
	void Update () {
        if (!levelCreate.Pause)
        {

            if (position)
            {
                if (this.transform.position.x < Left)
                {
                    if (PeopleOrCar)
                    {
                        // After StarAllLevel, a car that reaches either limit is switched off
                        // instead of turning around.
                        if (levelCreate.StarAllLevel)
                        {
                            this.gameObject.SetActive(false);
                        }
                    }
                    if (!Chenges)
                    {
                        this.gameObject.GetComponent<SpriteRenderer>().sprite = listSprite[Random.Range(0, allSprite)];
                    }
                    position = false;
                    speedPos = (-1) * speedPos;
                    // The x scale is flipped in step with the speed sign, so the sprite keeps
                    // facing its direction of travel.
                    this.transform.localScale = new Vector3(this.transform.localScale.x * (-1), this.transform.localScale.y, this.transform.localScale.z);
                }
            }
            else
            {
                if (this.transform.position.x > Right)
                {
                    if (PeopleOrCar)
                    {
                        if (levelCreate.StarAllLevel)
                        {
                            this.gameObject.SetActive(false);
                        }

                    }
                    if (!Chenges)
                    {
                        this.gameObject.GetComponent<SpriteRenderer>().sprite = listSprite[Random.Range(0, allSprite)];
                    }
                    position = true;
                    speedPos = (-1) * speedPos;
                    this.transform.localScale = new Vector3(this.transform.localScale.x * (-1), this.transform.localScale.y, this.transform.localScale.z);
                }
            }
            
            if (PeopleOrCar)
            {
                // LastRun makes the escape a one-time switch. Later frames keep the boosted
                // speedPos and only the limit checks act on it.
                if (!LastRun)
                {
                    if (levelCreate.StarAllLevel)
                    {
                        if (LeftEscape)
                        {
                            // Fixed scales are set rather than flipped, because the object may be
                            // facing either way when the escape starts.
                            this.gameObject.transform.localScale = new Vector3(-1, 1, 1);
                            LastRun = true;
                            position = true;
                            // Position true means the next limit checked is Left, which the
                            // negative speed now heads for. Crossing it deactivates the car.
                            speedPos = -3 - StartSpeed;
                        }
                        else
                        {
                            if (RightEscape)
                            {
                                this.gameObject.transform.localScale = new Vector3(1, 1, 1);
                                LastRun = true;
                                position = false;
                                speedPos = 3 + StartSpeed;
                            }
                        }
                    }
                }
            }
            pos = new Vector3(this.transform.position.x + speedPos, this.transform.position.y, this.transform.position.z);
            // Moves by the fraction Time.deltaTime * speed of speedPos. For example, speedPos 3,
            // speed 2 and a 0.02 s frame give a step of 0.12.
            this.transform.position = Vector3.Lerp(this.transform.position, pos, Time.deltaTime * speed);
        }

    }
}
