/*
 * Moves a boss projectile that plays its shot sound on spawn. On each unpaused frame it eases
 * toward the ship, or, with Aliens set, toward a point one unit above the ship at horizontal
 * position Centre. Lerp with Time.deltaTime * speed closes a fixed share of the remaining gap each
 * frame, e.g. speed 2 at 50 frames per second covers 4%, so it slows as it nears. Ship must be
 * assigned before Update runs.
 */
using UnityEngine;

public class ShootBoss : MonoBehaviour
{
    public Vector3 pos;
    public Vector3 posAliens;
    public float Centre;
    public float speed;
    public float speedPos;
    LevelCreate levelCreate;
    public bool Aliens;

    public AudioClip SoundShoot;
    void Awake()
    {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
    }
    // Start is called before the first frame update
    void Start()
    {
        levelCreate.AudioEcho[0].GetComponent<AudioSource>().clip = SoundShoot;
        levelCreate.AudioEcho[0].GetComponent<AudioSource>().Play();
    }

    public GameObject Ship;
    // Update is called once per frame
    void Update()
    {
        if (!levelCreate.Pause)
        {
            if (levelCreate.TheEnd == true)
            {
                // Destroy takes effect at the end of the frame, so the movement below still runs
                // once.
                Destroy(gameObject);
            }

            if (Aliens == false)
            {
                pos = new Vector3(transform.position.x + speedPos, transform.position.y, transform.position.z);
                transform.position = Vector3.Lerp(transform.position, Ship.transform.position, Time.deltaTime * speed);
            }
            else
            {
                posAliens = new Vector3(Centre, Ship.transform.position.y + 1, Ship.transform.position.z);
                pos = new Vector3(transform.position.x + speedPos, transform.position.y, transform.position.z);
                transform.position = Vector3.Lerp(transform.position, posAliens, Time.deltaTime * speed);
            }
        }
    }
}
