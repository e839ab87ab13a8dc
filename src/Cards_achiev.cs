/*
 * An achievement card. Start shows its sprite only when the PlayerPrefs key named by MyName holds
 * 1. Hovering turns its own light on and off. A click plays ErrorSound, panned toward the card's
 * side of the screen, and writes the card's heading and body into one of two text sets, chosen by
 * "_MyLang". When "_Cheats" is 1, that text is swapped for the cheater message from
 * Languages_Game. The click then turns off the lights of the cards in AllLight. The text is
 * written whether or not the sprite is shown.
 */
using UnityEngine;

public class Cards_achiev : MonoBehaviour {
    public Sprite MySprite;
    public GameObject MyLight;
    public GameObject[] AllLight;
    public bool Open;
    public GameObject Head;
    public GameObject Head_S;
    public GameObject Body;
    public GameObject Body_S;
    public GameObject Head_reserved;
    public GameObject Head_S_reserved;
    public GameObject Body_reserved;
    public GameObject Body_S_reserved;
    private Languages_Game languages_Game;
    public string[] TextHead;
    public string[] TextBody;
    public string MyName;
    private MusicGame musicGame;

    // Use this for initialization
    void Awake() {
        
        // Both lookups go by scene object name, and OnMouseOver depends on them.
        languages_Game = GameObject.Find ("Languages_Game").GetComponent<Languages_Game> ();
        musicGame = GameObject.Find ("Music").GetComponent<MusicGame> ();
    }

    /// <summary>
    /// The light follows the cursor: on when it enters the collider, off when it leaves.
    /// </summary>
    void OnMouseEnter () {
        MyLight.SetActive (true);
    }
    void OnMouseExit () {
        MyLight.SetActive (false);
    }
    public void OnMouseOver () {
        if (Input.GetKeyDown (KeyCode.Mouse0)) {

            // The shared Pause_Audio source is given ErrorSound before every Play, so the sound
            // does not depend on whatever clip was set there before.
            musicGame.Pause_Audio.GetComponent<AudioSource> ().clip = musicGame.ErrorSound;
            musicGame.Pause_Audio.GetComponent<AudioSource> ().Play ();
            // Cards left of x = 0 pan to -0.8 (left) and the rest to 0.8 (right). A card at
            // exactly 0 pans right.
            if (this.gameObject.transform.position.x < 0) {
                musicGame.Pause_Audio.GetComponent<AudioSource> ().panStereo = -0.8f;
            } else {
                musicGame.Pause_Audio.GetComponent<AudioSource> ().panStereo = 0.8f;
            }

            // The "_MyLang" value picks both the target texts and the array index. Values 0, 1 and
            // 3 fill Head/Body and blank the reserved set. Values 2 and 4 do the reverse. TextHead
            // and TextBody need entries up to the largest index used, which is 4. Other values
            // write nothing.
            if (PlayerPrefs.GetInt ("_MyLang") == 0 || PlayerPrefs.GetInt ("_MyLang") == 1 || PlayerPrefs.GetInt ("_MyLang") == 3) {
                Head_reserved.GetComponent<TextMesh> ().text = "";
                Head_S_reserved.GetComponent<TextMesh> ().text = "";
                Body_reserved.GetComponent<TextMesh> ().text = "";
                Body_S_reserved.GetComponent<TextMesh> ().text = "";
                Head.GetComponent<TextMesh> ().text = TextHead [PlayerPrefs.GetInt ("_MyLang")];
                Head_S.GetComponent<TextMesh> ().text = TextHead [PlayerPrefs.GetInt ("_MyLang")];
                Body.GetComponent<TextMesh> ().text = TextBody [PlayerPrefs.GetInt ("_MyLang")];
                Body_S.GetComponent<TextMesh> ().text = TextBody [PlayerPrefs.GetInt ("_MyLang")];
                //Cheater
                if (PlayerPrefs.GetInt ("_Cheats") == 1) {
                    Head.GetComponent<TextMesh> ().text = languages_Game.YouACheaterHead [PlayerPrefs.GetInt ("_MyLang")];
                    Head_S.GetComponent<TextMesh> ().text = languages_Game.YouACheaterHead [PlayerPrefs.GetInt ("_MyLang")];
                    Body.GetComponent<TextMesh> ().text = languages_Game.YouACheaterBody [PlayerPrefs.GetInt ("_MyLang")];
                    Body_S.GetComponent<TextMesh> ().text = languages_Game.YouACheaterBody [PlayerPrefs.GetInt ("_MyLang")];
                }
                //Cheater

            } else if (PlayerPrefs.GetInt ("_MyLang") == 2 || PlayerPrefs.GetInt ("_MyLang") == 4) {

                Head.GetComponent<TextMesh> ().text = "";
                Head_S.GetComponent<TextMesh> ().text = "";
                Body.GetComponent<TextMesh> ().text = "";
                Body_S.GetComponent<TextMesh> ().text = "";
                Head_reserved.GetComponent<TextMesh> ().text = TextHead [PlayerPrefs.GetInt ("_MyLang")];
                Head_S_reserved.GetComponent<TextMesh> ().text = TextHead [PlayerPrefs.GetInt ("_MyLang")];
                Body_reserved.GetComponent<TextMesh> ().text = TextBody [PlayerPrefs.GetInt ("_MyLang")];
                Body_S_reserved.GetComponent<TextMesh> ().text = TextBody [PlayerPrefs.GetInt ("_MyLang")];
                //Cheater
                if (PlayerPrefs.GetInt ("_Cheats") == 1) {
                    Head_reserved.GetComponent<TextMesh> ().text = languages_Game.YouACheaterHead [PlayerPrefs.GetInt ("_MyLang")];
                    Head_S_reserved.GetComponent<TextMesh> ().text = languages_Game.YouACheaterHead [PlayerPrefs.GetInt ("_MyLang")];
                    Body_reserved.GetComponent<TextMesh> ().text = languages_Game.YouACheaterBody [PlayerPrefs.GetInt ("_MyLang")];
                    Body_S_reserved.GetComponent<TextMesh> ().text = languages_Game.YouACheaterBody [PlayerPrefs.GetInt ("_MyLang")];
                }
                //Cheater
            }
            // AllLight needs eleven entries, each carrying Cards_achiev, because each one's
            // MyLight is turned off by reaching through that component.
            AllLight [0].GetComponent<Cards_achiev> ().MyLight.SetActive (false);
            AllLight [1].GetComponent<Cards_achiev> ().MyLight.SetActive (false);
            AllLight [2].GetComponent<Cards_achiev> ().MyLight.SetActive (false);
            AllLight [3].GetComponent<Cards_achiev> ().MyLight.SetActive (false);
            AllLight [4].GetComponent<Cards_achiev> ().MyLight.SetActive (false);
            AllLight [5].GetComponent<Cards_achiev> ().MyLight.SetActive (false);
            AllLight [6].GetComponent<Cards_achiev> ().MyLight.SetActive (false);
            AllLight [7].GetComponent<Cards_achiev> ().MyLight.SetActive (false);
            AllLight [8].GetComponent<Cards_achiev> ().MyLight.SetActive (false);
            AllLight [9].GetComponent<Cards_achiev> ().MyLight.SetActive (false);
            AllLight [10].GetComponent<Cards_achiev> ().MyLight.SetActive (false);
        }
    }

    void Start () {

        // HasKey guards the read. A card whose key is absent or not 1 keeps whatever
        // sprite-enabled state the scene gave it, since nothing here turns it off.
        if (PlayerPrefs.HasKey (MyName) && PlayerPrefs.GetInt (MyName) == 1) {
            this.gameObject.GetComponent<SpriteRenderer> ().enabled = true;

        }



    }

}
