/*
 * Runs the "reset progress" screen and puts rounds and bosses back to their starting look.
 * Clicking this object plays the pause sound and turns the level colliders off through
 * AllColider(false). It then opens the questionnaire and writes the reset prompt into one of two
 * text pairs, chosen by the stored "_MyLang" value. DefaultRound and DefaultBoss put round and
 * boss objects back into their locked state and clear Game_DB data. Awake looks up the shared
 * Game_DB, Languages_Game and MusicGame objects by scene name, and every other method relies on
 * those lookups.
 */
using UnityEngine;

public class Card_default : MonoBehaviour {
    public GameObject[] Cards;
    public GameObject[] Rounds;
    public GameObject[] Stars;
    public GameObject[] Boss;
    public int totalRound;
    public int totalBoss;
    private Game_DB game_DB;
    public GameObject[] Cheats;

    public GameObject Questionnaire;
    public GameObject QuestionnaireYes;
    public GameObject QuestionnaireNo;
    public GameObject LangExitEng;
    public GameObject LangExitEsp;
    public GameObject[] ColliderOff;
    private Languages_Game languages_Game;
    private MusicGame musicGame;
    public GameObject Head;
    public GameObject Head_S;
    public GameObject Head_reserved;
    public GameObject Head_S_reserved;
    public GameObject Body;
    public GameObject Body_S;
    public GameObject Body_reserved;
    public GameObject Body_S_reserved;

    /// <summary>
    /// Shows the three Cheats sprites, raises Game_DB.ClearMemory and hides card sprites 0 to 11,
    /// so Cards must hold at least twelve entries. It then relocks every round except round 0 and
    /// sets dataLevels[0] to 0.
    /// </summary>
    public void DefaultRound () {

        //Cheats
        Cheats [0].GetComponent<SpriteRenderer>().enabled =true;
        Cheats [1].GetComponent<SpriteRenderer>().enabled =true;
        Cheats [2].GetComponent<SpriteRenderer>().enabled =true;
        //Clear MEMORY
        game_DB.ClearMemory = true;
        Cards [0].GetComponent<SpriteRenderer>().enabled = false;
        Cards [1].GetComponent<SpriteRenderer>().enabled = false;
        Cards [2].GetComponent<SpriteRenderer>().enabled = false;
        Cards [3].GetComponent<SpriteRenderer>().enabled = false;
        Cards [4].GetComponent<SpriteRenderer>().enabled = false;
        Cards [5].GetComponent<SpriteRenderer>().enabled = false;
        Cards [6].GetComponent<SpriteRenderer>().enabled = false;
        Cards [7].GetComponent<SpriteRenderer>().enabled = false;
        Cards [8].GetComponent<SpriteRenderer>().enabled = false;
        Cards [9].GetComponent<SpriteRenderer>().enabled = false;
        Cards [10].GetComponent<SpriteRenderer>().enabled = false;
        Cards [11].GetComponent<SpriteRenderer>().enabled = false;
        // Round 0 is never locked. Its star object, held on its own NewRound_b, gets starsOpen[0],
        // while the loop below gives the other rounds starsOpen[4].
        Rounds [0].GetComponent<NewRound_b> ().Stars.GetComponent<SpriteRenderer>().sprite = Rounds [0].GetComponent<NewRound_b> ().starsOpen [0];
        // Starting at 1 keeps round 0 playable. Rounds and this.Stars must both have at least
        // totalRound entries. For example, totalRound 5 relocks rounds 1 to 4.
        for (int i = 1; i < totalRound; i++) {

            // Each relocked round gets its inactive sprite, its collider back on and OpenRaund
            // cleared.
            Rounds [i].GetComponent<SpriteRenderer>().sprite = Rounds [i].GetComponent<NewRound_b> ().DeActiveSprite;
            this.Stars[i].GetComponent<SpriteRenderer>().sprite = Rounds [i].GetComponent<NewRound_b> ().starsOpen [4];
            Rounds [i].GetComponent<BoxCollider2D> ().enabled = true;
            Rounds [i].GetComponent<NewRound_b> ().OpenRaund = false;
            // SniperStar is optional. Unity's object check skips rounds with none assigned, so
            // only the rounds that have one get it hidden.
            if (Rounds [i].GetComponent<NewRound_b> ().SniperStar) {

                Rounds [i].GetComponent<NewRound_b> ().SniperStar.SetActive(false);
            }
        }

        //Default DataLevels of memory
        game_DB.dataLevels [0] = 0;
        Rounds [0].GetComponent<NewRound_b> ().Stars.GetComponent<SpriteRenderer>().sprite = Rounds [0].GetComponent<NewRound_b> ().starsOpen [0];
    }
    /// <summary>
    /// For the first totalBoss entries, sets the sprite to BossSprite[3] and clears MayBoss. Each
    /// of those bosses must carry Boss_b and at least four sprites.
    /// </summary>
    public void DefaultBoss () {
        for (int i = 0; i < totalBoss; i++) {
            Boss [i].GetComponent<SpriteRenderer>().sprite = Boss [i].GetComponent<Boss_b> ().BossSprite [3];
            Boss [i].GetComponent<Boss_b> ().MayBoss = false;
        }
    }
    /// <summary>
    /// Turns the colliders of ColliderOff[0] to [13] on or off together, so the array needs at
    /// least fourteen entries.
    /// </summary>
    public void AllColider (bool colid) {
        //Colliders of levels
        ColliderOff [0].GetComponent<BoxCollider2D> ().enabled = colid;
        ColliderOff [1].GetComponent<BoxCollider2D> ().enabled = colid;
        ColliderOff [2].GetComponent<BoxCollider2D> ().enabled = colid;
        ColliderOff [3].GetComponent<BoxCollider2D> ().enabled = colid;
        ColliderOff [4].GetComponent<BoxCollider2D> ().enabled = colid;
        ColliderOff [5].GetComponent<BoxCollider2D> ().enabled = colid;
        ColliderOff [6].GetComponent<BoxCollider2D> ().enabled = colid;
        ColliderOff [7].GetComponent<BoxCollider2D> ().enabled = colid;
        ColliderOff [8].GetComponent<BoxCollider2D> ().enabled = colid;
        ColliderOff [9].GetComponent<BoxCollider2D> ().enabled = colid;
        ColliderOff [10].GetComponent<BoxCollider2D> ().enabled = colid;
        ColliderOff [11].GetComponent<BoxCollider2D> ().enabled = colid;
        ColliderOff [12].GetComponent<BoxCollider2D> ().enabled = colid;
        ColliderOff [13].GetComponent<BoxCollider2D> ().enabled = colid;
        // Blanks the heading texts only when colliders come back on, so a prompt written by
        // OnMouseOver does not stay on screen. Body texts are left as they are.
        if (colid) {
            Head_reserved.GetComponent<TextMesh> ().text = "";
            Head_S_reserved.GetComponent<TextMesh> ().text = "";
            Head.GetComponent<TextMesh> ().text = "";
            Head_S.GetComponent<TextMesh> ().text = "";
        }

    }
    /// <summary>
    /// Unity calls this every frame while the cursor is over the collider. GetKeyDown is true only
    /// on the frame of the press, so one click runs the body once.
    /// </summary>
    public void OnMouseOver () {
        if (Input.GetKeyDown (KeyCode.Mouse0)) {

            musicGame.Pause_Audio.GetComponent<AudioSource> ().Play ();
            musicGame.Pause_Audio.GetComponent<AudioSource> ().panStereo = 0.8f;

            // With the level colliders off, objects under the open questionnaire cannot take
            // clicks.
            AllColider (false);
            Questionnaire.SetActive (true);
            // Both the Yes and No buttons get the same Command value 1, which Questionnaire_b
            // reads.
            QuestionnaireYes.GetComponent<Questionnaire_b> ().Command = 1;
            QuestionnaireNo.GetComponent<Questionnaire_b> ().Command = 1;

            // Values 0, 1 and 3 write into Head/Head_S and show LangExitEng. Values 2 and 4 write
            // into the reserved pair and show LangExitEsp. For example, 4 puts
            // ResetProgressText[4] in Head_reserved and ExitReset[4] in LangExitEsp. Any other
            // value opens the questionnaire with no new text. A missing key reads as 0, so it
            // takes the first branch.
            if (PlayerPrefs.GetInt ("_MyLang") == 0 || PlayerPrefs.GetInt ("_MyLang") == 1 || PlayerPrefs.GetInt ("_MyLang") == 3) {
                Head_reserved.GetComponent<TextMesh> ().text = "";
                Head_S_reserved.GetComponent<TextMesh> ().text = "";
                Body.GetComponent<TextMesh> ().text = "";
                Body_S.GetComponent<TextMesh> ().text = "";
                Body_reserved.GetComponent<TextMesh> ().text = "";
                Body_S_reserved.GetComponent<TextMesh> ().text = "";
                Head.GetComponent<TextMesh> ().text = languages_Game.ResetProgressText [PlayerPrefs.GetInt ("_MyLang")];
                Head_S.GetComponent<TextMesh> ().text = languages_Game.ResetProgressText [PlayerPrefs.GetInt ("_MyLang")];

                LangExitEsp.SetActive (false);
                LangExitEng.SetActive (true);
                LangExitEng.GetComponent<TextMesh> ().text = languages_Game.ExitReset [PlayerPrefs.GetInt ("_MyLang")];

            } else if (PlayerPrefs.GetInt ("_MyLang") == 2 || PlayerPrefs.GetInt ("_MyLang") == 4) {
                Body.GetComponent<TextMesh> ().text = "";
                Body_S.GetComponent<TextMesh> ().text = "";
                Body_reserved.GetComponent<TextMesh> ().text = "";
                Body_S_reserved.GetComponent<TextMesh> ().text = "";
                Head.GetComponent<TextMesh> ().text = "";
                Head_S.GetComponent<TextMesh> ().text = "";
                Head_reserved.GetComponent<TextMesh> ().text = languages_Game.ResetProgressText [PlayerPrefs.GetInt ("_MyLang")];
                Head_S_reserved.GetComponent<TextMesh> ().text = languages_Game.ResetProgressText [PlayerPrefs.GetInt ("_MyLang")];

                LangExitEng.SetActive (false);
                LangExitEsp.SetActive (true);
                LangExitEsp.GetComponent<TextMesh> ().text = languages_Game.ExitReset [PlayerPrefs.GetInt ("_MyLang")];

            }
        }

    }
    /// <summary>
    /// GameObject.Find returns null when no object has that name, and GetComponent would then
    /// throw. All three named objects must therefore be in the scene.
    /// </summary>
    void Awake () {
        game_DB = GameObject.Find ("Game_DB").GetComponent<Game_DB> ();
        languages_Game = GameObject.Find ("Languages_Game").GetComponent<Languages_Game> ();
        musicGame = GameObject.Find ("Music").GetComponent<MusicGame> ();
    }
}
