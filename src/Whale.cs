/*
 * Runs a whale appearance: on each activation it plays its sound once, panned left, rises while Go
 * is set until its local y reaches EndPos and then sets the animator's Go flag. When Leave is set
 * it sinks back to the local y recorded at Start, then resets and deactivates itself. Setting Font
 * fires the fountain once.
 */
using UnityEngine;

public class Whale : MonoBehaviour
{
    public GameObject Fountain;
    public Sprite[] WhaleSprites;
    public AudioClip WhaleSound;

    public bool Font = false;

    public Vector3 pos;
    public Vector3 StartPos;
    public float EndPos = 0f;

    public float speed = 0f;
    public float speedPos = 0f;

    public GameObject AudioGame;
    public bool Go;
    public bool Leave;
    public bool whaleSound;

    void Start()
    {
        // The local start position is the height that Leave sinks back to.
        StartPos = transform.localPosition;
    }

    void Update()
    {
        if (!whaleSound)
        {
            whaleSound = true;
            AudioGame.GetComponent<AudioSource>().clip = WhaleSound;
            AudioGame.GetComponent<AudioSource>().panStereo = -0.8f;
            AudioGame.GetComponent<AudioSource>().loop = false;
            AudioGame.GetComponent<AudioSource>().Play();
        }

        if (Go)
        {
            if (transform.localPosition.y < EndPos)
            {
                pos = new Vector3(transform.position.x, transform.position.y + speedPos, transform.position.z);
                // Lerping toward a point speedPos above gives a step of about speedPos × speed ×
                // deltaTime per frame.
                transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime * speed);
            }
            else
            {
                gameObject.GetComponent<Animator>().SetBool("Go", true);
                Go = false;
            }
        }
        if (Leave)
        {
            if (transform.localPosition.y > StartPos.y)
            {
                pos = new Vector3(transform.position.x, transform.position.y - speedPos, transform.position.z);
                transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime * speed);
            }
            else
            {
                // The reset restores the first sprite, re-enables the animator that Font switched
                // off, clears the sound flag and clip, and sets Go so the next activation rises
                // again.
                Leave = false;
                gameObject.GetComponent<SpriteRenderer>().sprite = WhaleSprites[0];
                gameObject.GetComponent<Animator>().enabled = true;
                whaleSound = false;
                Go = true;
                AudioGame.GetComponent<AudioSource>().clip = null;
                gameObject.SetActive(false);
            }
        }

        if (Font)
        {
            // Disabling the whale's animator leaves its current sprite in place while the fountain
            // animation plays.
            gameObject.GetComponent<Animator>().enabled = false;
            Font = false;
            Fountain.GetComponent<Animator>().SetBool("Fountain", true);
        }
    }
}
