/*
 * Runs the win transition in two phases, one for On and one for Off, and holds while the level is
 * paused. While On, the _sprite alpha rises and the music is turned down. Above 0.8 the shards and
 * comet part hide. Above 1 the scene swaps to the win view, WinClip starts and the phase switches
 * to Off. While Off, the alpha falls back and Babka's AudioSource is enabled once below
 * StartSalut. Below 0 the comet hides and three salutes are activated.
 */
using UnityEngine;

public class WinGame : MonoBehaviour {

    LevelCreate levelCreate;
    public SpriteRenderer _sprite;
    public float MyTime = 100;
    /// <summary>
    /// Step gate for the fade. Each time MyTime drops below it, it moves down by 0.03, so the fade
    /// takes at most one step per frame and about one step per 0.03 s.
    /// </summary>
    public float TimeCount = 100;
    public GameObject Comet;
    public bool Off;
    public bool On;
    public GameObject CameraGame;
    public GameObject Exit;
    public GameObject GameLevel;
    public GameObject BossBody;
    public GameObject WinRenderer;
    public GameObject Shards;
    public GameObject CometPart;
    public bool ShardsMark;
    public float Speed = 0.05f;
    /// <summary>
    /// Current fade level, used both as the sprite alpha and as the music volume factor.
    /// </summary>
    public float See = 1;
    public GameObject[] Salutes;
    public float StartSalut = 0.6f;
    public GameObject Babka;
    public GameObject Music;
    public AudioClip WinClip;
    public float NowVolume;
    public bool GeneralAndBabka;

	// Use this for initialization
	void Awake () {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
        Music = GameObject.Find("Music");
        // The starting volume is taken once in Awake. Every later volume is computed from it
        // rather than from the current value.
        NowVolume = Music.GetComponent<AudioSource>().volume;
	}

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
        if (!levelCreate.Pause)
        {
            if (Off)
            {
                Color _tempColor = _sprite.color;
                MyTime -= Time.deltaTime;
                if (MyTime < TimeCount)
                {
                    // With Speed 0.05, See goes from 1 to below 0 in about 21 steps, roughly 0.63
                    // s. Because TimeCount is not reset between phases, this phase first waits for
                    // MyTime to fall below the lowered TimeCount.
                    TimeCount -= 0.03f;
                    See -= Speed;
                    _tempColor.a = See;
                    // For example, NowVolume 0.8, a saved "_MusicVolume" of 0.8 and See 0.5 give a
                    // volume of 0.4. As See falls, the volume climbs back toward NowVolume.
                    Music.GetComponent<AudioSource>().volume = NowVolume - PlayerPrefs.GetFloat("_MusicVolume") * See;
                    _sprite.color = _tempColor;

                    if (See < StartSalut)
                    {
                        // GeneralAndBabka limits this to a single enable during the fade.
                        if (!GeneralAndBabka)
                        {
                            GeneralAndBabka = true;
                            Babka.GetComponent<AudioSource>().enabled = true;
                        }
                    }

                    if (See < 0)
                    {
                        Comet.SetActive(false);
                        MyTime = 100;
                        Salutes[0].SetActive(true);
                        Salutes[1].SetActive(true);
                        Salutes[2].SetActive(true);

                        // Alpha and See are clamped to exactly 0, because the last step can
                        // overshoot below zero.
                        _tempColor.a = 0;
                        _sprite.color = _tempColor;
                        See = 0;
                        Off = false;
                    }
                }
            }


            if (On)
            {
                Color _tempColor = _sprite.color;
                MyTime -= Time.deltaTime;
                if (MyTime < TimeCount)
                {
                    TimeCount -= 0.03f;
                    See += Speed;
                    _tempColor.a = See;
                    _sprite.color = _tempColor;
                    Music.GetComponent<AudioSource>().volume = NowVolume - PlayerPrefs.GetFloat("_MusicVolume") * See;
                    if (See > 0.8f)
                    {
                        if (!ShardsMark)
                        {
                            // ShardsMark stops the two SetActive(false) calls from repeating on
                            // every later step above 0.8.
                            ShardsMark = true;
                            Shards.SetActive(false);
                            CometPart.SetActive(false);

                        }

                    }
                    if (See > 1)
                    {
                        WinRenderer.SetActive(true);
                        // Detaching the camera and Exit from their parents means that deactivating
                        // GameLevel just below cannot hide them if they sat under it.
                        CameraGame.transform.parent = null;
                        Exit.transform.parent = null;
                        Exit.SetActive(true);
                        GameLevel.SetActive(false);
                        BossBody.SetActive(false);
                        Music.GetComponent<AudioSource>().clip = WinClip;
                        Music.GetComponent<AudioSource>().Play();
                        // The Off branch comes before the On branch in Update, so the fade-out
                        // starts on the next frame.
                        Off = true;

                        MyTime = 100;

                        _tempColor.a = 1;
                        _sprite.color = _tempColor;
                        // See is clamped to exactly 1, so the Off phase starts from full alpha.
                        See = 1;

                        On = false;
                    }
                }

            }
        }

    }
}
