  /*
   * Runs one level of a bombing game. At load it reads the round, upgrades and any saved wind from
   * PlayerPrefs, rolls weather and wind, and copies prefabs from the scene's Prefabs object.
   * NewScore, NewRecord and CountHit are public entry points that update shared counters, open
   * stars through Stars, and animate the score and record texts by counting up through chains of
   * coroutines. Achievements are saved as PlayerPrefs flags and shown in the language picked by
   * "_MyLang", using the names Start fills in five languages. Setting Reload makes the next Update
   * reset the level state, rebuild the houses and return the plane to its start pose.
   */
  using UnityEngine;
using System.Collections;
public class LevelCreate : MonoBehaviour {

	[Tooltip("Спрайт крыши")]
	public Sprite[] HouseRoof = new Sprite[0];

	[Tooltip("Спрайт стены")]
	public Sprite[] HouseWall = new Sprite[0];

	[Tooltip("Спрайт подъезда")]
	public Sprite[] HouseEntrance = new Sprite[0];

	[Tooltip("")]
	public int[] NumHouses = new int[]{2,4,6,8,10,11};

	[Tooltip("")]
	public GameObject[] Houses = new GameObject[0];

	[Tooltip("")]
	public int StarsOpen;
	
	[Tooltip("Игра проиграна")]
	public bool TheEnd;

	[Tooltip("Погодные условия")]
	public int Weather;

	[Tooltip("Направление ветра")]
	public int WindDirection;

	[Tooltip("")]
	public Sprite[] BonusSprites = new Sprite[0];

	/// <summary>
	/// Countdown used by checkInTime: with the value 2, the bonus box is removed on the second call
	/// after timeToBox is set, and the value is put back to 2 once it fires.
	/// </summary>
	[Tooltip("")]
	public int TimeToBox = 2;

	/// <summary>
	/// Same two-call countdown for the general, used by checkInTime together with timeToGeneral.
	/// </summary>
	[Tooltip("")]
	public int TimeToGeneral = 2;

	public GameObject AimCentrPref;

	[Tooltip("Спрайт разбитого стекла")]
	public GameObject Glass;

	[Tooltip("Центральный префаб")]
	public GameObject CentrPref;

	[Tooltip("Префаб взрыва")]
	public GameObject Boom;

	[Tooltip("Префаб взрыва самолета")]
	public GameObject BoomShip;

	[Tooltip("Префаб взрыва чайки")]
	public GameObject BonusLevelBoomShip;

	[Tooltip("Префаб взрыва бонусного ящика")]
	public GameObject BooomBonusBox;

	[Tooltip("Префаб для ядерного взрыва")]
	public GameObject NuclerBomb;

	[Tooltip("Ядерная белена")]
	public GameObject NuclerShadow;

	[Tooltip("Префаб инженера")]
	public GameObject Engineers;

	[Tooltip("Объект с музыкой")]
	public GameObject MusicObject;

	[Tooltip("Объект с концом игры")]
	public GameObject GameOver;

	[Tooltip("")]
	public GameObject PrefFire;

	[Tooltip("Префаб большого трех грузовиков с инженерами")]
	public GameObject MegaEngineers;

	[Tooltip("Префаб Барьера над крышами")]
	public GameObject Barrier;

	[Tooltip("Префаб луча от спутника шпиона")]
	public GameObject Ray;

	[Tooltip("Префаб генерала")]
	public GameObject General;

	[Tooltip("Объект где все дома")]
	public GameObject MainHouses;

	[Tooltip("Объект заднего фона")]
	public GameObject BackGround;

	[Tooltip("Звезда за уничтожение всех уровней")]
	public bool StarAllLevel;

	[Tooltip("Звезда за уничтожение Генерала")]
	public bool StarGeneral;

	[Tooltip("Звезда за 10 попаданий")]
	public bool StarTopGun;

	[Tooltip("Пауза")]
	public bool Pause;

	[Tooltip("Быстрый старт")]
	public bool FastStart;

	[Tooltip("Взлет самолета")]
	public bool Takeoff;

	[Tooltip("Курсор на клавише паузы")]
	public bool PauseButton;

	[Tooltip("")]
	public float Centre;

	[Tooltip("")]
	public bool License;
	
	/// <summary>
	/// Eleven flags. Start sets index 9, and Reloading sets 6, 8 and 9 back to true.
	/// </summary>
	[Tooltip("")]
	public bool[] Bonuses = new bool[11];

	[Tooltip("")]
	public int ForTestBonus = 1;

	[Tooltip("")]
	public bool EndThisLevel;
	
	[Tooltip("")]
	public int NowRound;

	[Tooltip("")]
	public int Number_of_wall;

	[Tooltip("")]
	public int TotalWall;

	[Tooltip("")]
	public GameObject BonusBox;

	[Tooltip("")]
	public int GoodBonus;

	[Tooltip("")]
	public int BadBonus;

	[Tooltip("Бомба сейчас на сцене")]
	public bool NowBomb;

	[Tooltip("Включен ли хороший бонус (Убрать)")]
	public bool GB;

	[Tooltip("Включен ли плохой бонус (Убрать)")]
	public bool BB;

	[Tooltip("")]
	public bool The_key_to_the_boss;

	[Tooltip("")]
	public bool Flaps;

	[Tooltip("")]
	public bool Superior_shell;

	[Tooltip("")]
	public bool Tank;

	[Tooltip("")]
	public bool Bomb_door;

	[Tooltip("")]
	public bool Aerobatics;

	[Tooltip("")]
	public bool Lev_Create;

	[Tooltip("")]
	public bool Bonus_go;

	public bool NowBonusReload;

	/// <summary>
	/// DestroyTotalNumberRange clears only the first 11 entries, so this array needs at least 11.
	/// </summary>
	[Tooltip("")]
	public GameObject[] TotalNumberRange;

	/// <summary>
	/// DestroyFlame clears only the first 11 entries, so this array needs at least 11.
	/// </summary>
	[Tooltip("")]
	public GameObject[] NowFlame;

	[Tooltip("")]
	public GameObject[] NowRoofs;

	[Tooltip("")]
	public bool NowBonus;

	[Tooltip("")]
	public int TestBonus;

	[Tooltip("")]
	public int NumGeneral;

	[Tooltip("")]
	public int TotalNumGeneral;

	[Tooltip("")]
	public bool Boss;


	[Tooltip("")]
	public GameObject BossBody;

	[Tooltip("")]
	public GameObject BonusB;

	[Tooltip("")]
	public GameObject Gen;

	[Tooltip("")]
	public bool timeToBox;

	[Tooltip("")]
	public bool timeToGeneral;

	[Tooltip("")]
	public int Hit;

	[Tooltip("")]
	public bool Miss;

	[Tooltip("")]
	public bool HitStop;

	[Tooltip("")]
	public int AllHouses;

	[Tooltip("")]
	public int NowAllHouses;

	//звуки
	[Tooltip("Заводимся")]
	public AudioClip Start_engine;
	
	[Tooltip("Летим")]
	public AudioClip Letim;
	
	[Tooltip("Садимся")]
	public AudioClip Landing;
	
	public AudioClip StopMachine;
	
	public GameObject MyAir;
	public GameObject ShipUp;
	public GameObject ShipDown;
	public GameObject AirShip;
	
	public bool Reload;
	
	/// <summary>
	/// Each achievement-name array holds one entry per language and is indexed by the saved _MyLang
	/// value; Start fills 0 Russian, 1 English, 2 German, 3 Chinese, 4 Spanish.
	/// </summary>
	public string[] A_CombatFlight = new string[]{"","","","",""};
	public string[] A_TheEndOfWar = new string[]{"","","","",""};
	public string[] A_MassiveTarget = new string[]{"","","","",""};
	public string[] A_ScorchedEarth = new string[]{"","","","",""};
	public string[] A_Sniper = new string[]{"","","","",""};
	public string[] A_LegendarySniper = new string[]{"","","","",""};
	public string[] A_Surprise = new string[]{"","","","",""};
	public string[] A_PresentBox = new string[]{"","","","",""};
	public string[] A_Stargazer = new string[]{"","","","",""};
	public string[] A_GeneralKiller = new string[]{"","","","",""};
	public string[] A_Mechanik = new string[]{"","","","",""};
	public string[] A_LegendaryMechanic = new string[]{"","","","",""};
	/// <summary>
	/// The "achievement unlocked" line that ActiveAchiv shows under each achievement name.
	/// </summary>
	public string[] A_Active = new string[]{"","","","",""};
	
	private GamePrefabs gamePrefabs;
	public GameObject display;
	private Stars stars;
	public GameObject[] AudioEcho;
	public bool AllNotMiss;
	public int StartScore;
	public bool MissScore;
	public int NowScore;
	public int tempScore;
	public int tempRecord;
	public int RecordStep;
	public bool TempS;
	public bool TempR;
	private Posts posts;
	public int BonusForHight;
	public float WindForce;
	/// <summary>
	/// StepScores is the streak bonus added per wall hit. It grows by StepScoresStart on each hit
	/// and drops back to MissStepScores after a ground hit, so with the defaults the first hit adds
	/// 0 extra, the second 5 and the third 10.
	/// </summary>
	public int StepScoresStart = 5;
	public int StepScores = -5;
	public int MissStepScores = -5;
	public GameObject[] ScoresText = new GameObject[2];
	public GameObject[] RecordScoresText = new GameObject[2];
	public int RecordLevel;
	private Posts nameAchiv;
	private Posts bodyAchiv;
	public int MyPack;
	public bool bonusLevel;
	private Bomb_Magazine bomb_Magazine;
	public AnimatorControllerParameterType Air;
	public string NameStartAnimation = "Air2";
	public float StartScale = -1f;
	public bool StartRun = true;

	public int MaxWall = 5;
	
	
	/// <summary>
	/// Adds points outside bonus levels and restarts the score count-up from the old total. A wall
	/// hit raises the streak bonus, a ground hit only marks a miss so the next wall hit restarts
	/// the streak, and a bonus adds _score flat. Any other name changes nothing but still restarts
	/// the count-up.
	/// </summary>
	public void NewScore(string nameTarget, int _score)
	{
		if(bonusLevel == false)
		{
			// The count-up starts from the total before this hit. Each call starts one more
			// coroutine chain, and all chains share tempScore and TempS.
			tempScore = NowScore;
			if(nameTarget == "Wall")
			{
				// Example with defaults and _score 100: hits after a miss, or at the start, give
				// StepScores 0, 5, 10, so 100, 105, 110 points. With Aerobatics StepScoresStart is
				// 10, and the same hits give 105, 115, 125.
				if(MissScore == true)
				{
					MissScore = false;
					StepScores = MissStepScores;
				}
				StepScores += StepScoresStart;
				NowScore += StepScores + _score;
			}
			else if(nameTarget == "Ground")
			{
				MissScore = true;
			}
			else if(nameTarget == "Bonus")
			{
				NowScore += _score;
			}
			
			StartCoroutine(FirstchangeS(0.1f));
			// The chain reads TempS only after its first 0.1 s wait, so it is already true by
			// then.
			TempS = true;
		}
	}
	
	/// <summary>
	/// Runs only when the score beats the old record, and picks how many points each step of the
	/// record count-up adds from the gap. Example: 1200 to 4000 is a gap of 2800, so RecordStep is
	/// 24.
	/// </summary>
	public void NewRecord(int oldScore, int newScore)
	{
		if(oldScore < newScore)
		{
			Debug.Log("NewRecord");
			tempRecord = oldScore;
			StartCoroutine(FirstchangeRecord(0.1f));
			TempR = true;
			
			int lenRecord = newScore - oldScore;
			
			if(lenRecord > 10000)
			{
				RecordStep = 123;
			}
			else if(lenRecord > 5000)
			{
				RecordStep = 51;
			}
			else if(lenRecord > 2500)
			{
				RecordStep = 24;
			}
			else if(lenRecord > 1000)
			{
				RecordStep = 12;
			}
			else
			{
				RecordStep = 7;
			}
		}
	}
	
	/// <summary>
	/// First half of a two-coroutine loop: it waits, then goes on only while TempR is true.
	/// SecondchangeRecord writes one step and starts this again with a 0.01 s wait.
	/// </summary>
	IEnumerator FirstchangeRecord(float waitTime)
	{
		Debug.Log("FirstchangeRecord");
		yield return new WaitForSeconds(waitTime);

		if(TempR == true)
		{
			StartCoroutine(SecondchangeRecord(0.01f));
		}
	}
	IEnumerator SecondchangeRecord(float waitTime)
	{
		Debug.Log("SecondchangeRecord");
		yield return new WaitForSeconds(waitTime);
		// The record text counts up to NowScore, not to newScore; newScore only sets the step
		// size. Once tempRecord reaches NowScore, the text is set to NowScore exactly and TempR
		// stops the loop.
		if(tempRecord < NowScore)
		{
			RecordScoresText[0].GetComponent<TextMesh>().text = ""+tempRecord;
			RecordScoresText[1].GetComponent<TextMesh>().text = ""+tempRecord;
			tempRecord += RecordStep;
			StartCoroutine(FirstchangeRecord(0.01f));
			TempR = true;
		}
		else
		{
			RecordScoresText[0].GetComponent<TextMesh>().text = ""+NowScore;
			RecordScoresText[1].GetComponent<TextMesh>().text = ""+NowScore;
			TempR = false;
		}
	}
	/// <summary>
	/// Same loop for the score text, stepping 2 points at a time. Each step waits twice, and a
	/// WaitForSeconds resumes no earlier than the next frame, so the counting speed depends on the
	/// frame rate.
	/// </summary>
	IEnumerator FirstchangeS(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		if(TempS == true)
		{
			StartCoroutine(SecondchangeS(0.01f));
		}
	}
	IEnumerator SecondchangeS(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		if(tempScore < NowScore)
		{
			ScoresText[0].GetComponent<TextMesh>().text = ""+tempScore;
			ScoresText[1].GetComponent<TextMesh>().text = ""+tempScore;
			// Example: from 0 to 105 the text shows 0, 2, … 104, and then 105 once tempScore
			// reaches 106.
			tempScore += 2;
			StartCoroutine(FirstchangeS(0.01f));
			TempS = true;
		}
		else
		{
			ScoresText[0].GetComponent<TextMesh>().text = ""+NowScore;
			ScoresText[1].GetComponent<TextMesh>().text = ""+NowScore;
			TempS = false;
		}
	}
	
	/// <summary>
	/// AllNotMiss holds only while every saved NotMiss key from 0 to 24 is 1; the first key of 0
	/// ends the search.
	/// </summary>
	private void LookMiss()
	{
		for(int j = 0; j < 25; j++)
		{
			// Missing keys are skipped, and any value other than 1 also stops the search. If no
			// key exists, AllNotMiss keeps whatever value it had.
			if(PlayerPrefs.HasKey("NotMiss" + j))
			{
				if(PlayerPrefs.GetInt("NotMiss" + j) == 1)
				{
					AllNotMiss = true;
				}
				else
				{
					AllNotMiss = false;
					break;
				}
			}
		}
		
		// Legendary Sniper is granted once; its saved flag keeps it from being shown again.
		if(AllNotMiss && PlayerPrefs.GetInt ("legendary_sniper") == 0)
		{
			ActiveAchiv(A_LegendarySniper[PlayerPrefs.GetInt ("_MyLang")], "legendary_sniper");
		}
	}
	
	//активируем текст в игре
	public void ActivePosts(string post, string typeAnim)
	{
		// Clones the scene's Posts object under display, so each call makes a new pop-up that
		// plays the given animation.
		GameObject PostsNow = (GameObject)Instantiate(GameObject.Find("Posts"));
		PostsNow.transform.parent = display.transform;
		// Languages 0, 1 and 3 write to text slot 0, and 2 and 4 write to slot 1; the text and its
		// TextPosts_S twin get the same string. For any other _MyLang value the clone is created
		// but nothing is set on it.
		if(PlayerPrefs.GetInt ("_MyLang") == 0 || PlayerPrefs.GetInt ("_MyLang") == 1 || PlayerPrefs.GetInt ("_MyLang") == 3)
		{
			// Playing on layer 0 at normalized time 0 starts the named animation from its
			// beginning.
			PostsNow.GetComponent<Animator>().Play(typeAnim, 0 , 0);
			PostsNow.GetComponent<Posts>().NumberOfPosts = 0;
			PostsNow.GetComponent<Posts>().TextPosts[1].SetActive(false);
			PostsNow.GetComponent<Posts>().TextPosts_S[1].SetActive(false);
			PostsNow.GetComponent<Posts>().TextPosts[0].SetActive(true);
			PostsNow.GetComponent<Posts>().TextPosts_S[0].SetActive(true);
			PostsNow.GetComponent<Posts>().TextPosts[0].GetComponent<TextMesh>().text = post;
			PostsNow.GetComponent<Posts>().TextPosts_S[0].GetComponent<TextMesh>().text = post;
			PostsNow.GetComponent<Posts>().Go = true;
		}
		else if(PlayerPrefs.GetInt ("_MyLang") == 2 || PlayerPrefs.GetInt ("_MyLang") == 4)
		{
			PostsNow.GetComponent<Animator>().Play(typeAnim, 0 , 0);
			PostsNow.GetComponent<Posts>().NumberOfPosts = 1;
			PostsNow.GetComponent<Posts>().TextPosts[1].SetActive(true);
			PostsNow.GetComponent<Posts>().TextPosts_S[1].SetActive(true);
			PostsNow.GetComponent<Posts>().TextPosts[0].SetActive(false);
			PostsNow.GetComponent<Posts>().TextPosts_S[0].SetActive(false);
			PostsNow.GetComponent<Posts>().TextPosts[1].GetComponent<TextMesh>().text = post;
			PostsNow.GetComponent<Posts>().TextPosts_S[1].GetComponent<TextMesh>().text = post;
			PostsNow.GetComponent<Posts>().Go = true;
		}
		
	}
	
	/// <summary>
	/// Saves the achievement as 1 and shows its name on NameAchiv and "Achievement unlocked" on
	/// BodyAchiv, in the text slot of the language as ActivePosts does. While the pop-ups are still
	/// showing, the texts wait in MyText and Posts shows them one after another (Memory).
	/// </summary>
	public void ActiveAchiv(string nameAchive, string nameSave)
	{
		// The flag is saved before anything is shown, so a caller that checks the key first grants
		// each achievement at most once.
		PlayerPrefs.SetInt(nameSave, 1);
		ActiveAchivPosts(nameAchiv, nameAchive);
		ActiveAchivPosts(bodyAchiv, A_Active[PlayerPrefs.GetInt ("_MyLang")]);
	}
	
	private void ActiveAchivPosts(Posts PostsNow, string post)
	{
		// A pop-up still running gets the text appended instead. Example: with NextText 0 and
		// Memory 0, Memory becomes 1, MyText grows to 2 entries and the text goes to index 1.
		if(PostsNow.Go)
		{
			PostsNow.Memory ++;
			System.Array.Resize(ref PostsNow.MyText, PostsNow.NextText + PostsNow.Memory + 1);
			PostsNow.MyText[PostsNow.NextText + PostsNow.Memory] = post;
			return;
		}
		// Languages 2 and 4 use the second text slot, the others the first, as in ActivePosts.
		int slot = (PlayerPrefs.GetInt ("_MyLang") == 2 || PlayerPrefs.GetInt ("_MyLang") == 4) ? 1 : 0;
		// An idle pop-up restarts its queue with this text as the only entry and shows it at once.
		PostsNow.MyText = new string[]{post};
		PostsNow.NextText = 0;
		PostsNow.Memory = 0;
		PostsNow.NumberOfPosts = slot;
		PostsNow.TextPosts[1 - slot].SetActive(false);
		PostsNow.TextPosts_S[1 - slot].SetActive(false);
		PostsNow.TextPosts[slot].SetActive(true);
		PostsNow.TextPosts_S[slot].SetActive(true);
		PostsNow.TextPosts[slot].GetComponent<TextMesh>().text = post;
		PostsNow.TextPosts_S[slot].GetComponent<TextMesh>().text = post;
		PostsNow.Go = true;
	}
	
	/// <summary>
	/// Records one shot: wall marks a destroyed house, a hit extends the streak and a miss clears
	/// it.
	/// </summary>
	public void CountHit(bool hit, bool wall)
	{
		if(wall == true)
		{
			AllHouses ++;
			// The all-houses star opens the first time AllHouses reaches NowAllHouses. Reloading
			// sets both to 0, so while NowAllHouses stays 0 the first wall hit already opens it.
			// On round 24, LookMiss runs first and may grant Legendary Sniper.
			if(AllHouses >= NowAllHouses && StarAllLevel == false)
			{
				StarAllLevel = true;
				if(NowRound == 24)
				{
					LookMiss();
				}
				
				stars.OpenNewStar();
			}
		}
		// Ten hits in a row open the top-gun star once. HitStop then freezes the streak until
		// Reloading clears it, though misses still set Miss.
		if(HitStop == false)
		{
			if(hit == true)
			{
				Hit ++;
			}
			else
			{
				Hit = 0;
			}
			
			if(Hit >= 10)
			{
				if(StarTopGun == false)
				{
					StarTopGun = true;
					stars.OpenNewStar();
				}
				HitStop = true;
			}
		}
		if(hit == false)
		{
			Miss = true;
		}
		
	}

	/// <summary>
	/// Each call ticks two countdowns that start at 2, so each action fires on the second call
	/// after its flag is set: BonusB is destroyed, or Gen is set to scold and its collider is
	/// turned off. The timer then goes back to 2 and its flag to false.
	/// </summary>
	public void checkInTime()
	{
		if(timeToBox == true)
		{
			if(TimeToBox == 1)
			{
				Destroy(BonusB);
				NowBonus = false;
				timeToBox = false;
				TimeToBox = 2;
			}
			else
			{
				TimeToBox --;
			}
		}

		if(timeToGeneral == true)
		{
			if(TimeToGeneral == 1)
			{
				Gen.GetComponent<General>().Scold = true;
				Gen.GetComponent<BoxCollider2D>().enabled = false;
				timeToGeneral = false;
				TimeToGeneral = 2;
			}
			else
			{
				TimeToGeneral --;
			}
		}
	}

	/// <summary>
	/// Touches only houses that are already active: those with an index up to num are rebuilt at
	/// Total_floor floors and the rest are hidden, so this can hide a house but never show one.
	/// Example: with num 5, houses 0 to 5 rebuild and 6 to 11 hide; num 12 rebuilds every active
	/// house. Houses needs at least 12 entries.
	/// </summary>
	public void ActivHouses(int num)
	{
		for(int k = 0; k < 12; k++)
		{
			if(Houses[k].activeSelf)
			{
				if(num >= k)
				{
					Houses[k].SetActive(true);
						
					Houses[k].GetComponent<House>().BuildFloors(Houses[k].GetComponent<House>().Total_floor);
				}
				else
				{
					Houses[k].SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Looks up helper objects by scene name. NameAchiv, BodyAchiv, Posts, Prefabs, Stars and
	/// Bomb_Magazine must exist, or GetComponent on the null result throws.
	/// </summary>
	void Awake()
	{
		nameAchiv = GameObject.Find("NameAchiv").GetComponent<Posts>();
		bodyAchiv = GameObject.Find("BodyAchiv").GetComponent<Posts>();
		posts = GameObject.Find("Posts").GetComponent<Posts>();
		gamePrefabs = GameObject.Find("Prefabs").GetComponent<GamePrefabs>();
		stars = GameObject.Find("Stars").GetComponent<Stars>();
		bomb_Magazine = GameObject.Find("Bomb_Magazine").GetComponent<Bomb_Magazine>();
		
		NowRound = PlayerPrefs.GetInt ("_MyRound");
		
		Boom = gamePrefabs.Boom;
		BoomShip = gamePrefabs.BoomShip;
		BooomBonusBox = gamePrefabs.BooomBonusBox;
		NuclerBomb = gamePrefabs.NuclerBomb;
		Engineers = gamePrefabs.Engineers;
		PrefFire = gamePrefabs.PrefFire;
		MegaEngineers = gamePrefabs.MegaEngineers;
		Barrier = gamePrefabs.Barrier;
		Ray = gamePrefabs.Ray;
		General = gamePrefabs.General;
		
		// MyPack is read here as set in the Inspector; pack 4 takes GeneralSpace instead.
		if(MyPack == 4)
		{
			General = gamePrefabs.GeneralSpace;
		}
		
		Weather = UnityEngine.Random.Range(0,3);//0 - чистое небо, 1 - дождь, 2 - сильный дождь
		//если не выпал сильный дождь, то для 2,7,12,17,22 уровней шанс сильного дождя - 1/10, для 3,8,13,18,23 = 1/5, для 4,9,14,19,24 = 1/2 (с повторной попыткой)
		if(Weather == 0 || Weather == 1)//0 - дубль 0, 1 - дубль 2,7,12,17,22
		{
			// Overall chance of heavy rain: 1/3 on most rounds; 1/3 + 2/3 × 1/10 = 0.4 on rounds
			// 2, 7, 12, 17, 22; about 0.47 on rounds 3, 8, 13, 18, 23; and 1/3 + 2/3 × 3/4 = 5/6
			// on rounds 4, 9, 14, 19, 24, which get a second 1/2 try.
			if(NowRound == 2 || NowRound == 7  || NowRound == 12  || NowRound == 17  || NowRound == 22)
			{
				if(UnityEngine.Random.Range(0,10) == 0)
				{
					Weather = 2;
				}
				else
				{
					Weather = UnityEngine.Random.Range(0,2);
				}
				
			}
			else if(NowRound == 3 || NowRound == 8 || NowRound == 13 || NowRound == 18 || NowRound == 23)
			{
				if(UnityEngine.Random.Range(0,5) == 0)
				{
					Weather = 2;
				}
				else
				{
					Weather = UnityEngine.Random.Range(0,2);
				}
			}
			else if(NowRound == 4 || NowRound == 9 || NowRound == 14 || NowRound == 19 || NowRound == 24)
			{
				if(UnityEngine.Random.Range(0,2) == 0)
				{
					Weather = 2;
				}
				else
				{
					Weather = UnityEngine.Random.Range(0,2);
				}
				
				if(Weather == 0 || Weather == 1)//0 - дубль 0, 1 - дубль 2,7,12,17,22
				{
					if(UnityEngine.Random.Range(0,2) == 0)
					{
						Weather = 2;
					}
					else
					{
						Weather = UnityEngine.Random.Range(0,2);
					}
				}
			}
		}
		
		// Random.Range with ints excludes its upper bound, so only 1 or 2 come out; clear sky gets
		// direction 0.
		if(Weather != 0)
		{
			WindDirection = UnityEngine.Random.Range(1,3);//1 - левый, 2 - правый
		}
		else
		{
			WindDirection = 0;
		}
		
		//если в pref сохранено направление ветра, берем его сразу
		if(PlayerPrefs.HasKey("_windDirection") && PlayerPrefs.GetInt("_windDirection") != 99)
		{
			// A saved direction overrides the roll for one level only, because it is replaced with
			// the marker 99 right after being read. It is used even when Weather is 0.
			WindDirection = PlayerPrefs.GetInt("_windDirection");
			PlayerPrefs.SetInt("_windDirection", 99);
		}
		
		// Direction 1 gives a force of -1 and direction 2 gives +1; with direction 0, WindForce
		// keeps the value it already had. Heavy rain doubles it to -2 or +2.
		if(WindDirection == 1)
		{
			WindForce = -1;
		}
		else if(WindDirection == 2)
		{
			WindForce = 1;
		}
		else if(WindDirection == 2)
		{
			WindForce = 0;
		}
		
		if(Weather == 2)
		{
			WindForce *=2;
		}
		
		// Upgrade flags are cleared and then set only from keys saved as 1. Aerobatics is not
		// cleared here; when its key is 1 it also raises StepScoresStart to 10, so the wall-hit
		// streak in NewScore grows twice as fast.
		The_key_to_the_boss = false;
		Flaps = false;
		Superior_shell = false;
		Tank = false;
		Bomb_door = false;
		License = false;
		Centre = 0;
		
		if(PlayerPrefs.HasKey("The_key_to_the_boss") && PlayerPrefs.GetInt ("The_key_to_the_boss") == 1)
		{
			The_key_to_the_boss = true;
		}
		
		if(PlayerPrefs.HasKey("Flaps") && PlayerPrefs.GetInt ("Flaps") == 1)
		{
			Flaps = true;
		}
		
		if(PlayerPrefs.HasKey("Superior_shell") && PlayerPrefs.GetInt ("Superior_shell") == 1)
		{
			Superior_shell = true;
		}
		
		if(PlayerPrefs.HasKey("Tank") && PlayerPrefs.GetInt ("Tank") == 1)
		{
			Tank = true;
		}

		if(PlayerPrefs.HasKey("_Aerobatics") && PlayerPrefs.GetInt ("_Aerobatics") == 1)
		{
			Aerobatics = true;
			
			StepScoresStart = 10;
		}
		
		if(PlayerPrefs.HasKey("Bomb_door") && PlayerPrefs.GetInt ("Bomb_door") == 1)
		{
			Bomb_door = true;
		}
	}

	/// <summary>
	/// Restarts the level track from the beginning at 60% of the saved music volume; a volume key
	/// that was never saved reads as 0 and mutes it.
	/// </summary>
	public void GoLevelMusic()
	{
		MusicObject.GetComponent<AudioSource>().clip = MusicObject.GetComponent<MusicGame>().musicLevel;
		MusicObject.GetComponent<AudioSource>().time = 0;
		MusicObject.GetComponent<AudioSource>().volume = 0.6f * PlayerPrefs.GetFloat("_MusicVolume");
		MusicObject.GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Runs after Awake: fills the achievement names, ties the Music object to this level, and
	/// draws the general count and the two bonus wall numbers.
	/// </summary>
	void Start () 
	{
		Bonuses[9] = true;
		
		// Index order for every name array: 0 Russian, 1 English, 2 German, 3 Chinese, 4 Spanish,
		// matching the _MyLang values.
		A_CombatFlight[0] = "Боевой Вылет";
		A_CombatFlight[1] = "Combat flight";
		A_CombatFlight[2] = "Angriffsflug";
		A_CombatFlight[3] = "出动架次";
		A_CombatFlight[4] = "Vuelos de combate";
		
		A_TheEndOfWar[0] = "Конец Войны";
		A_TheEndOfWar[1] = "The end of War";
		A_TheEndOfWar[2] = "Kriegsende";
		A_TheEndOfWar[3] = "战争终结";
		A_TheEndOfWar[4] = "Final de la guerra";
		
		A_MassiveTarget[0] = "Большая Цель";
		A_MassiveTarget[1] = "Massive Target";
		A_MassiveTarget[2] = "Großziel";
		A_MassiveTarget[3] = "大目标";
		A_MassiveTarget[4] = "El objetivo grande";
		
		A_ScorchedEarth[0] = "Выжженная Земля";
		A_ScorchedEarth[1] = "Scorched Earth";
		A_ScorchedEarth[2] = "Abgebrannte Erde";
		A_ScorchedEarth[3] = "烧毁的领土";
		A_ScorchedEarth[4] = "Tierra quemada";
		
		A_Sniper[0] = "Снайпер";
		A_Sniper[1] = "Sniper";
		A_Sniper[2] = "Scharfschütze";
		A_Sniper[3] = "神枪手";
		A_Sniper[4] = "Sniper";
		
		A_LegendarySniper[0] = "Легендарный Снайпер";
		A_LegendarySniper[1] = "Legendary Sniper";
		A_LegendarySniper[2] = "Legendäre Scharfschütze";
		A_LegendarySniper[3] = "传奇的神枪手";
		A_LegendarySniper[4] = "Sniper legendario";
		
		A_Surprise[0] = "Сюрприз";
		A_Surprise[1] = "Surprise";
		A_Surprise[2] = "Überraschung";
		A_Surprise[3] = "惊喜";
		A_Surprise[4] = "Sorpresa";
		
		A_PresentBox[0] = "Мешок с подарками";
		A_PresentBox[1] = "Present box";
		A_PresentBox[2] = "Geschenksack";
		A_PresentBox[3] = "礼品袋";
		A_PresentBox[4] = "La bolsa con regalos";
		
		A_Stargazer[0] = "Звездочет";
		A_Stargazer[1] = "Stargazer";
		A_Stargazer[2] = "Astrologe";
		A_Stargazer[3] = "星家";
		A_Stargazer[4] = "Stargazer";
		
		A_GeneralKiller[0] = "Убийца Генералов";
		A_GeneralKiller[1] = "General killer";
		A_GeneralKiller[2] = "Generalsmörder";
		A_GeneralKiller[3] = "大将暗杀者";
		A_GeneralKiller[4] = "Asesino de generales";
		
		A_Mechanik[0] = "Механик";
		A_Mechanik[1] = "Mechanic";
		A_Mechanik[2] = "Mechaniker";
		A_Mechanik[3] = "机械师";
		A_Mechanik[4] = "Mecánico";
		
		A_LegendaryMechanic[0] = "Легендарный Механик";
		A_LegendaryMechanic[1] = "Legendary Mechanic";
		A_LegendaryMechanic[2] = "Legendärer Mechaniker";
		A_LegendaryMechanic[3] = "传奇的机械师";
		A_LegendaryMechanic[4] = "El mecánico legendario";
		
		A_Active[0] = "Достижение разблокировано";
		A_Active[1] = "Achievement unlocked";
		A_Active[2] = "Leistung ist entsperrt";
		A_Active[3] = "事迹已解锁了";
		A_Active[4] = "El logro desbloqueado";
		
		//назначение основного класса
		GameObject.Find("Music").GetComponent<StopMusic>().levelCreate = gameObject.GetComponent<LevelCreate>();
		//назначение звука

		MusicObject = GameObject.Find("Music");
		// The music object is moved onto the camera and tagged Music. Four effect sources lose
		// their clips, and four others get their volume set to their own MyVolume times the saved
		// sound volume.
		MusicObject.transform.position = GameObject.Find("Main Camera").transform.position;
		MusicObject.tag = "Music";
		
		
		MusicObject.GetComponent<MusicGame>().Star_Audio.GetComponent<AudioSource>().clip = null;
		MusicObject.GetComponent<MusicGame>().Bonus_Audio.GetComponent<AudioSource>().clip = null;
		MusicObject.GetComponent<MusicGame>().Pause_Audio.GetComponent<AudioSource>().clip = null;
		MusicObject.GetComponent<MusicGame>().MegaBoom_Audio.GetComponent<AudioSource>().clip = null;
		
		MusicObject.GetComponent<MusicGame>().Caseta_Audio.GetComponent<AudioSource>().volume = MusicObject.GetComponent<MusicGame>().Caseta_Audio.GetComponent<GetAutoSound>().MyVolume * PlayerPrefs.GetFloat("_SoundVolume");
		MusicObject.GetComponent<MusicGame>().MainShip_Audio.GetComponent<AudioSource>().volume = MusicObject.GetComponent<MusicGame>().MainShip_Audio.GetComponent<GetAutoSound>().MyVolume * PlayerPrefs.GetFloat("_SoundVolume");
		MusicObject.GetComponent<MusicGame>().Found_Audio.GetComponent<AudioSource>().volume = MusicObject.GetComponent<MusicGame>().Found_Audio.GetComponent<GetAutoSound>().MyVolume * PlayerPrefs.GetFloat("_SoundVolume");
		MusicObject.GetComponent<MusicGame>().MegaBoom_Audio.GetComponent<AudioSource>().volume = MusicObject.GetComponent<MusicGame>().MegaBoom_Audio.GetComponent<GetAutoSound>().MyVolume * PlayerPrefs.GetFloat("_SoundVolume");
		
		// NumGeneral is 5 to 11, since int Random.Range excludes 12.
		NumGeneral = UnityEngine.Random.Range(5,12);
		
		// When TotalWall is above 2, GoodBonus and BadBonus are wall numbers from 2 to TotalWall -
		// 1. On a tie BadBonus moves up by one, so the two always differ and BadBonus can reach
		// TotalWall. Update waits for both to be nonzero before it activates the houses.
		GoodBonus = UnityEngine.Random.Range(2,TotalWall);
		BadBonus = UnityEngine.Random.Range(2,TotalWall);
		if(BadBonus == GoodBonus)
		{
			BadBonus ++;
		}
		
	}

	/// <summary>
	/// Destroys and clears the first 11 flames. Unity's bool test is false for empty or already
	/// destroyed slots, so those are skipped.
	/// </summary>
	private void DestroyFlame()
	{

		for(int i = 0; i < 11; i ++)
		{
			if(NowFlame[i])
			{
				Destroy(NowFlame[i]);
				NowFlame[i] = null;
			}
		}
	}

	/// <summary>
	/// Same clean-up for the first 11 TotalNumberRange objects.
	/// </summary>
	private void DestroyTotalNumberRange()
	{
		
		for(int i = 0; i < 11; i ++)
		{
			if(TotalNumberRange[i])
			{
				Destroy(TotalNumberRange[i]);
				TotalNumberRange[i] = null;
			}
		}
	}

	/// <summary>
	/// Turns back on every house whose House.Reload is true. Reloading calls this before
	/// ActivHouses, which rebuilds only houses that are already active.
	/// </summary>
	private void ActiveNotReloadeHouses()
	{
		
		for(int i = 0; i < 12; i ++)
		{
			if(Houses[i])
			{
				if(Houses[i].GetComponent<House>().Reload == true)
				{
					Houses[i].SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Puts the level back in its starting state after Update sees Reload: counters, stars, bonus
	/// flags, timers, the plane's pose and height, the bombs and the houses.
	/// </summary>
	private void Reloading()
	{
		Number_of_wall = 0;
		// The bonus walls are drawn from the TotalWall left by the last build, because TotalWall
		// is recounted only at the end of this method.
		GoodBonus = UnityEngine.Random.Range(2,TotalWall);
		BadBonus = UnityEngine.Random.Range(2,TotalWall);
		if(BadBonus == GoodBonus)
		{
			BadBonus ++;
		}
		Bonuses[9] = true;
		Bonuses[8] = true;
		Bonuses[6] = true;
		
		ActiveNotReloadeHouses();
		
		StarAllLevel = false;
		StarGeneral = false;
		StarTopGun = false;
		
		StarsOpen = 0;
		
		NowBomb = true;
		
		GB = false;
		BB = false;
		
		DestroyTotalNumberRange();
		
		TotalNumGeneral = 0;
		
		TestBonus = 0;
		
		NumGeneral = UnityEngine.Random.Range(5,12);
		
		TimeToBox = 2;
		TimeToGeneral = 2;
		
		timeToBox = false;
		timeToGeneral = false;
		
		Miss = false;
		Hit = 0;
		HitStop = false;
		
		AllHouses = 0;
		NowAllHouses = 0;
		
		// The plane restarts its start animation from time 0, with Run set from StartRun; a
		// StartScale of -1 mirrors it on the x axis.
		MyAir.GetComponent<Animator>().SetBool("Run", StartRun);
		
		MyAir.GetComponent<Animator>().Play(NameStartAnimation, 0 , 0);
		AirShip.transform.localPosition = new Vector3(0,0,0);
		MyAir.transform.localScale = new Vector3(StartScale,1,1);
		if(Gen)
		{
			Gen.GetComponent<SpriteRenderer>().enabled = false;
		}
		stars.ClosedAllStars();
		
		bomb_Magazine.AllBomb();
		
		MyAir.GetComponent<Aircraft>().CountCircle = 0;
		
		ShipDown.transform.localPosition = new Vector3(0,0,0);
			ShipUp.transform.localPosition = new Vector3(0,0,0);

		DestroyFlame();
		
		// TotalWall is zeroed for the rebuild and then takes whatever Number_of_wall holds
		// afterwards. Number_of_wall was zeroed at the top of this method.
		TotalWall = 0;
		ActivHouses(12);
		
		NowBonusReload = false;
		
		MyAir.GetComponent<Aircraft>().NowHeight = 10;

		TestBonus = 9;
		TotalWall = Number_of_wall;
	}
	
	void Update () 
	{
		// Reload is cleared before the reset, so one request runs Reloading once.
		if(Reload == true)
		{
			Reload = false;
			Reloading();
		}
		if(Input.GetKeyDown(KeyCode.Escape))
		{
		}
		
		// One-time house activation. It waits until both bonus walls are nonzero and is skipped
		// entirely on a boss level, though Lev_Create is still set.
		if(Lev_Create == false && GoodBonus != 0 && BadBonus != 0)
		{
			Lev_Create = true;
			if(Boss == false) ActivHouses(12);
		}
	}
}
