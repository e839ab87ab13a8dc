/*
 * Builds a loading screen and starts loading the next gameplay scene, driven by values read from
 * PlayerPrefs. Start plays a random short music clip, copies the current round's house and wall
 * limits into PlayerPrefs, and fills the score labels. It then picks one branch from the
 * _BossLevel key when that is positive, or from the _MyRound key otherwise. Each branch calls
 * Improvements to set five upgrade flags and show matching Achievement objects, sets a level music
 * clip and this object's sprite, writes an area title and second line into
 * GamePrefabs.TempLevelText and onto one of two sets of TextMesh labels chosen by _MyLang, and
 * begins an async load of a scene by build index.
 */
using UnityEngine;

/// <summary>
/// Start reads every field once. Each array must be long enough for the PlayerPrefs value used as
/// its index, or Start throws an IndexOutOfRangeException part-way through and the scene load never
/// starts.
/// </summary>
public class LoadScrean : MonoBehaviour {

	/// <summary>
	/// Five upgrade indicators, used at indices 0 to 4. Improvements switches on the first n of
	/// them, and HardCore switches all five off.
	/// </summary>
	public GameObject[] Achievement;

	/// <summary>
	/// Area titles, indexed by the raw _MyLang value. Hayfield goes with rounds 0–4 and boss value
	/// 4. ShortPastry goes with 5–9 and boss 9, Snowball with 10–14 and boss 10, Sunset with 15–19
	/// and boss 11, and AThreatFromSpace with 20–24 and boss 12. BonusLevel goes with round 25.
	/// </summary>
	public string[] Hayfield;
	public string[] ShortPastry;
	public string[] Snowball;
	public string[] Sunset;
	public string[] AThreatFromSpace;
	public string[] BonusLevel;
	/// <summary>
	/// Prefix for the numbered level label. Start appends a space and the level number within the
	/// area, computed as _MyRound + 1 minus the area's first round.
	/// </summary>
	public string[] NameLevel;
	/// <summary>
	/// Second-line text used by all five boss branches in place of a numbered level label.
	/// </summary>
	public string[] BossLevel;

	/// <summary>
	/// Text1 and Body1 get the title and second line when _MyLang is 0, 1 or 3; Text2 and Body2 get
	/// them when it is 2 or 4. Every branch that writes them fills one set and sets the other to
	/// empty, so only one set carries text.
	/// </summary>
	public GameObject Text1;
	public GameObject Text2;

	/// <summary>
	/// Each _S object receives exactly the same text as its unsuffixed partner in every assignment
	/// below. A change to one must be made to both.
	/// </summary>
	public GameObject Text1_S;
	public GameObject Text2_S;

	/// <summary>
	/// Body objects carry the level label, or the BossLevel text on a boss branch. On round 25 they
	/// are set empty.
	/// </summary>
	public GameObject Body1;
	public GameObject Body2;

	public GameObject Body1_S;
	public GameObject Body2_S;

    /// <summary>
    /// Per-round limits, indexed directly by _MyRound and copied into PlayerPrefs at the top of
    /// Start before any branch is chosen. Round 25 also reads them, so 26 entries are needed for
    /// that round to run.
    /// </summary>
    public int[] MinHouse;
    public int[] MaxHouse;
    public int[] MaxWall;

	/// <summary>
	/// Score caption and value labels. The Eng pair serves languages 0, 1 and 3, and the Esp pair
	/// serves 2 and 4. Both elements of a pair always get the same text, and Start writes only the
	/// set matching the language.
	/// </summary>
	public GameObject[] GameNameScoreEng = new GameObject[2];
	public GameObject[] GameNameScoreEsp = new GameObject[2];

	public GameObject[] GameScoreEng = new GameObject[2];
	public GameObject[] GameScoreEsp = new GameObject[2];

	/// <summary>
	/// Score captions indexed by _MyLang, with five entries for the values 0 to 4 that reach the
	/// score branches in Start.
	/// </summary>
	public string[] langScore = new string[]{"Очки:","Score:","Punkte:","积点:", "Puntos:"};



	/// <summary>
	/// Runs only when _Aerobatics is 1. It zeroes all five upgrade flags and hides all five
	/// achievement objects, undoing whatever Improvements has just granted. Any other value,
	/// including an absent key read as 0, leaves flags and objects untouched.
	/// </summary>
	void HardCore(){	

		if (PlayerPrefs.GetInt ("_Aerobatics") ==1) {
			PlayerPrefs.SetInt ("The_key_to_the_boss", 0);
			PlayerPrefs.SetInt ("Flaps", 0);
			PlayerPrefs.SetInt ("Superior_shell", 0);
			PlayerPrefs.SetInt ("Tank", 0);
			PlayerPrefs.SetInt ("Bomb_door", 0);

			Achievement [0].SetActive (false);
			Achievement [1].SetActive (false);
			Achievement [2].SetActive (false);
			Achievement [3].SetActive (false);
			Achievement [4].SetActive (false);

		} 

	}

	/// <summary>
	/// Grants upgrades cumulatively from the stored value _L&lt;level&gt;. A value of n turns on
	/// the first n flags, in the fixed order The_key_to_the_boss, Flaps, Superior_shell, Tank,
	/// Bomb_door, and activates Achievement[0] to Achievement[n-1]. For example, level 3 with _L3 =
	/// 2 sets the key and Flaps to 1, leaves Superior_shell, Tank and Bomb_door at 0, and shows
	/// Achievement 0 and 1.
	/// </summary>
	void Improvements (int level){
		// The flags are reset first, so values from an earlier area never carry over; the cases
		// below only ever write 1. Achievement objects are not reset here, and only HardCore
		// switches them off.
		PlayerPrefs.SetInt ("The_key_to_the_boss", 0);
		PlayerPrefs.SetInt ("Flaps", 0);
		PlayerPrefs.SetInt ("Superior_shell", 0);
		PlayerPrefs.SetInt ("Tank", 0);
		PlayerPrefs.SetInt ("Bomb_door", 0);

		// GetInt returns 0 for an absent key. That value, like any value outside 1 to 5, matches
		// no case below and leaves every flag at 0.
		int tempL = PlayerPrefs.GetInt ("_L" + level);
		Debug.Log ("tempL "+tempL);

		// These are separate equality tests, not a fall-through, so each case repeats the grants
		// of all lower cases.
		if (tempL == 1) {
			PlayerPrefs.SetInt ("The_key_to_the_boss", 1);
			Achievement [0].SetActive (true);
		}
		if (tempL == 2) {
			PlayerPrefs.SetInt ("The_key_to_the_boss", 1);
			Achievement [0].SetActive (true);

			PlayerPrefs.SetInt ("Flaps", 1);
			Achievement [1].SetActive (true);
		}
		if (tempL == 3) {
			PlayerPrefs.SetInt ("The_key_to_the_boss", 1);
			Achievement [0].SetActive (true);

			PlayerPrefs.SetInt ("Flaps", 1);
			Achievement [1].SetActive (true);

			PlayerPrefs.SetInt ("Superior_shell", 1);
			Achievement [2].SetActive (true);
		}
		if (tempL == 4) {
			PlayerPrefs.SetInt ("The_key_to_the_boss", 1);
			Achievement [0].SetActive (true);

			PlayerPrefs.SetInt ("Flaps", 1);
			Achievement [1].SetActive (true);

			PlayerPrefs.SetInt ("Superior_shell", 1);
			Achievement [2].SetActive (true);

			PlayerPrefs.SetInt ("Tank", 1);
			Achievement [3].SetActive (true);
		}
		if (tempL == 5) {
			PlayerPrefs.SetInt ("The_key_to_the_boss", 1);
			Achievement [0].SetActive (true);

			PlayerPrefs.SetInt ("Flaps", 1);
			Achievement [1].SetActive (true);


			PlayerPrefs.SetInt ("Superior_shell", 1);
			Achievement [2].SetActive (true);


			PlayerPrefs.SetInt ("Tank", 1);
			Achievement [3].SetActive (true);


			PlayerPrefs.SetInt ("Bomb_door",1);
			Achievement [4].SetActive(true);


		}

		// This call must stay after the grants. HardCore clears the flags, and if it ran first the
		// grants above would overwrite its reset.
		HardCore ();
	}


	/// <summary>
	/// Runs once when this loading screen object starts. A positive _BossLevel takes priority over
	/// _MyRound. If neither path matches (a boss value of 0 or less and a round below 0 or above
	/// 25), no text, music or scene load is set up.
	/// </summary>
	void Start () {

		// Random.Range with int arguments excludes the upper bound, so indices 0 to 9 are drawn
		// and SmallMusic needs at least ten clips. This clip is assigned and played at once; the
		// level clip set later only goes into musicLevel and is not played here.
		GameObject.Find ("Music").GetComponent<AudioSource> ().clip = GameObject.Find ("Music").GetComponent<MusicGame> ().SmallMusic [Random.Range (0, 10)];
		GameObject.Find ("Music").GetComponent<AudioSource> ().Play ();



		// These three copies depend only on _MyRound, not on _BossLevel. A boss load therefore
		// still stores the limits of the current round.
		PlayerPrefs.SetInt ("_MinHouse", MinHouse [PlayerPrefs.GetInt ("_MyRound")]);
		PlayerPrefs.SetInt ("_MaxHouse", MaxHouse [PlayerPrefs.GetInt ("_MyRound")]);
		PlayerPrefs.SetInt ("_MaxWall", MaxWall [PlayerPrefs.GetInt ("_MyRound")]);

		// Language values 0, 1 and 3 use the Eng score labels, and values 2 and 4 use the Esp
		// ones. Any other value skips score setup entirely.
		if (PlayerPrefs.GetInt ("_MyLang") == 0 || PlayerPrefs.GetInt ("_MyLang") ==1 || PlayerPrefs.GetInt ("_MyLang") == 3) {

			// On round 25 no score is shown: both caption and value are set empty.
			if (PlayerPrefs.GetInt ("_MyRound") != 25) {

			Debug.Log ("Not 25");

			GameNameScoreEng [0].GetComponent<TextMesh> ().text = langScore [PlayerPrefs.GetInt ("_MyLang")];
			GameNameScoreEng [1].GetComponent<TextMesh> ().text = langScore [PlayerPrefs.GetInt ("_MyLang")];

			// Concatenating with an empty string turns the stored integer into text; a score of
			// 1200 becomes "1200".
			GameScoreEng [0].GetComponent<TextMesh> ().text = "" + PlayerPrefs.GetInt ("_MyScore");
			GameScoreEng [1].GetComponent<TextMesh> ().text = "" + PlayerPrefs.GetInt ("_MyScore");
			}else{
			Debug.Log ("25");

				GameNameScoreEng [0].GetComponent<TextMesh> ().text = "";
				GameNameScoreEng [1].GetComponent<TextMesh> ().text = "";

				GameScoreEng [0].GetComponent<TextMesh> ().text = "";
				GameScoreEng [1].GetComponent<TextMesh> ().text = "";			
			}
		}else if(PlayerPrefs.GetInt ("_MyLang") == 2 || PlayerPrefs.GetInt ("_MyLang") == 4){

			if (PlayerPrefs.GetInt ("_MyRound") != 25) {

				Debug.Log ("Not 25");

				GameNameScoreEsp [0].GetComponent<TextMesh> ().text = langScore [PlayerPrefs.GetInt ("_MyLang")];
				GameNameScoreEsp [1].GetComponent<TextMesh> ().text = langScore [PlayerPrefs.GetInt ("_MyLang")];

				GameScoreEsp [0].GetComponent<TextMesh> ().text = "" + PlayerPrefs.GetInt ("_MyScore");
				GameScoreEsp [1].GetComponent<TextMesh> ().text = "" + PlayerPrefs.GetInt ("_MyScore");
			}else{
				Debug.Log ("25");

				GameNameScoreEsp [0].GetComponent<TextMesh> ().text = "";
				GameNameScoreEsp [1].GetComponent<TextMesh> ().text = "";

				GameScoreEsp [0].GetComponent<TextMesh> ().text = "";
				GameScoreEsp [1].GetComponent<TextMesh> ().text = "";			
			}
		}




		// Only the values 4, 9, 10, 11 and 12 get text, music, sprite and upgrades. Any other
		// positive value skips all of that, but the key is still reset and that build index is
		// still loaded below.
		if (PlayerPrefs.GetInt ("_BossLevel") > 0) {


			// The value is captured here because the key is cleared further down and is still
			// needed afterwards as the scene build index.
			int bossScene = PlayerPrefs.GetInt ("_BossLevel");

			// Each boss branch mirrors an area of the round path. Value 4 uses Improvements(1),
			// MissionSprite[0] and Hayfield. Values 9, 10, 11 and 12 use areas 2 to 5, with music
			// boss2 to boss5.
			if (PlayerPrefs.GetInt ("_BossLevel") == 4){
				
				Improvements(1);

				// Resources.Load returns null when no asset of that name exists under a Resources
				// folder. The cast then stores null in musicLevel.
				GameObject.Find ("Music").GetComponent<MusicGame> ().musicLevel = (AudioClip)Resources.Load ("boss1");
				// This changes the sprite on this object's own SpriteRenderer, so the loading
				// screen object must have one.
				this.gameObject.GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("Prefabs").GetComponent<GamePrefabs>().MissionSprite[0];


			// TempLevelText[0] holds the area title. TempLevelText[1] holds the second line, which
			// here is the BossLevel text rather than a numbered label.
			GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ().TempLevelText [0] = Hayfield [PlayerPrefs.GetInt ("_MyLang")];
			GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ().TempLevelText [1] = BossLevel [PlayerPrefs.GetInt ("_MyLang")];


			// One label set gets the text, and the other is set empty so that only one set shows
			// anything.
			if (PlayerPrefs.GetInt ("_MyLang") == 0 || PlayerPrefs.GetInt ("_MyLang") == 1 || PlayerPrefs.GetInt ("_MyLang") == 3) {
				Text2.GetComponent<TextMesh>().text=string.Empty;
				Text2_S.GetComponent<TextMesh>().text=string.Empty;
					
				Text1.GetComponent<TextMesh>().text= Hayfield [PlayerPrefs.GetInt ("_MyLang")];
				Text1_S.GetComponent<TextMesh>().text= Hayfield [PlayerPrefs.GetInt ("_MyLang")];

				Body2.GetComponent<TextMesh>().text=string.Empty;
				Body2_S.GetComponent<TextMesh>().text=string.Empty;

				Body1.GetComponent<TextMesh>().text= BossLevel [PlayerPrefs.GetInt ("_MyLang")];
				Body1_S.GetComponent<TextMesh>().text= BossLevel [PlayerPrefs.GetInt ("_MyLang")];

			}else	if (PlayerPrefs.GetInt ("_MyLang") == 2 || PlayerPrefs.GetInt ("_MyLang") == 4) {
				// Languages 2 and 4 use the same layout, but on Text2 and Body2.
				Text1.GetComponent<TextMesh>().text=string.Empty;
				Text1_S.GetComponent<TextMesh>().text=string.Empty;

				Text2.GetComponent<TextMesh>().text= Hayfield [PlayerPrefs.GetInt ("_MyLang")];
				Text2_S.GetComponent<TextMesh>().text= Hayfield [PlayerPrefs.GetInt ("_MyLang")];

				Body1.GetComponent<TextMesh>().text=string.Empty;
				Body1_S.GetComponent<TextMesh>().text=string.Empty;
			
				Body2.GetComponent<TextMesh>().text= BossLevel [PlayerPrefs.GetInt ("_MyLang")];
				Body2_S.GetComponent<TextMesh>().text= BossLevel [PlayerPrefs.GetInt ("_MyLang")];

			}

			}else	if (PlayerPrefs.GetInt ("_BossLevel") == 9){

				Improvements(2);

				GameObject.Find ("Music").GetComponent<MusicGame> ().musicLevel = (AudioClip)Resources.Load ("boss2");
				this.gameObject.GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("Prefabs").GetComponent<GamePrefabs>().MissionSprite[1];


				GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ().TempLevelText [0] = ShortPastry [PlayerPrefs.GetInt ("_MyLang")];
				GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ().TempLevelText [1] = BossLevel [PlayerPrefs.GetInt ("_MyLang")];


				if (PlayerPrefs.GetInt ("_MyLang") == 0 || PlayerPrefs.GetInt ("_MyLang") ==1 || PlayerPrefs.GetInt ("_MyLang") == 3) {
					Text2.GetComponent<TextMesh>().text=string.Empty;
					Text2_S.GetComponent<TextMesh>().text=string.Empty;

					Text1.GetComponent<TextMesh>().text= ShortPastry [PlayerPrefs.GetInt ("_MyLang")];
					Text1_S.GetComponent<TextMesh>().text= ShortPastry [PlayerPrefs.GetInt ("_MyLang")];

					Body2.GetComponent<TextMesh>().text=string.Empty;
					Body2_S.GetComponent<TextMesh>().text=string.Empty;

					Body1.GetComponent<TextMesh>().text= BossLevel [PlayerPrefs.GetInt ("_MyLang")];
					Body1_S.GetComponent<TextMesh>().text= BossLevel [PlayerPrefs.GetInt ("_MyLang")];

				}else if (PlayerPrefs.GetInt ("_MyLang") == 2 || PlayerPrefs.GetInt ("_MyLang") == 4) {
					Text1.GetComponent<TextMesh>().text=string.Empty;
					Text1_S.GetComponent<TextMesh>().text=string.Empty;

					Text2.GetComponent<TextMesh>().text= ShortPastry [PlayerPrefs.GetInt ("_MyLang")];
					Text2_S.GetComponent<TextMesh>().text= ShortPastry [PlayerPrefs.GetInt ("_MyLang")];

					Body1.GetComponent<TextMesh>().text=string.Empty;
					Body1_S.GetComponent<TextMesh>().text=string.Empty;

					Body2.GetComponent<TextMesh>().text= BossLevel [PlayerPrefs.GetInt ("_MyLang")];
					Body2_S.GetComponent<TextMesh>().text= BossLevel [PlayerPrefs.GetInt ("_MyLang")];


				}
				}else	if (PlayerPrefs.GetInt ("_BossLevel") == 10){

					Improvements(3);

				GameObject.Find ("Music").GetComponent<MusicGame> ().musicLevel = (AudioClip)Resources.Load ("boss3");
				this.gameObject.GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("Prefabs").GetComponent<GamePrefabs>().MissionSprite[2];

				GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ().TempLevelText [0] = Snowball [PlayerPrefs.GetInt ("_MyLang")];
				GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ().TempLevelText [1] = BossLevel [PlayerPrefs.GetInt ("_MyLang")];


				if (PlayerPrefs.GetInt ("_MyLang") == 0 || PlayerPrefs.GetInt ("_MyLang") ==1 || PlayerPrefs.GetInt ("_MyLang") == 3) {
					Text2.GetComponent<TextMesh>().text=string.Empty;
					Text2_S.GetComponent<TextMesh>().text=string.Empty;

					Text1.GetComponent<TextMesh>().text= Snowball[PlayerPrefs.GetInt ("_MyLang")];
					Text1_S.GetComponent<TextMesh>().text= Snowball[PlayerPrefs.GetInt ("_MyLang")];

					Body2.GetComponent<TextMesh>().text=string.Empty;
					Body2_S.GetComponent<TextMesh>().text=string.Empty;

					Body1.GetComponent<TextMesh>().text= BossLevel [PlayerPrefs.GetInt ("_MyLang")];
					Body1_S.GetComponent<TextMesh>().text= BossLevel [PlayerPrefs.GetInt ("_MyLang")];

				}else if (PlayerPrefs.GetInt ("_MyLang") == 2 || PlayerPrefs.GetInt ("_MyLang") == 4) {
					Text1.GetComponent<TextMesh>().text=string.Empty;
					Text1_S.GetComponent<TextMesh>().text=string.Empty;

					Text2.GetComponent<TextMesh>().text= Snowball[PlayerPrefs.GetInt ("_MyLang")];
					Text2_S.GetComponent<TextMesh>().text= Snowball[PlayerPrefs.GetInt ("_MyLang")];

					Body1.GetComponent<TextMesh>().text=string.Empty;
					Body1_S.GetComponent<TextMesh>().text=string.Empty;

					Body2.GetComponent<TextMesh>().text= BossLevel [PlayerPrefs.GetInt ("_MyLang")];
					Body2_S.GetComponent<TextMesh>().text= BossLevel [PlayerPrefs.GetInt ("_MyLang")];


				}
				}else	if (PlayerPrefs.GetInt ("_BossLevel") == 11){
				


					Improvements(4);

				GameObject.Find ("Music").GetComponent<MusicGame> ().musicLevel = (AudioClip)Resources.Load ("boss4");
				this.gameObject.GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("Prefabs").GetComponent<GamePrefabs>().MissionSprite[3];

				GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ().TempLevelText [0] = Sunset [PlayerPrefs.GetInt ("_MyLang")];
				GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ().TempLevelText [1] = BossLevel [PlayerPrefs.GetInt ("_MyLang")];


				if (PlayerPrefs.GetInt ("_MyLang") == 0 || PlayerPrefs.GetInt ("_MyLang") ==1 || PlayerPrefs.GetInt ("_MyLang") == 3) {
					Text2.GetComponent<TextMesh>().text=string.Empty;
					Text2_S.GetComponent<TextMesh>().text=string.Empty;

					Text1.GetComponent<TextMesh>().text= Sunset [PlayerPrefs.GetInt ("_MyLang")];
					Text1_S.GetComponent<TextMesh>().text= Sunset [PlayerPrefs.GetInt ("_MyLang")];

					Body2.GetComponent<TextMesh>().text=string.Empty;
					Body2_S.GetComponent<TextMesh>().text=string.Empty;

					Body1.GetComponent<TextMesh>().text= BossLevel [PlayerPrefs.GetInt ("_MyLang")];
					Body1_S.GetComponent<TextMesh>().text= BossLevel [PlayerPrefs.GetInt ("_MyLang")];
	
				}else	if (PlayerPrefs.GetInt ("_MyLang") == 2 || PlayerPrefs.GetInt ("_MyLang") == 4) {
					Text1.GetComponent<TextMesh>().text=string.Empty;
					Text1_S.GetComponent<TextMesh>().text=string.Empty;

					Text2.GetComponent<TextMesh>().text= Sunset [PlayerPrefs.GetInt ("_MyLang")];
					Text2_S.GetComponent<TextMesh>().text= Sunset [PlayerPrefs.GetInt ("_MyLang")];

					Body1.GetComponent<TextMesh>().text=string.Empty;
					Body1_S.GetComponent<TextMesh>().text=string.Empty;

					Body2.GetComponent<TextMesh>().text= BossLevel [PlayerPrefs.GetInt ("_MyLang")];
					Body2_S.GetComponent<TextMesh>().text= BossLevel [PlayerPrefs.GetInt ("_MyLang")];


				}
				}else	if (PlayerPrefs.GetInt ("_BossLevel") == 12){

					Improvements(5);
				GameObject.Find ("Music").GetComponent<MusicGame> ().musicLevel = (AudioClip)Resources.Load ("boss5");
				this.gameObject.GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("Prefabs").GetComponent<GamePrefabs>().MissionSprite[4];


				GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ().TempLevelText [0] = AThreatFromSpace [PlayerPrefs.GetInt ("_MyLang")];
				GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ().TempLevelText [1] = BossLevel [PlayerPrefs.GetInt ("_MyLang")];


				if (PlayerPrefs.GetInt ("_MyLang") == 0 || PlayerPrefs.GetInt ("_MyLang") ==1 || PlayerPrefs.GetInt ("_MyLang") == 3) {
					Text2.GetComponent<TextMesh>().text=string.Empty;
						Text2_S.GetComponent<TextMesh>().text=string.Empty;

					Text1.GetComponent<TextMesh>().text= AThreatFromSpace [PlayerPrefs.GetInt ("_MyLang")];
						Text1_S.GetComponent<TextMesh>().text= AThreatFromSpace [PlayerPrefs.GetInt ("_MyLang")];

					Body2.GetComponent<TextMesh>().text=string.Empty;
						Body2_S.GetComponent<TextMesh>().text=string.Empty;

					Body1.GetComponent<TextMesh>().text= BossLevel [PlayerPrefs.GetInt ("_MyLang")];
						Body1_S.GetComponent<TextMesh>().text= BossLevel [PlayerPrefs.GetInt ("_MyLang")];

				}else if (PlayerPrefs.GetInt ("_MyLang") == 2 || PlayerPrefs.GetInt ("_MyLang") == 4) {
						Text1.GetComponent<TextMesh>().text=string.Empty;
						Text1_S.GetComponent<TextMesh>().text=string.Empty;

					Text2.GetComponent<TextMesh>().text= AThreatFromSpace [PlayerPrefs.GetInt ("_MyLang")];
						Text2_S.GetComponent<TextMesh>().text= AThreatFromSpace [PlayerPrefs.GetInt ("_MyLang")];

						Body1.GetComponent<TextMesh>().text=string.Empty;
						Body1_S.GetComponent<TextMesh>().text=string.Empty;

					Body2.GetComponent<TextMesh>().text= BossLevel [PlayerPrefs.GetInt ("_MyLang")];
						Body2_S.GetComponent<TextMesh>().text= BossLevel [PlayerPrefs.GetInt ("_MyLang")];


				}
				}
			
			// The key is cleared before loading, so the next time this screen starts it takes the
			// round path unless another boss value has been stored.
			PlayerPrefs.SetInt ("_BossLevel", 0);

			// bossScene serves both as the selector for the branches above and as the build index
			// that is loaded.
			AsyncOperation async = Application.LoadLevelAsync (bossScene);
			// allowSceneActivation ends as true whether or not this block runs. The new scene
			// therefore activates as soon as loading completes.
			if (async.isDone)
			{
				async.allowSceneActivation=false;
				async.allowSceneActivation=true;
			}
		} else {

		// The round checks are separate ifs, not an else-if chain, but their ranges (0–4, 5–9,
		// 10–14, 15–19, 20–24 and 25) are disjoint, so at most one runs. Rounds 0–4 load build
		// index 2.
		if (PlayerPrefs.GetInt ("_MyRound") >= 0 && PlayerPrefs.GetInt ("_MyRound") < 5) {
				Improvements (1);

				GameObject.Find ("Music").GetComponent<MusicGame> ().musicLevel = (AudioClip)Resources.Load ("levelpack1");
				this.gameObject.GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("Prefabs").GetComponent<GamePrefabs>().MissionSprite[0];



				GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ().TempLevelText [0] = Hayfield [PlayerPrefs.GetInt ("_MyLang")];
				// The level number here is simply the round plus one: round 3 shows NameLevel
				// followed by " 4".
				GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ().TempLevelText [1] = NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1);


				if (PlayerPrefs.GetInt ("_MyLang") == 0 || PlayerPrefs.GetInt ("_MyLang") == 1 || PlayerPrefs.GetInt ("_MyLang") == 3) {

					Text2.GetComponent<TextMesh>().text=string.Empty;
					Text2_S.GetComponent<TextMesh>().text=string.Empty;

					Text1.GetComponent<TextMesh>().text= Hayfield [PlayerPrefs.GetInt ("_MyLang")];
					Text1_S.GetComponent<TextMesh>().text= Hayfield [PlayerPrefs.GetInt ("_MyLang")];

					Body2.GetComponent<TextMesh>().text=string.Empty;
					Body2_S.GetComponent<TextMesh>().text=string.Empty;

					Body1.GetComponent<TextMesh>().text= NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1);
					Body1_S.GetComponent<TextMesh>().text= NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1);


				}else if (PlayerPrefs.GetInt ("_MyLang") == 2 || PlayerPrefs.GetInt ("_MyLang") == 4) {

					Text1.GetComponent<TextMesh>().text=string.Empty;
					Text1_S.GetComponent<TextMesh>().text=string.Empty;

					Text2.GetComponent<TextMesh>().text= Hayfield [PlayerPrefs.GetInt ("_MyLang")];
					Text2_S.GetComponent<TextMesh>().text= Hayfield [PlayerPrefs.GetInt ("_MyLang")];

					Body1.GetComponent<TextMesh>().text=string.Empty;
					Body1_S.GetComponent<TextMesh>().text=string.Empty;

					Body2.GetComponent<TextMesh>().text= NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1);
					Body2_S.GetComponent<TextMesh>().text= NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1);

				}


				// The load is started the same way as in the boss path, and the scene activates
				// once loading completes.
				AsyncOperation async = Application.LoadLevelAsync (2);
				if (async.isDone)
				{
					async.allowSceneActivation=false;
					async.allowSceneActivation=true;
				}

			}
		// Rounds 5–9 load build index 4, and level numbers restart at 1: round 7 shows 7 + 1 - 5 =
		// 3.
		if (PlayerPrefs.GetInt ("_MyRound") >= 5 && PlayerPrefs.GetInt ("_MyRound") < 10) {
				Debug.Log ("_MyRound = " + PlayerPrefs.GetInt ("_MyRound"));
				Improvements (2);
				GameObject.Find ("Music").GetComponent<MusicGame> ().musicLevel = (AudioClip)Resources.Load ("levelpack2");
				this.gameObject.GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("Prefabs").GetComponent<GamePrefabs>().MissionSprite[1];

				GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ().TempLevelText [0] = ShortPastry [PlayerPrefs.GetInt ("_MyLang")];
				// The offset of 5 must match the lower bound of this range, or the label would not
				// start at 1.
				GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ().TempLevelText [1] = NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1 - 5);


				if (PlayerPrefs.GetInt ("_MyLang") == 0 || PlayerPrefs.GetInt ("_MyLang") == 1 || PlayerPrefs.GetInt ("_MyLang") == 3) {
					Text2.GetComponent<TextMesh>().text=string.Empty;
					Text2_S.GetComponent<TextMesh>().text=string.Empty;

					Text1.GetComponent<TextMesh>().text= ShortPastry [PlayerPrefs.GetInt ("_MyLang")];
					Text1_S.GetComponent<TextMesh>().text= ShortPastry [PlayerPrefs.GetInt ("_MyLang")];

					Body2.GetComponent<TextMesh>().text=string.Empty;
					Body2_S.GetComponent<TextMesh>().text=string.Empty;

					Body1.GetComponent<TextMesh>().text= NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1 -5);
					Body1_S.GetComponent<TextMesh>().text= NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1 -5);


				}else	if (PlayerPrefs.GetInt ("_MyLang") == 2 || PlayerPrefs.GetInt ("_MyLang") == 4) {
					Text1.GetComponent<TextMesh>().text=string.Empty;
					Text1_S.GetComponent<TextMesh>().text=string.Empty;

					Text2.GetComponent<TextMesh>().text= ShortPastry [PlayerPrefs.GetInt ("_MyLang")];
					Text2_S.GetComponent<TextMesh>().text= ShortPastry [PlayerPrefs.GetInt ("_MyLang")];

					Body1.GetComponent<TextMesh>().text=string.Empty;
					Body1_S.GetComponent<TextMesh>().text=string.Empty;

					Body2.GetComponent<TextMesh>().text= NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1 -5);
					Body2_S.GetComponent<TextMesh>().text= NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1 -5);


				}

				AsyncOperation async = Application.LoadLevelAsync (4);
				if (async.isDone)
				{
					async.allowSceneActivation=false;
					async.allowSceneActivation=true;
				}
			}
		// Rounds 10–14 load build index 5. Round 14 shows level 14 + 1 - 10 = 5.
		if (PlayerPrefs.GetInt ("_MyRound") >= 10 && PlayerPrefs.GetInt ("_MyRound") < 15) {

				Improvements(3);

				GameObject.Find ("Music").GetComponent<MusicGame> ().musicLevel = (AudioClip)Resources.Load ("levelpack3");
				this.gameObject.GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("Prefabs").GetComponent<GamePrefabs>().MissionSprite[2];

				GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ().TempLevelText [0] = Snowball [PlayerPrefs.GetInt ("_MyLang")];
				// The offset subtracted here equals the range's first round, as in every round
				// branch.
				GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ().TempLevelText [1] = NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1 - 10);



				if (PlayerPrefs.GetInt ("_MyLang") == 0 || PlayerPrefs.GetInt ("_MyLang") == 1 || PlayerPrefs.GetInt ("_MyLang") == 3) {
					Text2.GetComponent<TextMesh> ().text = string.Empty;
					Text2_S.GetComponent<TextMesh> ().text = string.Empty;

					Text1.GetComponent<TextMesh> ().text = Snowball [PlayerPrefs.GetInt ("_MyLang")];
					Text1_S.GetComponent<TextMesh> ().text = Snowball [PlayerPrefs.GetInt ("_MyLang")];

					Body2.GetComponent<TextMesh> ().text = string.Empty;
					Body2_S.GetComponent<TextMesh> ().text = string.Empty;

					Body1.GetComponent<TextMesh> ().text = NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1 - 10);
					Body1_S.GetComponent<TextMesh> ().text = NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1 - 10);



				}else	if (PlayerPrefs.GetInt ("_MyLang") == 2 || PlayerPrefs.GetInt ("_MyLang") == 4) {
					Text1.GetComponent<TextMesh>().text=string.Empty;
					Text1_S.GetComponent<TextMesh>().text=string.Empty;

					Text2.GetComponent<TextMesh>().text= Snowball [PlayerPrefs.GetInt ("_MyLang")];
					Text2_S.GetComponent<TextMesh>().text= Snowball [PlayerPrefs.GetInt ("_MyLang")];

					Body1.GetComponent<TextMesh>().text=string.Empty;
					Body1_S.GetComponent<TextMesh>().text=string.Empty;

					Body2.GetComponent<TextMesh>().text= NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1-10);
					Body2_S.GetComponent<TextMesh>().text= NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1-10);


				}
				AsyncOperation async = Application.LoadLevelAsync (5);
				if (async.isDone)
				{
					async.allowSceneActivation=false;
					async.allowSceneActivation=true;
				}
			}
		// Rounds 15–19 load build index 6, showing levels 1 to 5 from _MyRound + 1 - 15.
		if (PlayerPrefs.GetInt ("_MyRound") >= 15 && PlayerPrefs.GetInt ("_MyRound") < 20) {
				Improvements(4);

				GameObject.Find ("Music").GetComponent<MusicGame> ().musicLevel = (AudioClip)Resources.Load ("levelpack4");
				this.gameObject.GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("Prefabs").GetComponent<GamePrefabs>().MissionSprite[3];



				GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ().TempLevelText [0] = Sunset [PlayerPrefs.GetInt ("_MyLang")];
				// Round 19 gives 19 + 1 - 15 = 5.
				GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ().TempLevelText [1] = NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1 - 15);



				if (PlayerPrefs.GetInt ("_MyLang") == 0 || PlayerPrefs.GetInt ("_MyLang") == 1 || PlayerPrefs.GetInt ("_MyLang") == 3) {
					Text2.GetComponent<TextMesh>().text=string.Empty;
					Text2_S.GetComponent<TextMesh>().text=string.Empty;

					Text1.GetComponent<TextMesh>().text=Sunset [PlayerPrefs.GetInt ("_MyLang")];
					Text1_S.GetComponent<TextMesh>().text=Sunset [PlayerPrefs.GetInt ("_MyLang")];

					Body2.GetComponent<TextMesh>().text=string.Empty;
					Body2_S.GetComponent<TextMesh>().text=string.Empty;

					Body1.GetComponent<TextMesh>().text=  NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1 - 15);
					Body1_S.GetComponent<TextMesh>().text=  NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1 - 15);


				}else	if (PlayerPrefs.GetInt ("_MyLang") == 2 || PlayerPrefs.GetInt ("_MyLang") == 4) {
					Text1.GetComponent<TextMesh>().text=string.Empty;
					Text1_S.GetComponent<TextMesh>().text=string.Empty;

					Text2.GetComponent<TextMesh>().text=Sunset [PlayerPrefs.GetInt ("_MyLang")];
					Text2_S.GetComponent<TextMesh>().text=Sunset [PlayerPrefs.GetInt ("_MyLang")];

					Body1.GetComponent<TextMesh>().text=string.Empty;
					Body1_S.GetComponent<TextMesh>().text=string.Empty;

					Body2.GetComponent<TextMesh>().text=  NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1 - 15);
					Body2_S.GetComponent<TextMesh>().text=  NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1 - 15);


				}
				AsyncOperation async = Application.LoadLevelAsync (6);
				if (async.isDone)
				{
					async.allowSceneActivation=false;
					async.allowSceneActivation=true;
				}
			}
		// Rounds 20–24 load build index 7. Round 20 shows level 1 and round 24 shows level 5.
		if (PlayerPrefs.GetInt ("_MyRound") >= 20 && PlayerPrefs.GetInt ("_MyRound") < 25) {
			Improvements(5);


				GameObject.Find ("Music").GetComponent<MusicGame> ().musicLevel = (AudioClip)Resources.Load ("levelpack5");
				this.gameObject.GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("Prefabs").GetComponent<GamePrefabs>().MissionSprite[4];


				GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ().TempLevelText [0] = AThreatFromSpace [PlayerPrefs.GetInt ("_MyLang")];
				// Round 22 gives 22 + 1 - 20 = 3.
				GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ().TempLevelText [1] = NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1 - 20);


				if (PlayerPrefs.GetInt ("_MyLang") == 0 || PlayerPrefs.GetInt ("_MyLang") == 1 || PlayerPrefs.GetInt ("_MyLang") == 3) {
					Text2.GetComponent<TextMesh>().text=string.Empty;
					Text2_S.GetComponent<TextMesh>().text=string.Empty;

					Text1.GetComponent<TextMesh>().text=AThreatFromSpace [PlayerPrefs.GetInt ("_MyLang")];
					Text1_S.GetComponent<TextMesh>().text=AThreatFromSpace [PlayerPrefs.GetInt ("_MyLang")];

					Body2.GetComponent<TextMesh>().text=string.Empty;
					Body2_S.GetComponent<TextMesh>().text=string.Empty;

					Body1.GetComponent<TextMesh>().text= NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1 - 20);
					Body1_S.GetComponent<TextMesh>().text= NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1 - 20);



				}else	if (PlayerPrefs.GetInt ("_MyLang") == 2 || PlayerPrefs.GetInt ("_MyLang") == 4) {

					Text1.GetComponent<TextMesh>().text=string.Empty;
					Text1_S.GetComponent<TextMesh>().text=string.Empty;

					Text2.GetComponent<TextMesh>().text=AThreatFromSpace [PlayerPrefs.GetInt ("_MyLang")];
					Text2_S.GetComponent<TextMesh>().text=AThreatFromSpace [PlayerPrefs.GetInt ("_MyLang")];

					Body1.GetComponent<TextMesh>().text=string.Empty;
					Body1_S.GetComponent<TextMesh>().text=string.Empty;

					Body2.GetComponent<TextMesh>().text= NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1 - 20);
					Body2_S.GetComponent<TextMesh>().text= NameLevel [PlayerPrefs.GetInt ("_MyLang")] + " " + (PlayerPrefs.GetInt ("_MyRound") + 1 - 20);

				}
				AsyncOperation async = Application.LoadLevelAsync (7);
				if (async.isDone)
				{
					async.allowSceneActivation=false;
					async.allowSceneActivation=true;
				}
			}
		// Bonus round. It loads build index 5, the same scene as rounds 10–14, but with its own
		// music clip, MissionSprite[5], the BonusLevel title and an empty second line.
		if (PlayerPrefs.GetInt ("_MyRound") == 25) {

			Debug.Log ("26");
				// The flags are set directly rather than through Improvements. Only Bomb_door ends
				// up on, no _L value is read, HardCore is not applied and the Achievement objects
				// keep whatever state they had.
				PlayerPrefs.SetInt ("The_key_to_the_boss", 0);
				PlayerPrefs.SetInt ("Flaps", 0);
				PlayerPrefs.SetInt ("Superior_shell", 0);
				PlayerPrefs.SetInt ("Tank", 0);
				PlayerPrefs.SetInt ("Bomb_door", 1);

				GameObject.Find ("Music").GetComponent<MusicGame> ().musicLevel = (AudioClip)Resources.Load ("chaika_level");
				// MissionSprite index 5 is used only here, so that array needs six entries when
				// round 25 is reachable.
				this.gameObject.GetComponent<SpriteRenderer> ().sprite = GameObject.Find ("Prefabs").GetComponent<GamePrefabs>().MissionSprite[5];

				GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ().TempLevelText [0] = BonusLevel [PlayerPrefs.GetInt ("_MyLang")];
				// The second line is empty because this round has no level number.
				GameObject.Find ("Prefabs").GetComponent<GamePrefabs> ().TempLevelText [1] = "";


				// The score labels blanked here were already emptied for round 25 near the top of
				// Start.
				if (PlayerPrefs.GetInt ("_MyLang") == 0 || PlayerPrefs.GetInt ("_MyLang") == 1 || PlayerPrefs.GetInt ("_MyLang") == 3) {

					GameNameScoreEng [0].GetComponent<TextMesh> ().text = "";
					GameNameScoreEng [1].GetComponent<TextMesh> ().text = "";

					GameScoreEng [0].GetComponent<TextMesh> ().text = "";
					GameScoreEng [1].GetComponent<TextMesh> ().text = "";

					Text2.GetComponent<TextMesh> ().text = string.Empty;
					Text2_S.GetComponent<TextMesh> ().text = string.Empty;

					Text1.GetComponent<TextMesh> ().text = BonusLevel [PlayerPrefs.GetInt ("_MyLang")];
					Text1_S.GetComponent<TextMesh> ().text = BonusLevel [PlayerPrefs.GetInt ("_MyLang")];

					Body2.GetComponent<TextMesh> ().text = string.Empty;
					Body2_S.GetComponent<TextMesh> ().text = string.Empty;

					// The body line is empty because there is no level label to show.
					Body1.GetComponent<TextMesh> ().text = "";
					Body1_S.GetComponent<TextMesh> ().text = "";


				} else if (PlayerPrefs.GetInt ("_MyLang") == 2 || PlayerPrefs.GetInt ("_MyLang") == 4) {

					// For languages 2 and 4 only the captions are cleared here; the score values
					// were already emptied by the round-25 check earlier in Start.
					GameNameScoreEsp [0].GetComponent<TextMesh> ().text = "";					
					GameNameScoreEsp [1].GetComponent<TextMesh> ().text = "";

					Text1.GetComponent<TextMesh> ().text = string.Empty;
					Text1_S.GetComponent<TextMesh> ().text = string.Empty;

					Text2.GetComponent<TextMesh> ().text = BonusLevel [PlayerPrefs.GetInt ("_MyLang")];
					Text2_S.GetComponent<TextMesh> ().text = BonusLevel [PlayerPrefs.GetInt ("_MyLang")];

					Body1.GetComponent<TextMesh> ().text = string.Empty;
					Body1_S.GetComponent<TextMesh> ().text = string.Empty;

					Body2.GetComponent<TextMesh> ().text = "";
					Body2_S.GetComponent<TextMesh> ().text = "";

				}

				// Same build index as rounds 10–14. Activation again completes on its own when
				// loading ends.
				AsyncOperation async = Application.LoadLevelAsync (5);
				if (async.isDone)
				{
					async.allowSceneActivation=false;
					async.allowSceneActivation=true;
				}
			}
		}
	}
}
