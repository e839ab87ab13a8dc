/*
 * Animates a falling drop that starts hidden, appears below its spawn point, fades out, and
 * respawns. Each respawn takes a new random speed, x offset and scale, and nothing happens while
 * the level is paused.
 */
using UnityEngine;

public class Drop : MonoBehaviour
{

    public Sprite[] sDrops;
    public int totalDrops;
    public float speed;
    public float speedPos;
    public Vector3 pos;
    public Vector3 StartPos;
    public float MinScaleDrop = 0.3f;
    public float MaxScaleDrop = 0.5f;
    private LevelCreate levelCreate;
    public float Speed = 0.05f;
    public float MyTime = 100f;
    public float TimeCount = 100f;
    public float See = 1f;
    public SpriteRenderer _sprite;
    public bool Off;
    public bool On;
    public bool Vanish;
    void Awake()
    {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
    }

    // Use this for initialization
    void Start()
    {
        _sprite = gameObject.GetComponent<SpriteRenderer>();
        // Fall speed is drawn from 1 to 1.5 for each drop.
        speedPos = Random.Range(1f, 1.5f);
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        StartPos = this.transform.localPosition;
        // Random.Range with int arguments excludes the maximum, so each offset is -1 or 0.
        this.transform.localPosition = new Vector3(StartPos.x + Random.Range(-1, 1), StartPos.y + Random.Range(-1, 1), StartPos.z);
        float scale = Random.Range(MinScaleDrop, MaxScaleDrop);
        transform.localScale = new Vector3(scale, scale, 1);
        // The index runs from 0 to totalDrops minus 1, so totalDrops must not exceed
        // sDrops.Length.
        gameObject.GetComponent<SpriteRenderer>().sprite = sDrops[Random.Range(0, totalDrops)];
    }

    // Update is called once per frame
    void Update()
    {
        if (levelCreate.Pause == false)
        {


            if (Vanish)
            {
                Color drop = _sprite.color;
                MyTime -= Time.deltaTime;
                // MyTime falls by the frame time and TimeCount by 0.03 per fade step, so after the
                // first steps fading happens about once every 0.03 seconds. With Speed 0.05, alpha
                // falls below 0 after about 21 steps.
                if (MyTime < TimeCount)
                {
                    TimeCount -= 0.03f;
                    See -= Speed;
                    drop.a = See;
                    _sprite.color = drop;
                    if (See < 0)
                    {
                        // Once fully faded, the drop resets its timers and alpha and respawns at
                        // local y -1.
                        Vanish = false;
                        MyTime = 100f;
                        drop.a = 1f;
                        _sprite.color = drop;
                        See = 1f;
                        TimeCount = 100f;
                        speedPos = Random.Range(1f, 1.5f);
                        this.transform.localPosition = new Vector3(StartPos.x + Random.Range(-1, 1), -1f, StartPos.z);
                        float scale = Random.Range(MinScaleDrop, MaxScaleDrop);
                        transform.localScale = new Vector3(scale, scale, 1);
                        if (gameObject.GetComponent<SpriteRenderer>().enabled == false)
                        {
                            gameObject.GetComponent<SpriteRenderer>().enabled = true;
                        }
                    }
                }

            }

            if (gameObject.GetComponent<SpriteRenderer>().enabled == false)
            {
                // The threshold is drawn again each frame from 0 to 9 units, so the drop appears
                // at a random depth below its start.
                if (gameObject.transform.localPosition.y < StartPos.y - Random.Range(0, 10))
                {
                    gameObject.GetComponent<SpriteRenderer>().enabled = true;
                }
            }
            if (Vanish == false)
            {
                // The int Range(1, 2) always returns 1, so fading begins one unit below
                // StartPos.y.
                if (transform.localPosition.y < StartPos.y - Random.Range(1, 2))
                {
                    Vanish = true;
                }
            }
            // A drop that falls below local y -12 before fading out respawns at once.
            if (transform.localPosition.y < -12)
            {
                speedPos = Random.Range(1f, 1.5f);
                this.transform.localPosition = new Vector3(StartPos.x + Random.Range(-1, 1), -1f, StartPos.z);
                float scale = Random.Range(0.3f, 0.5f);
                transform.localScale = new Vector3(scale, scale, 1);
                Vanish = false;
                MyTime = 100f;
                TimeCount = 100f;
                See = 1f;
                Color drop = _sprite.color;
                drop.a = 1f;
                _sprite.color = drop;
                if (gameObject.GetComponent<SpriteRenderer>().enabled == false)
                {
                    gameObject.GetComponent<SpriteRenderer>().enabled = true;
                }
            }
            pos = new Vector3(transform.position.x, transform.position.y - speedPos, transform.position.z);
            // Lerp toward a point speedPos below moves speedPos × speed × deltaTime per frame.
            transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime * speed);
        }

    }
}
