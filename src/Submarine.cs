/*
 * Plays one surface-and-dive cycle of a submarine: on each activation it plays a sonar clip once,
 * moves while Go is set until it passes EndPos, runs a timed sprite sequence, then moves back
 * until it reaches its start x, where it resets its state and deactivates itself. Go, GoTime and
 * Leave act as phases, each setting the next, and the reset leaves Go true so the next activation
 * repeats the cycle.
 */
using UnityEngine;

public class Submarine : MonoBehaviour
{
    public Sprite[] SubSprite;
    public bool Go;
    public bool GoTime;
    public bool Leave;
    public int Step;
    public float MyTime = 100f;
    public Vector3 pos;
    public Vector3 StartPos;
    public float EndPos = 0f;
    public float LastPos = 0f;

    public float speed = 0f;
    public float speedPos = 0f;

    public AudioClip Sonar;
    public bool OnSonar;
    public GameObject Audio;

    void Start()
    {
        // The starting x is recorded once; Leave ends when the object gets back to it.
        LastPos = transform.position.x;
    }

    void Update()
    {
        // OnSonar is cleared only in the reset below, so the sonar plays once per cycle.
        if (!OnSonar)
        {
            OnSonar = true;
            Audio.GetComponent<AudioSource>().clip = Sonar;
            Audio.GetComponent<AudioSource>().panStereo = 0.8f;
            Audio.GetComponent<AudioSource>().loop = false;
            Audio.GetComponent<AudioSource>().Play();
        }

        if (GoTime)
        {
            MyTime -= Time.deltaTime;

            // With MyTime at 100, sprite 1 shows on the first GoTime frame; sprites 2 and 1 then
            // alternate at 1.5, 1.7, 3, 3.2, 3.4 and 3.6 s, and sprite 3 at 5 s starts Leave. The
            // ifs run in sequence, so one long frame can pass several steps.
            if (Step == 0 && MyTime < 100f)
            {
                Step++;
                gameObject.GetComponent<SpriteRenderer>().sprite = SubSprite[1];
            }
            if (Step == 1 && MyTime < 98.5f)
            {
                Step++;
                gameObject.GetComponent<SpriteRenderer>().sprite = SubSprite[2];
            }
            if (Step == 2 && MyTime < 98.3f)
            {
                Step++;
                gameObject.GetComponent<SpriteRenderer>().sprite = SubSprite[1];
            }
            if (Step == 3 && MyTime < 97f)
            {
                Step++;
                gameObject.GetComponent<SpriteRenderer>().sprite = SubSprite[2];
            }
            if (Step == 4 && MyTime < 96.8f)
            {
                Step++;
                gameObject.GetComponent<SpriteRenderer>().sprite = SubSprite[1];
            }
            if (Step == 5 && MyTime < 96.6f)
            {
                Step++;
                gameObject.GetComponent<SpriteRenderer>().sprite = SubSprite[2];
            }
            if (Step == 6 && MyTime < 96.4f)
            {
                Step++;
                gameObject.GetComponent<SpriteRenderer>().sprite = SubSprite[1];
            }
            if (Step == 7 && MyTime < 95f)
            {
                Step++;
                gameObject.GetComponent<SpriteRenderer>().sprite = SubSprite[3];
                Leave = true;
                GoTime = false;
            }
        }

        if (Leave)
        {
            if (transform.localPosition.x < LastPos)
            {
                // Lerping toward a point speedPos away moves about speedPos × speed × deltaTime
                // per frame, here in the minus direction; speedPos 2, speed 3 and deltaTime 0.02
                // give 0.12 units.
                pos = new Vector3(transform.position.x - speedPos, transform.position.y, transform.position.z);
                transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime * speed);
            }
            else
            {
                // The reset restores the first sprite, timer and step, clears the sonar clip and
                // flag, and sets Go so a later activation starts a new cycle.
                Leave = false;
                MyTime = 100f;
                Step = 0;
                Go = true;
                GoTime = false;
                gameObject.GetComponent<SpriteRenderer>().sprite = SubSprite[0];
                Audio.GetComponent<AudioSource>().clip = null;
                OnSonar = false;
                gameObject.SetActive(false);
            }
        }

        if (Go)
        {
            // Entry stops and the timed sequence begins once local x is at or below EndPos.
            if (transform.localPosition.x > EndPos)
            {
                pos = new Vector3(transform.position.x + speedPos, transform.position.y, transform.position.z);
                transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime * speed);
            }
            else
            {
                Go = false;
                GoTime = true;
            }
        }
    }
}
