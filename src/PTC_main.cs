/*
 * Runs the pre-round screen of a level. Start fills the localized score labels, the level text and
 * the achievement icons. It then hides the level's sprites, pushes its particle objects to Z 1000,
 * pauses the shared LevelCreate and hides the aircraft. PlayRaund undoes that when the round
 * begins, clears Pause and deactivates this screen's own GameObject. Both paths choose the Eng or
 * Esp set of TextMesh objects from the PlayerPrefs key _MyLang, and PlayRaund points LevelCreate's
 * ScoresText and RecordScoresText at the chosen set. Awake must find the object named Level before
 * Start or PlayRaund run.
 */
using UnityEngine;

public class PTC_main : MonoBehaviour
{
	public GameObject PauseButton;

	public GameObject Boss1;
	public GameObject SoundBird;

	/// <summary>
	/// Achievements and AchievementLight pair by index 0 to 4 with the five PlayerPrefs flags read
	/// in Start. Achievements entries are used without a null check, so each index whose flag may
	/// be 1 needs an object.
	/// </summary>
	public GameObject[] Achievements;
	public GameObject[] AchievementLight;

	public GameObject[] Renders;

	public GameObject[] ForParticle;

	/// <summary>
	/// These counts, not the array lengths, bound the loops in Renderer_switch and Particle_depth,
	/// so entries past a count are left untouched.
	/// </summary>
	public int totalRenderer;
	public int totalParticle;

	public bool[] tempParticleActive;

	/// <summary>
	/// StartLevel2 sets FastStart and nameFastLevel together on its skip path, so that PlayRaund
	/// jumps Ship to the end of that animator state.
	/// </summary>
	public bool FastStart;
	public string nameFastLevel;
	public GameObject Ship;

	public bool FirstRaund;

	/// <summary>
	/// Each pair receives the same text in slot 0 and slot 1, but only slot 0 is null-checked
	/// before both are written.
	/// </summary>
	public GameObject[] NameScoreEng = new GameObject[2];
	public GameObject[] NameScoreEsp = new GameObject[2];
	public GameObject[] ScoreEng = new GameObject[2];
	public GameObject[] ScoreEsp = new GameObject[2];
	/// <summary>
	/// langScore is indexed directly by the _MyLang value, 0 to 4. Start overwrites all five
	/// entries, and RecordlangScore is read with the same index.
	/// </summary>
	public string[] langScore = new string[5] {string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};
	public string[] RecordlangScore = new string[5] {string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};

    public GameObject[] GameNameScoreEng = new GameObject[2];
    public GameObject[] GameNameScoreEsp = new GameObject[2];
    public GameObject[] GameScoreEng = new GameObject[2];
    public GameObject[] GameScoreEsp = new GameObject[2];

    public GameObject[] RecordGameNameScoreEng = new GameObject[2];
    public GameObject[] RecordGameNameScoreEsp = new GameObject[2];
    public GameObject[] RecordGameScoreEng = new GameObject[2];
    public GameObject[] RecordGameScoreEsp = new GameObject[2];	

	public GameObject TextEng;
	public GameObject TextEngS;
	public GameObject TextEsp;
	public GameObject TextEspS;
	public GameObject TextEngBody;
	public GameObject TextEngSBody;
	public GameObject TextEspBody;
	public GameObject TextEspSBody;

	public GameObject AirCraft;

	private LevelCreate levelCreate;

	/// <summary>
	/// Sets every SpriteRenderer in Renders[0..totalRenderer) to rend, so
	/// true shows them; totalRenderer must not exceed Renders.Length or the loop throws.
	/// </summary>
	private void Renderer_switch(bool rend)
	{
		for (int i=0; i<totalRenderer; i++)
		{
			// Null or destroyed entries are skipped through UnityEngine.Object's bool conversion.
			if (Renders[i])
				{
				Renders[i].GetComponent<SpriteRenderer>().enabled = rend;
					if (Renders[i].GetComponent<BoxCollider2D>())
					{
						Renders[i].GetComponent<SpriteRenderer>().enabled = rend;
					}
				}
		}
	}

	/// <summary>
	/// Starts the round by reversing Start's hidden, paused state. In the FastStart branch, Boss1
	/// is cleared first, so the Boss1 audio step further down is skipped for the rest of the scene.
	/// </summary>
	public void PlayRaund()
	{
		AirCraft.SetActive(true);
		if (FastStart)
		{
			Boss1 = null;
			if (Ship)
				{
					// Normalized time 1 on layer 0 jumps to the end of state nameFastLevel, so the
					// ship appears already in that state's final pose.
					Ship.GetComponent<Animator>().Play(nameFastLevel,0,1f);
					AirCraft.GetComponent<SoundAiroControll>().enabled = true;
				}
			levelCreate.AudioEcho[3].GetComponent<AudioSource>().clip = levelCreate.Letim;
			levelCreate.AudioEcho[3].GetComponent<AudioSource>().Play();
			Debug.Log(levelCreate.AudioEcho[3].GetComponent<AudioSource>().clip);
		}
		levelCreate.GoLevelMusic();
		Renderer_switch(true);
		// Z 0 is not above 1, so this also turns the particle objects' AudioSources back on after
		// Start muted them with Z 1000.
		Particle_depth(0);

		levelCreate.Pause = false;
		// Deactivating its own GameObject does not end this call, so every step below still runs.
		gameObject.SetActive(false);
		// If FastStart also ran, this sets the same Letim clip again and restarts it, now looped
		// and panned to the centre.
		if (FirstRaund)
		{
			levelCreate.AudioEcho[3].GetComponent<AudioSource>().clip = levelCreate.Letim;
			levelCreate.AudioEcho[3].GetComponent<AudioSource>().panStereo = 0;
			levelCreate.AudioEcho[3].GetComponent<AudioSource>().loop = true;
			levelCreate.AudioEcho[3].GetComponent<AudioSource>().Play();
		}
		if (SoundBird)
		{
			SoundBird.GetComponent<AudioSource>().enabled = false;
		}
		if (Boss1)
		{
			Boss1.GetComponent<AudioSource>().enabled = false;
		}

        // _MyLang 0, 1 and 3 use the Eng objects, and 2 and 4 use the Esp ones. A missing key
        // reads as 0. Any other value matches neither branch, so LevelCreate keeps its previous
        // score targets.
        if ((PlayerPrefs.GetInt("_MyLang") == 0) || (PlayerPrefs.GetInt("_MyLang") == 1)|| (PlayerPrefs.GetInt("_MyLang") == 3))
        {
			if (GameNameScoreEng[0])
			{
				GameNameScoreEng[0].GetComponent<TextMesh>().text = langScore[PlayerPrefs.GetInt("_MyLang")];
				GameNameScoreEng[1].GetComponent<TextMesh>().text = langScore[PlayerPrefs.GetInt("_MyLang")];
				
				GameScoreEng[0].GetComponent<TextMesh>().text = string.Empty+PlayerPrefs.GetInt("_MyScore");
				GameScoreEng[1].GetComponent<TextMesh>().text = string.Empty+PlayerPrefs.GetInt("_MyScore");

				if (RecordGameNameScoreEng[0])
				{
					RecordGameNameScoreEng[0].GetComponent<TextMesh>().text = RecordlangScore[PlayerPrefs.GetInt("_MyLang")];
					RecordGameNameScoreEng[1].GetComponent<TextMesh>().text = RecordlangScore[PlayerPrefs.GetInt("_MyLang")];
				
					// The record is the PlayerPrefs value under _ScoresLevel plus NowRound: for
					// round 3 the key is _ScoresLevel3, and a missing key shows 0.
					RecordGameScoreEng[0].GetComponent<TextMesh>().text = string.Empty+PlayerPrefs.GetInt("_ScoresLevel"+levelCreate.NowRound);
					RecordGameScoreEng[1].GetComponent<TextMesh>().text = string.Empty+PlayerPrefs.GetInt("_ScoresLevel"+levelCreate.NowRound);
				}
			}
			// These assignments sit outside the null check above, so LevelCreate receives whatever
			// the arrays hold, including null slots.
			levelCreate.ScoresText[0] = GameScoreEng[0];
			levelCreate.ScoresText[1] = GameScoreEng[1];

			levelCreate.RecordScoresText[0] = RecordGameScoreEng[0];
			levelCreate.RecordScoresText[1] = RecordGameScoreEng[1];

		}
        else if((PlayerPrefs.GetInt("_MyLang") == 2)|| (PlayerPrefs.GetInt("_MyLang") == 4))
		{
			if (GameNameScoreEsp[0])
			{
				GameNameScoreEsp[0].GetComponent<TextMesh>().text = langScore[PlayerPrefs.GetInt("_MyLang")];
				GameNameScoreEsp[1].GetComponent<TextMesh>().text = langScore[PlayerPrefs.GetInt("_MyLang")];
				
				GameScoreEsp[0].GetComponent<TextMesh>().text = string.Empty+PlayerPrefs.GetInt("_MyScore");
				GameScoreEsp[1].GetComponent<TextMesh>().text = string.Empty+PlayerPrefs.GetInt("_MyScore");

				if (RecordGameNameScoreEsp[0])
				{
					RecordGameNameScoreEsp[0].GetComponent<TextMesh>().text = RecordlangScore[PlayerPrefs.GetInt("_MyLang")];
					RecordGameNameScoreEsp[1].GetComponent<TextMesh>().text = RecordlangScore[PlayerPrefs.GetInt("_MyLang")];
				
					RecordGameScoreEsp[0].GetComponent<TextMesh>().text = string.Empty+PlayerPrefs.GetInt("_ScoresLevel"+levelCreate.NowRound);
					RecordGameScoreEsp[1].GetComponent<TextMesh>().text = string.Empty+PlayerPrefs.GetInt("_ScoresLevel"+levelCreate.NowRound);
				}
			}
			levelCreate.ScoresText[0] = GameScoreEsp[0];
			levelCreate.ScoresText[1] = GameScoreEsp[1];

			levelCreate.RecordScoresText[0] = RecordGameScoreEsp[0];
			levelCreate.RecordScoresText[1] = RecordGameScoreEsp[1];
		}

		// The round score restarts at 0, and string.Empty+0 shows "0" on both labels. Only slot 0
		// is null-checked.
		levelCreate.StartScore = 0;
		if (levelCreate.ScoresText[0]) 
		{
			levelCreate.ScoresText[0].GetComponent<TextMesh>().text = string.Empty+0;
			levelCreate.ScoresText[1].GetComponent<TextMesh>().text = string.Empty+0;
		}
		if (PauseButton)
		{
			// Start disabled this collider while the screen is up, and it is turned back on once
			// play begins.
			PauseButton.GetComponent<BoxCollider2D>().enabled = true;
		}
	}

	/// <summary>
	/// posZ is written as the world Z of every ForParticle object; any value above 1 also mutes
	/// their AudioSources. Start passes 1000 to push them out of view.
	/// </summary>
	private void Particle_depth(float posZ)
	{
		// Only Z changes, and X and Y are kept. With posZ 1000 each AudioSource is disabled, and
		// with posZ 0 each is enabled.
		for (int i=0; i<totalParticle; i++)
		{
			if (ForParticle[i])
				{
				if (ForParticle[i].GetComponent<AudioSource>())
					{
						if (posZ>1)
						{
							ForParticle[i].GetComponent<AudioSource>().enabled = false;
						} else {
							ForParticle[i].GetComponent<AudioSource>().enabled = true;
						}
					}
				ForParticle[i].transform.position = new Vector3(ForParticle[i].transform.position.x,ForParticle[i].transform.position.y,posZ);
				}
		}
	}

	// Use this for initialization
	void Awake () 
	{
		// Cached in Awake so that the reference is set before Start, or any caller of PlayRaund,
		// uses it.
		levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
	}

	void Start () 
	{

		if (PauseButton)
		{
			PauseButton.GetComponent<BoxCollider2D>().enabled = false;
		}
		// These labels fill indexes 0 to 4, matching the _MyLang values that both language
		// branches use, and replace any values set in the inspector.
		langScore[0] = "Очки:";
		langScore[1] = "Score:";
		langScore[2] = "Punkte:";
		langScore[3] = "积点:";
		langScore[4] = "Puntos:";

		if (Boss1)
		{
			Boss1.GetComponent<AudioSource>().enabled = false;
		}
		if (SoundBird)
		{
			SoundBird.GetComponent<AudioSource>().enabled = false;
		}

		// This uses the same language split as PlayRaund. The level title and body come from
		// GamePrefabs.TempLevelText[0] and [1], looked up by the object name Prefabs on every
		// line.
		if ((PlayerPrefs.GetInt("_MyLang") == 0) || (PlayerPrefs.GetInt("_MyLang") == 1)|| (PlayerPrefs.GetInt("_MyLang") == 3))
		{
			if (NameScoreEng[0])
			{
				NameScoreEng[0].GetComponent<TextMesh>().text = langScore[PlayerPrefs.GetInt("_MyLang")];
				NameScoreEng[1].GetComponent<TextMesh>().text = langScore[PlayerPrefs.GetInt("_MyLang")];
				
				ScoreEng[0].GetComponent<TextMesh>().text = string.Empty+PlayerPrefs.GetInt("_MyScore");
				ScoreEng[1].GetComponent<TextMesh>().text = string.Empty+PlayerPrefs.GetInt("_MyScore");
			}
			TextEng.GetComponent<TextMesh>().text = GameObject.Find("Prefabs").GetComponent<GamePrefabs>().TempLevelText[0];
			TextEngS.GetComponent<TextMesh>().text = GameObject.Find("Prefabs").GetComponent<GamePrefabs>().TempLevelText[0];
			
			TextEngBody.GetComponent<TextMesh>().text = GameObject.Find("Prefabs").GetComponent<GamePrefabs>().TempLevelText[1];
			TextEngSBody.GetComponent<TextMesh>().text = GameObject.Find("Prefabs").GetComponent<GamePrefabs>().TempLevelText[1];
		}
        else if((PlayerPrefs.GetInt("_MyLang") == 2)|| (PlayerPrefs.GetInt("_MyLang") == 4))
		{
			if (NameScoreEsp[0])
			{
				NameScoreEsp[0].GetComponent<TextMesh>().text = langScore[PlayerPrefs.GetInt("_MyLang")];
				NameScoreEsp[1].GetComponent<TextMesh>().text = langScore[PlayerPrefs.GetInt("_MyLang")];
				
				ScoreEsp[0].GetComponent<TextMesh>().text = string.Empty+PlayerPrefs.GetInt("_MyScore");
				ScoreEsp[1].GetComponent<TextMesh>().text = string.Empty+PlayerPrefs.GetInt("_MyScore");
			}
			TextEsp.GetComponent<TextMesh>().text = GameObject.Find("Prefabs").GetComponent<GamePrefabs>().TempLevelText[0];
			TextEspS.GetComponent<TextMesh>().text = GameObject.Find("Prefabs").GetComponent<GamePrefabs>().TempLevelText[0];
			
			TextEspBody.GetComponent<TextMesh>().text = GameObject.Find("Prefabs").GetComponent<GamePrefabs>().TempLevelText[1];
			TextEspSBody.GetComponent<TextMesh>().text = GameObject.Find("Prefabs").GetComponent<GamePrefabs>().TempLevelText[1];
		}


		// Each flag equal to 1 activates its achievement and sets DontLight on the matching light.
		// A missing key reads as 0 and leaves the achievement as placed in the scene.
		if (PlayerPrefs.GetInt("The_key_to_the_boss") == 1)
		{
			if (AchievementLight[0])
			{
				AchievementLight[0].GetComponent<NameImprovements>().DontLight = true;
			}
			
			Achievements[0].SetActive(true);
		}
		if (PlayerPrefs.GetInt("Flaps") == 1)
		{
			if (AchievementLight[1])
			{
				AchievementLight[1].GetComponent<NameImprovements>().DontLight = true;
			}
			Achievements[1].SetActive(true);
		}
		if (PlayerPrefs.GetInt("Superior_shell") == 1)
		{
			if (AchievementLight[2])
			{
				AchievementLight[2].GetComponent<NameImprovements>().DontLight = true;
			}
			Achievements[2].SetActive(true);
		}
		if (PlayerPrefs.GetInt("Tank") == 1)
		{
			if (AchievementLight[3])
			{
				AchievementLight[3].GetComponent<NameImprovements>().DontLight = true;
			}
			Achievements[3].SetActive(true);
		}
		if (PlayerPrefs.GetInt("Bomb_door") == 1)
		{
			if (AchievementLight[4])
			{				
				AchievementLight[4].GetComponent<NameImprovements>().DontLight = true;
			}
			Achievements[4].SetActive(true);
		}
		// This must come last: the level stays hidden and LevelCreate stays paused until PlayRaund
		// reverses all of it, including showing AirCraft again.
		Renderer_switch(false);
		Particle_depth(1000);
		levelCreate.Pause = true;

		AirCraft.SetActive(false);
	}
		
	void Update () 
	{
		
	}
}
