/*
 * Opens an overlay panel when this object is clicked and closes it on the next key or button
 * press. OnMouseOver plays the click sound, shows the dark backdrop, clip, medals and the object
 * for the language saved under "_MyLang", and turns off the BoxCollider2D on the first thirteen
 * AllColider entries so nothing behind the panel can be clicked. Update then watches Go and
 * Switch, and undoes each of those steps once the opening click has been released and a new press
 * arrives.
 */
using UnityEngine;

public class Authors : MonoBehaviour
{
    public GameObject DarkAuthor;
    public GameObject Clip;
    public GameObject Medal1;
    public GameObject Medal2;

    /// <summary>
    /// Indexed by the saved "_MyLang" value, which PlayerPrefs.GetInt returns as 0 when the key is
    /// absent, so there must be an entry for every saved language index.
    /// </summary>
    public GameObject[] Lang;

    MusicGame musicGame;
    Languages_Game languages_Game;

    /// <summary>
    /// Go marks the panel as open, and Switch blocks closing until the opening click is released.
    /// </summary>
    public bool Go;
    public bool Switch;

    /// <summary>
    /// Indices 0 to 12 are used directly, so this needs at least thirteen objects, each with a
    /// BoxCollider2D.
    /// </summary>
    public GameObject[] AllColider;

    void Awake()
    {
        languages_Game = GameObject.Find("Languages_Game").GetComponent<Languages_Game>();
        musicGame = GameObject.Find("Music").GetComponent<MusicGame>();
    }

    public void OnMouseOver()
    {
        if (Input.GetKeyDown(KeyCode.Mouse0)) 
        {
            musicGame.Pause_Audio.GetComponent<AudioSource>().clip = musicGame.Click;
            musicGame.Pause_Audio.GetComponent<AudioSource>().Play();

            Go = true;
            Switch = true;
            DarkAuthor.SetActive(true);
            Clip.SetActive(true);
            Medal1.SetActive(true);
            Medal2.SetActive(true);
            Lang[PlayerPrefs.GetInt("_MyLang")].SetActive(true);

            AllColider[0].GetComponent<BoxCollider2D>().enabled = false;
            AllColider[1].GetComponent<BoxCollider2D>().enabled = false;
            AllColider[2].GetComponent<BoxCollider2D>().enabled = false;
            AllColider[3].GetComponent<BoxCollider2D>().enabled = false;
            AllColider[4].GetComponent<BoxCollider2D>().enabled = false;
            AllColider[5].GetComponent<BoxCollider2D>().enabled = false;
            AllColider[6].GetComponent<BoxCollider2D>().enabled = false;
            AllColider[7].GetComponent<BoxCollider2D>().enabled = false;
            AllColider[8].GetComponent<BoxCollider2D>().enabled = false;
            AllColider[9].GetComponent<BoxCollider2D>().enabled = false;
            AllColider[10].GetComponent<BoxCollider2D>().enabled = false;
            AllColider[11].GetComponent<BoxCollider2D>().enabled = false;
            AllColider[12].GetComponent<BoxCollider2D>().enabled = false;
        }
    }

    void Update()
    {
        if (Go == true)
        {
            // Without this gate, the press that opened the panel would also count as anyKeyDown
            // and close it at once. The release frame registers no new press, so closing waits for
            // a fresh one.
            if (Input.GetKeyUp(KeyCode.Mouse0))
            {
                Switch = false;
            }

            if (Input.anyKeyDown && Switch == false)
            {
                Lang[PlayerPrefs.GetInt("_MyLang")].SetActive(false);

                AllColider[0].GetComponent<BoxCollider2D>().enabled = true;
                AllColider[1].GetComponent<BoxCollider2D>().enabled = true;
                AllColider[2].GetComponent<BoxCollider2D>().enabled = true;
                AllColider[3].GetComponent<BoxCollider2D>().enabled = true;
                AllColider[4].GetComponent<BoxCollider2D>().enabled = true;
                AllColider[5].GetComponent<BoxCollider2D>().enabled = true;
                AllColider[6].GetComponent<BoxCollider2D>().enabled = true;
                AllColider[7].GetComponent<BoxCollider2D>().enabled = true;
                AllColider[8].GetComponent<BoxCollider2D>().enabled = true;
                AllColider[9].GetComponent<BoxCollider2D>().enabled = true;
                AllColider[10].GetComponent<BoxCollider2D>().enabled = true;
                AllColider[11].GetComponent<BoxCollider2D>().enabled = true;
                AllColider[12].GetComponent<BoxCollider2D>().enabled = true;

                Go = false;
                DarkAuthor.SetActive(false);
                Clip.SetActive(false);
                Medal1.SetActive(false);
                Medal2.SetActive(false);
            }
        }
    }
}
