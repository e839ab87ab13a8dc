/*
 * Plays the endings of a round in scenes built in code: a crash and its game over, a bonus-round
 * crash, the game-over cast, the landing's score screen and saved progress, boss and area
 * bookkeeping, the end timer, the win screen, pause and the exit dialog, and the stealth and UFO
 * landings. The static fields hold the current round's objects. Round, called directly or through
 * Landing, is the first step of every test: it resets Host and refills those fields, and helpers
 * such as GameOverScene, Crash and PauseScene then wire more objects to them. Each test advances
 * the scene frame by frame and then checks PlayerPrefs, active flags, audio clips and
 * Host.LoadedLevel.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// J24 crash and game over, J25 landing and score screen, J26 pause and exit dialog, J27 leaving
// for the menu, J29 win screen: a round's scene as its scripts find it, played with Host.
public class RoundEndTests
{
	/// <summary>
	/// The round's Music object. Round replaces it, and the tests read its clips, its AudioSource
	/// and its StopMusic from here.
	/// </summary>
	static MusicGame music;
	/// <summary>
	/// The Level object built by Round. Tests set its Boss, Pause, NowScore and similar fields
	/// directly, standing in for scripts that are not built here.
	/// </summary>
	static LevelCreate level;
	/// <summary>
	/// The flying plane. Round links it to Level and gives it the ship as both Ship and BodyShip.
	/// </summary>
	static Aircraft air;
	static GameObject ship; // Aircraft.Ship and BodyShip: the plane's body with Plane_Landing

	/// <summary>
	/// Builds a scene object with the given components through Scene.Make. Used for every object
	/// that the scripts look up or are handed.
	/// </summary>
	static GameObject Obj(string name, params Type[] parts) { return Scene.Make(name, parts); }

	/// <summary>
	/// Deactivates the object and returns it, so it can wrap Obj inline or serve as a Select
	/// projection for arrays of hidden objects.
	/// </summary>
	static GameObject Off(GameObject go) { go.SetActive(false); return go; }

	/// <summary>
	/// Makes a Host prefab and adds the given components to it. The scripts under test later
	/// instantiate these, and the tests find the copies by their "(Clone)" names.
	/// </summary>
	static GameObject Prefab(string name, params Type[] parts)
	{
		GameObject p = Host.Prefab(name);
		foreach (Type t in parts) p.AddComponent(t);
		return p;
	}

	/// <summary>
	/// Makes count objects named name plus index, so 12 houses come out as "House0" to "House11",
	/// each with the same components.
	/// </summary>
	static GameObject[] Many(int count, string name, params Type[] parts)
	{
		return Enumerable.Range(0, count).Select(i => Obj(name + i, parts)).ToArray();
	}

	static Collider2D Col(GameObject go) { return go.GetComponent<Collider2D>(); }

	static AudioSource Src(GameObject go) { return go.GetComponent<AudioSource>(); }

	// What an animation event does: calls the script's method by name.
	static void Clip(MonoBehaviour m, string method)
	{
		// Finds the method among public and non-public instance methods and invokes it without
		// arguments. If the name does not exist, GetMethod returns null and Invoke throws a
		// NullReferenceException.
		m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(m, null);
	}

	// The kept Music and Prefabs, and a round of the given area with every object that the
	// level's Awake and Start find: Level, the pop-ups, stars, magazine and the plane.
	static void Round(int pack, int round = 3)
	{
		// Clears the previous test's scene and state, so the PlayerPrefs set below and in the
		// tests start from defaults.
		Host.Reset();
		PlayerPrefs.SetInt("_MyRound", round);
		PlayerPrefs.SetInt("_MyLang", 1);
		PlayerPrefs.SetFloat("_SoundVolume", 1f);
		PlayerPrefs.SetFloat("_MusicVolume", 0.8f);
		music = Scene.Music();
		// StopMusic is added disabled. The crash and exit tests check whether it ends up enabled.
		music.gameObject.AddComponent<StopMusic>().enabled = false;
		// Clip lengths are fixed so the parachute and game-over timings the tests wait for are
		// finite and known.
		music.parashut.length = 5f;
		music.musicGameOver.length = 60f;
		// These four audio objects each get a GetAutoSound.
		foreach (GameObject s in new[] { music.Caseta_Audio, music.MainShip_Audio, music.Found_Audio, music.MegaBoom_Audio })
			s.AddComponent<GetAutoSound>();
		GamePrefabs prefabs = Scene.Prefabs();
		prefabs.Bomb = Prefab("Bomb", typeof(Bomb), typeof(Rigidbody2D), typeof(Animator), typeof(SpriteRenderer));
		prefabs.Bomb.GetComponent<Bomb>().rigidbody2d = prefabs.Bomb.GetComponent<Rigidbody2D>();
		prefabs.Boom = Prefab("Boom");
		prefabs.BoomShip = Prefab("BoomShip");
		prefabs.FootprintsR = Prefab("FootR", typeof(Footprints));
		prefabs.FootprintsL = Prefab("FootL", typeof(Footprints));
		Obj("Main Camera", typeof(Camera)).tag = "MainCamera";
		level = Obj("Level", typeof(LevelCreate)).GetComponent<LevelCreate>();
		level.MyPack = pack;
		// Twelve houses, all hidden, matching the 12-slot roof, flame and number arrays below.
		level.Houses = Many(12, "House", typeof(House)).Select(Off).ToArray();
		level.MainHouses = Obj("MainHouses");
		level.AimCentrPref = Obj("AimCentr");
		level.NowRoofs = new GameObject[12];
		level.NowFlame = new GameObject[12];
		level.TotalNumberRange = new GameObject[12];
		level.ScoresText = Many(2, "Score", typeof(TextMesh));
		level.RecordScoresText = Many(2, "Record", typeof(TextMesh));
		level.Landing = Scene.Clip("Landing");
		level.StopMachine = Scene.Clip("StopMachine");
		Scene.Pops();
		Obj("Stars", typeof(Stars));
		// The magazine gets ten plain slot objects.
		Obj("Bomb_Magazine", typeof(Bomb_Magazine)).GetComponent<Bomb_Magazine>().Magazinne = Many(10, "Mag");
		air = Obj("Air", typeof(Aircraft), typeof(Animator), typeof(BoxCollider2D)).GetComponent<Aircraft>();
		// At most one of the two flags is true. Packs 3, 4 and 5 leave both false.
		air.Pack1 = pack == 1;
		air.Pack2 = pack == 2;
		// Only pack 2 keeps a positive x scale. Every other pack mirrors the plane, and pack 2 is
		// the area whose landing uses the reverse-course camera.
		air.transform.localScale = new Vector3(pack == 2 ? 1 : -1, 1, 1);
		ship = Obj("Ship", typeof(Plane_Landing), typeof(Animator), typeof(BoxCollider2D), typeof(SpriteRenderer));
		// Plane_Landing stays off until the test, or Aircraft once every house is down, enables
		// it.
		ship.GetComponent<Plane_Landing>().enabled = false;
		air.Level = level.gameObject;
		air.Ship = ship;
		// The same object serves as both fields, so ship receives whatever the scripts do to
		// either one.
		air.BodyShip = ship;
		level.MyAir = air.gameObject;
	}

	// The game-over group of the round, hidden until StopMusic shows it.
	static GameOver GameOverScene()
	{
		// The group starts inactive. The crash test expects it to stay hidden until the game-over
		// music is due.
		GameOver over = Off(Obj("GameOver", typeof(GameOver))).GetComponent<GameOver>();
		// The exit button starts hidden. The crash and pause tests check when it is shown.
		over.Exit = Off(Obj("Exit", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Exit_b)));
		Exit_b exit = over.Exit.GetComponent<Exit_b>();
		exit.S_exit = new Sprite();
		exit.Crawds = Obj("Crowd sound", typeof(AudioSource));
		exit.fire = Obj("Fire sound", typeof(AudioSource));
		over.Camera = GameObject.Find("Main Camera");
		over.GameTimerToTheEnd = Obj("Timer");
		over.Windvane = Obj("Windvane");
		over.GameLevel = Obj("GameLevel");
		over.SmokeCar = Obj("SmokeCar", typeof(ParticleSystem));
		over.Paratrooper = Off(Obj("Paratrooper"));
		over.Paratrooper1 = Off(Obj("Paratrooper1", typeof(SpriteRenderer)));
		over.Paratrooper2 = new Sprite();
		over.Pilot = Off(Obj("Pilot walking", typeof(Animator), typeof(PeoplesTop)));
		// PeoplesTop starts disabled on the walking pilot, and the game-over sequence is what
		// brings the pilot on.
		over.Pilot.GetComponent<PeoplesTop>().enabled = false;
		over.General = Off(Obj("General", typeof(Animator)));
		over.Babka = Off(Obj("Babka", typeof(Animator)));
		over.Crowds = Off(Obj("Crowds", typeof(Crowd)));
		// Level keeps a reference to the group so it can show the group later.
		level.GameOver = over.gameObject;
		return over;
	}

	// The plane's body with Ship hits a wall: the root of a house, as the bottom floor is.
	static void Crash(bool bonus = false)
	{
		// Ship handles the body's collision, and MyShip tells it which plane object to remove.
		Ship body = ship.AddComponent<Ship>();
		body.MyShip = air.gameObject;
		body.BonusLevel = level.bonusLevel = bonus;
		// The bonus round's explosion prefab. The bonus test finds its clone instead of BoomShip.
		level.BonusLevelBoomShip = Prefab("SeagullBoom");
		GameObject wall = Obj("Wall", typeof(BoxCollider2D), typeof(HouseWall));
		wall.tag = "Wall";
		// Only a root wall counts as the bottom floor the crash needs.
		wall.GetComponent<HouseWall>().root = true;
		// One frame runs before the level music starts and before the touch, so the newly added
		// scripts have run once.
		Host.Frame();
		level.GoLevelMusic();
		// The contact is delivered between the ship's and the wall's colliders, and the following
		// frame processes it.
		Host.Touch(Col(ship), Col(wall));
		Host.Frame();
	}

	[Fact]
	public void CrashIntoAWallFadesTheMusicPlaysTheParachuteAndStagesTheGameOver()
	{
		// Pack 1 at the default round 3.
		Round(1);
		GameOver over = GameOverScene();
		Crash();
		AudioSource tune = music.GetComponent<AudioSource>();

		Assert.True(level.TheEnd);
		Assert.False(air.gameObject.activeSelf);
		Assert.NotNull(GameObject.Find("BoomShip(Clone)"));
		// 105 frames after the crash: the parachute plays as a one-shot and the level music has
		// faded to at most a quarter volume, but the game-over group is still hidden.
		Scene.Frames(105);
		Assert.Equal(music.parashut, Src(GameObject.Find("One shot audio")).clip);
		Assert.InRange(tune.volume, 0f, 0.25f);
		Assert.False(over.gameObject.activeSelf);
		// After 305 frames in all, the game-over group is shown with its own music playing at 0.4.
		Scene.Frames(200);
		Assert.True(over.gameObject.activeSelf);
		Assert.Equal(music.musicGameOver, tune.clip);
		Assert.True(tune.isPlaying);
		Assert.Equal(0.4f, tune.volume, 3);
		Host.Frame();
		Assert.True(over.Exit.activeSelf);
		Assert.Equal(over.Exit.GetComponent<Exit_b>().S_exit, over.Exit.GetComponent<SpriteRenderer>().sprite);
		// The game over moves the camera to a fixed spot and hides the level.
		Assert.Equal(new Vector3(-6.47f, 0, -10), over.Camera.transform.position);
		Assert.False(over.GameLevel.activeSelf);
		Assert.True(over.Paratrooper.activeSelf);
		// -1 means no level has been loaded yet. After a plain crash nothing loads by itself; it
		// waits for the exit button.
		Assert.Equal(-1, Host.LoadedLevel);
		Host.Pointer = over.Exit;
		Host.Frame();
		Host.Pointer = null;
		Host.Frame();
		Assert.Equal(1f, over.Exit.GetComponent<SpriteRenderer>().color.a); // no dimming while the game is over
	}
	[Fact]
	public void CrashInTheBonusRoundLoadsTheMenuInsteadOfTheGameOver()
	{
		// Pack 5 at round 0 with bonus set, which takes the bonus branch.
		Round(5, 0);
		GameOver over = GameOverScene();
		Crash(true);

		Assert.NotNull(GameObject.Find("SeagullBoom(Clone)"));
		// About 110 frames after a bonus crash, level 1 loads. The game-over group has been
		// destroyed, no parachute was played, and Music still exists with StopMusic off.
		Scene.Frames(110);
		Assert.Equal(1, Host.LoadedLevel);
		// Unity's overloaded bool treats a destroyed object as false, so this checks that the
		// group was destroyed.
		Assert.False(over);
		Assert.Null(GameObject.Find("One shot audio"));
		Assert.False(music.GetComponent<StopMusic>().enabled);
		Assert.NotNull(GameObject.Find("Music"));
	}
	[Fact]
	public void GameOverBringsOnPilotGeneralGrannyAndTheMarchingCrowdInTurn()
	{
		Round(1);
		GameOver over = GameOverScene();
		PeoplesTop pilot = over.Pilot.GetComponent<PeoplesTop>();
		// Speeds and a low MaxY keep the pilot's climb short enough to leave the screen within the
		// frames below.
		pilot.speed = 5; pilot.speedPosY = 1; pilot.MaxY = 1;
		UdarBabki granny = over.Babka.AddComponent<UdarBabki>();
		over.Babka.AddComponent<AudioSource>();
		granny.Udar1 = Scene.Clip("udar1"); granny.Udar2 = Scene.Clip("udar2");
		granny.Udar1.length = granny.Udar2.length = 0.1f;
		Crowd crowd = over.Crowds.GetComponent<Crowd>();
		crowd.Peoples = Many(2, "Man", typeof(Animator));
		// The second marcher is parented to the crowd at an offset, so the footprint check can
		// compare against its world position.
		crowd.Peoples[1].transform.parent = crowd.transform;
		crowd.Peoples[1].transform.localPosition = new Vector3(1, -1, 0);
		// Step slots for the footprints that the FootStep events instantiate.
		crowd.totalPeoples = 2; crowd.Steps = new GameObject[100];
		crowd.speed = 2; crowd.speedPosX = 1; crowd.speedPosY = 1; crowd.maxY = 0.5f;
		Host.Frame();
		// The test shows the group itself, where StopMusic would.
		over.gameObject.SetActive(true); // as StopMusic shows it
		Scene.Frames(5);
		Assert.True(over.Paratrooper.activeSelf);
		Assert.False(over.Pilot.activeSelf);

		// The paratrooper is moved to where its parachute clip ends. The next frame swaps in the
		// landed sprite and brings on the pilot.
		over.Paratrooper.transform.position = new Vector3(2, -0.23f, 0); // the parachute clip lands
		Host.Frame();
		Assert.False(over.Paratrooper.activeSelf);
		Assert.True(over.Paratrooper1.activeSelf);
		Assert.True(over.Pilot.activeSelf);
		Scene.Frames(10);
		// The pilot's animator takes Chenge 8 once the pilot walks, and the landed paratrooper
		// shows Paratrooper2.
		Assert.Equal(8, Scene.Param(over.Pilot, "Chenge"));
		Assert.Equal(over.Paratrooper2, over.Paratrooper1.GetComponent<SpriteRenderer>().sprite);
		Assert.True(over.Pilot.transform.position.y > 0);
		Assert.False(over.General.activeSelf);
		Scene.Frames(50);
		// After the pilot leaves, the general follows with Chenge 7, and later the granny with
		// Chenge 3.
		Assert.False(over.Pilot.activeSelf); // walked off the top
		Assert.Equal(7, Scene.Param(over.General, "Chenge"));
		Assert.False(over.Babka.activeSelf);
		Scene.Frames(50);
		Assert.Equal(3, Scene.Param(over.Babka, "Chenge"));
		// Go starts the granny's blows, as her clip would. Each blow plays one of two short clips.
		granny.Go = true; // as the granny's clip sets it
		string heard = "";
		// Records each change of clip over 20 frames, appending a name only when it differs from
		// the last one recorded, so repeated frames of the same clip count once.
		for (int i = 0; i < 20; i++) { Host.Frame(); if (!heard.EndsWith(Src(over.Babka).clip.name)) heard += Src(over.Babka).clip.name; }
		// Three blows in turn, first, second, first, before the crowd comes on.
		Assert.Equal("udar1udar2udar1", heard);
		Assert.False(over.Crowds.activeSelf);
		// 71 frames later the crowd appears and GameOver disables itself.
		Scene.Frames(71);
		Assert.True(over.Crowds.activeSelf);
		Assert.False(over.enabled);
		Host.Frame();
		Assert.InRange((int)Scene.Param(crowd.Peoples[1], "Chenge"), 1, 6);
		// Each FootStep call leaves one footprint per marcher: the first call places left prints,
		// the second right ones, filling Steps in order.
		Clip(crowd, "FootStep");
		Clip(crowd, "FootStep");
		// Steps 0 to 3 hold L, L, R, R. Step 3 belongs to the second marcher of the second call,
		// which is why its position matches Peoples[1].
		Assert.Equal(new[] { "FootL(Clone)", "FootL(Clone)", "FootR(Clone)", "FootR(Clone)" }, crowd.Steps.Take(4).Select(f => f.name));
		Assert.Equal(crowd.Peoples[1].transform.position, crowd.Steps[3].transform.position);
		// The crowd moves left and up past maxY 0.5. The next frames set the first marcher's
		// Chenge to 0, then give it a random value from 1 to 6, and then return the crowd to
		// StartPosition.
		Scene.Frames(12);
		Assert.True(crowd.transform.position.x < 0 && crowd.transform.position.y > 0.4f);
		Host.Frame();
		Assert.Equal(0, Scene.Param(crowd.Peoples[0], "Chenge"));
		Host.Frame();
		Assert.InRange((int)Scene.Param(crowd.Peoples[0], "Chenge"), 1, 6);
		Host.Frame();
		Assert.Equal(crowd.StartPosition, crowd.transform.position);
	}
	// The score screen of one language pair: eight label and value pairs (shadow, text).
	static GameObject ScoreScreen(string name)
	{
		// The screen object starts hidden, and Plane_Landing shows the one for the chosen
		// language.
		HiScore hi = Off(Obj(name, typeof(HiScore))).GetComponent<HiScore>();
		GameObject[][] pairs = Enumerable.Range(0, 8).Select(i => Many(2, name + i, typeof(TextMesh))).ToArray();
		hi.NameHiScoreThisLevel = pairs[0]; hi.NameNowScore = pairs[1]; hi.NameAllScore = pairs[2]; hi.NameBonusForHight = pairs[3];
		hi.HiScoreThisLevel = pairs[4]; hi.NowScore = pairs[5]; hi.AllScore = pairs[6]; hi.BonusForHight = pairs[7];
		// TextObj gathers all sixteen text objects in pair order.
		hi.TextObj = pairs.SelectMany(p => p).ToArray();
		// The screens start at Step 1.
		hi.Step = 1;
		return hi.gameObject;
	}

	// What Plane_Landing and its timer find, on a round of the given area.
	static Plane_Landing Landing(int pack, int round = 3)
	{
		Round(pack, round);
		Plane_Landing landing = ship.GetComponent<Plane_Landing>();
		// Exactly one pack flag is true for packs 1 to 5.
		landing.Pack1 = pack == 1; landing.Pack2 = pack == 2; landing.Pack3 = pack == 3; landing.Pack4 = pack == 4; landing.Pack5 = pack == 5;
		landing.Air = air.gameObject;
		landing.Pilot = Obj("Pilot", typeof(Pilot), typeof(BoxCollider2D));
		landing.Cam = GameObject.Find("Main Camera");
		landing.Cam.AddComponent<TrackingCamera>().enabled = false;
		landing.Cam.AddComponent<TrackingCameraD>().enabled = false;
		// Both camera scripts follow the ship at the same speed, and the area picks which one is
		// enabled.
		landing.Cam.GetComponent<TrackingCamera>().Sheep = landing.Cam.GetComponent<TrackingCameraD>().Sheep = ship;
		landing.Cam.GetComponent<TrackingCamera>().speed = landing.Cam.GetComponent<TrackingCameraD>().speed = 2;
		landing.GameTimerToTheEnd = Obj("GameTimerToTheEnd", typeof(GameTimerToTheEnd));
		landing.GameTimerToTheEnd.GetComponent<GameTimerToTheEnd>().ObjectWithPause = level.gameObject;
		landing.AirAudio = Obj("AirAudio", typeof(AudioSource));
		// Index 0 is the English screen, found by the name "HiEng". Index 1, "HiEsp", serves every
		// other language in these tests.
		landing.TextHiScore = new[] { ScoreScreen("HiEng"), ScoreScreen("HiEsp") };
		// The ship starts where Plane_Landing's flight starts, and it ends at EndPosition2 after
		// passing EndPosition1.
		ship.transform.position = landing.StartPosition = new Vector3(-10, 0, 0);
		landing.EndPosition1 = new Vector3(-2, -3, 0);
		landing.EndPosition2 = new Vector3(6, -3, 0);
		landing.speed = 4;
		return landing;
	}

	// The round as the last bomb leaves it: every house down, the stars and score it earned.
	static void LastHouseDown(int score, int height, int stars)
	{
		// One frame first so Start has run before the end-of-round values are written over it.
		Host.Frame();
		level.NowScore = score;
		air.NowHeight = height;
		level.StarsOpen = stars;
		level.StarAllLevel = true;
	}

	/// <summary>
	/// Returns the text of a pair's second element, since element 0 is the shadow.
	/// </summary>
	static string Shown(GameObject screen, Func<HiScore, GameObject[]> line)
	{
		// Reads the text with Scene.TextOf.
		return Scene.TextOf(line(screen.GetComponent<HiScore>())[1]);
	}

	[Fact]
	public void LandingShowsTheScoreSavesProgressAndLoadsTheNextLoadingScreen()
	{
		Plane_Landing landing = Landing(1);
		// Old record 300, total 1000, one star on round 3, two three-star rounds in area 1, open
		// round 3.
		PlayerPrefs.SetInt("_ScoresLevel3", 300);
		PlayerPrefs.SetInt("_MyScore", 1000);
		PlayerPrefs.SetInt("_Level3", 1);
		PlayerPrefs.SetInt("_L1", 2);
		PlayerPrefs.SetInt("_NowOpenRound", 3);
		// Score 400 at height 2 with 3 stars.
		LastHouseDown(400, 2, 3);
		Host.Frame();
		Assert.True(landing.enabled);
		Scene.Frames(2);

		GameObject screen = landing.TextHiScore[0];
		Assert.True(screen.activeSelf);
		// The height bonus is 100 per height: 400 + 2 × 100 = 600. Since 600 beats 300, it becomes
		// the record.
		Assert.Equal(600, level.NowScore);
		Assert.Equal("Hi-Score of the level:", Shown(screen, h => h.NameHiScoreThisLevel));
		Assert.Equal("600", Shown(screen, h => h.HiScoreThisLevel));
		Assert.Equal("400", Shown(screen, h => h.NowScore));
		Assert.Equal("200", Shown(screen, h => h.BonusForHight));
		// The total rises by the new record minus the old one: 1000 + (600 − 300) = 1300, and the
		// same value is saved.
		Assert.Equal("1300", Shown(screen, h => h.AllScore));
		Assert.Equal(600, PlayerPrefs.GetInt("_ScoresLevel3"));
		Assert.Equal(1300, PlayerPrefs.GetInt("_MyScore"));
		Assert.Equal(3, PlayerPrefs.GetInt("_Level3"));
		Assert.Equal(3, PlayerPrefs.GetInt("_L1"));
		// Round 3 now has 3 stars, area 1 counts one more three-star round (2 → 3), and round 4
		// opens.
		Assert.Equal(4, PlayerPrefs.GetInt("_NowOpenRound"));
		Assert.False(air.enabled);
		Assert.False(Col(landing.Pilot).enabled);
		Assert.True(landing.Cam.GetComponent<TrackingCamera>().enabled);

		// After 330 frames the ship rests at EndPosition2 playing the landing clip, and the camera
		// has moved right of 0.
		Scene.Frames(330);
		Assert.Equal(landing.EndPosition2, ship.transform.position);
		Assert.Equal(level.Landing, Src(landing.AirAudio).clip);
		Assert.True(landing.Cam.transform.position.x > 0);
		Scene.Frames(150);
		Assert.Equal(level.StopMachine, Src(landing.AirAudio).clip);
		// The stop-machine clip plays before the load. 50 frames later loading screen 3 loads with
		// _MyRound set to 4.
		Assert.Equal(-1, Host.LoadedLevel);
		Scene.Frames(50);
		Assert.Equal(3, Host.LoadedLevel);
		Assert.Equal(4, PlayerPrefs.GetInt("_MyRound"));
	}
	// The plane has landed: Plane_Landing and the score screen have started.
	static Plane_Landing Landed(int pack, int round, int score, int stars)
	{
		// Height 1, so the bonus is 100 except where noted.
		Plane_Landing landing = Landing(pack, round);
		LastHouseDown(score, 1, stars);
		Scene.Frames(3);
		return landing;
	}

	[Theory]
	[InlineData(1, 300, "500", "1200", 500, 1200)]
	[InlineData(2, 700, "700", "1000", 700, 1000)]
	[InlineData(4, 500, "500", "1000", 500, 1000)]
	public void OnlyANewRecordReplacesTheRoundScoreAndTheTotalSavedIsTheOneShown(int lang, int record, string shownRecord, string total, int savedRecord, int savedTotal)
	{
		// NowScore becomes 500. Record 300: 500 replaces it and the total is 1000 + 200 = 1200.
		// Record 700: nothing changes. Record 500: a tie keeps both the record and the total.
		Landing(1);
		PlayerPrefs.SetInt("_MyLang", lang);
		PlayerPrefs.SetInt("_ScoresLevel3", record);
		PlayerPrefs.SetInt("_MyScore", 1000);
		LastHouseDown(400, 1, 1);
		Scene.Frames(3);

		// Only language 1 uses the English screen.
		GameObject screen = GameObject.Find(lang == 1 ? "HiEng" : "HiEsp");
		// The label is indexed by language; indexes 0 and 3 do not show on these screens.
		Assert.Equal(new[] { "", "Hi-Score of the level:", "Topleistung auf diesem Level:", "", "El récord del nivel:" }[lang], Shown(screen, h => h.NameHiScoreThisLevel));
		Assert.Equal(shownRecord, Shown(screen, h => h.HiScoreThisLevel));
		Assert.Equal(total, Shown(screen, h => h.AllScore));
		Assert.Equal(savedRecord, PlayerPrefs.GetInt("_ScoresLevel3"));
		Assert.Equal(savedTotal, PlayerPrefs.GetInt("_MyScore"));
	}

	[Theory]
	[InlineData(-1, 1)]
	[InlineData(5, 0)]
	public void ThreeStarsOnTheLastRoundGrantGeneralKillerOnlyIfEveryRoundHasThree(int fewer, int granted)
	{
		// Round 24 is the last one. Rounds 0 to 23 get three stars each except round fewer, and
		// fewer = -1 lowers none.
		Landing(1, 24);
		for (int r = 0; r < 24; r++) PlayerPrefs.SetInt("_Level" + r, r == fewer ? 2 : 3);
		LastHouseDown(400, 1, 3);
		Scene.Frames(3);

		// Three stars here open all stars and save general_killer = 1 only when no earlier round
		// was lowered.
		Assert.Equal(granted == 1, ship.GetComponent<Plane_Landing>().OpenAllStars);
		Assert.Equal(granted, PlayerPrefs.GetInt("general_killer"));
	}

	[Fact]
	public void OnTheReverseCourseTheHeightBonusIsAddedOnce()
	{
		// Pack 2 flies the reverse course: 400 + 100 once gives 500.
		Landed(2, 3, 400, 1);

		Assert.Equal(500, level.NowScore);
		Assert.Equal("400", Shown(GameObject.Find("HiEng"), h => h.NowScore));
		Assert.Equal("100", Shown(GameObject.Find("HiEng"), h => h.BonusForHight));
	}

	[Theory]
	[InlineData(3, 0)]
	[InlineData(4, 4)]
	[InlineData(9, 9)]
	[InlineData(14, 10)]
	[InlineData(19, 11)]
	[InlineData(24, 12)]
	public void TheLastRoundOfAnAreaPicksItsBoss(int round, int boss)
	{
		// The rounds ending an area pick bosses 4, 9, 10, 11 and 12. Round 3 picks none, and every
		// round opens the next one.
		Landed(1, round, 400, 1);

		Assert.Equal(boss, PlayerPrefs.GetInt("_BossLevel"));
		Assert.Equal(round + 1, PlayerPrefs.GetInt("_NowOpenRound"));
	}

	[Theory]
	[InlineData(7, 1, 3, 3, "_L2", 1)]
	[InlineData(7, 3, 3, 3, "_L2", 0)]
	[InlineData(12, 2, 1, 2, "_L3", 0)]
	[InlineData(22, 0, 3, 3, "_L5", 1)]
	public void StarsOnlyRiseAndAFirstThreeStarRunCountsForTheArea(int round, int before, int stars, int saved, string area, int count)
	{
		// The area is round / 5 + 1: round 7 counts in _L2, 12 in _L3 and 22 in _L5.
		Landing(1, round);
		// A run saves its stars only if they beat the old count, and it adds to the area only when
		// it is the round's first three-star run. Example: round 7 with 1 star before earns 3 and
		// adds 1, with 3 before it adds 0, and round 12 at 2 stars earning 1 keeps 2.
		PlayerPrefs.SetInt("_Level" + round, before);
		LastHouseDown(400, 1, stars);
		Scene.Frames(3);

		Assert.Equal(saved, PlayerPrefs.GetInt("_Level" + round));
		Assert.Equal(count, PlayerPrefs.GetInt(area));
	}

	[Fact]
	public void ABossLandingSkipsTheScoreScreenAndSavesTheRoundAfterTheBoss()
	{
		Plane_Landing landing = Landing(1, 4);
		// On a boss landing no height bonus is added and the score screen is skipped. BossYes4 is
		// set, _MyRound jumps to BossLevelNextLevel 5, and _BossLevel is cleared.
		level.Boss = true;
		landing.BossLevel = 4;
		landing.BossLevelNextLevel = 5;
		LastHouseDown(400, 1, 1);
		Scene.Frames(3);

		Assert.True(landing.enabled);
		Assert.False(landing.TextHiScore[0].activeSelf);
		Assert.Equal(400, level.NowScore);
		Assert.Equal(1, PlayerPrefs.GetInt("BossYes4"));
		Assert.Equal(5, PlayerPrefs.GetInt("_MyRound"));
		Assert.Equal(0, PlayerPrefs.GetInt("_BossLevel"));
	}
	/// <summary>
	/// A GameTimerToTheEnd that reads Level's Pause.
	/// </summary>
	static GameTimerToTheEnd Timer()
	{
		GameTimerToTheEnd timer = Obj("GameTimerToTheEnd", typeof(GameTimerToTheEnd)).GetComponent<GameTimerToTheEnd>();
		timer.ObjectWithPause = level.gameObject;
		return timer;
	}

	[Theory]
	[InlineData(false, false, false, 3, 4, 0)]
	[InlineData(true, false, false, 3, 3, 0)]
	[InlineData(false, true, false, 1, 3, 0)]
	[InlineData(false, true, true, 1, 3, 1)]
	public void AfterItsUnpausedTimerTheRoundLoadsTheNextLoadingScreenOrTheMenu(bool boss, bool bonus, bool demo, int loaded, int round, int demoEnd)
	{
		// A plain round loads screen 3 and moves _MyRound from 3 to 4. A boss round loads 3
		// without advancing. A bonus round loads the menu (level 1), and with EndDemo it also
		// saves _DemoLevel 1.
		Round(1);
		GameTimerToTheEnd timer = Timer();
		timer.BonusLevel = bonus;
		timer.EndDemo = demo;
		level.Boss = boss;
		Host.Frame();
		// Go starts the countdown, as Plane_Landing would.
		timer.Go = true; // as Plane_Landing sets it

		// 150 frames running, then 100 paused that must not count, then 60 more before the load.
		Scene.Frames(150);
		level.Pause = true;
		Scene.Frames(100);
		Assert.Equal(-1, Host.LoadedLevel);
		level.Pause = false;
		Scene.Frames(60);
		Assert.Equal(loaded, Host.LoadedLevel);
		Assert.Equal(round, PlayerPrefs.GetInt("_MyRound"));
		Assert.Equal(demoEnd, PlayerPrefs.GetInt("_DemoLevel"));
	}

	[Fact]
	public void AfterTheLastBossTheWinScreenFadesInSwapsTheLevelAndFiresTheSalutes()
	{
		Round(1);
		GameTimerToTheEnd timer = Timer();
		timer.LastBoss = true;
		// The win screen starts hidden, fully transparent, and is fed through timer.WinGame.
		WinGame win = Off(Obj("WinGame", typeof(WinGame), typeof(SpriteRenderer))).GetComponent<WinGame>();
		timer.WinGame = win.gameObject;
		win._sprite = win.GetComponent<SpriteRenderer>();
		win._sprite.color = new Color(1, 1, 1, 0);
		win.On = true; win.See = 0;
		win.GameLevel = Obj("GameLevel");
		win.CameraGame = GameObject.Find("Main Camera");
		win.Exit = Off(Obj("Exit"));
		// Camera and exit are children of GameLevel, so hiding GameLevel alone would hide them.
		// The test later checks they are still active in the hierarchy.
		win.CameraGame.transform.parent = win.Exit.transform.parent = win.GameLevel.transform;
		win.Comet = Obj("Comet"); win.Shards = Obj("Shards"); win.CometPart = Obj("CometPart"); win.BossBody = Obj("Boss");
		win.WinRenderer = Off(Obj("WinRenderer"));
		win.Babka = Obj("Babka", typeof(AudioSource));
		Src(win.Babka).enabled = false;
		win.WinClip = Scene.Clip("win");
		win.WinClip.length = 60;
		Salut salut = Off(Obj("Salut", typeof(Salut))).GetComponent<Salut>();
		win.Salutes = new[] { salut.gameObject, Off(Obj("Salut1")), Off(Obj("Salut2")) };
		salut.Salutes = Many(2, "Burst", typeof(ParticleSystem));
		// Two burst systems, three salutes to fire, and a random burst area of x from -5 to 5 and
		// y from 1 to 3.
		salut.totalSalutes = 2; salut.EndTime = 99.5f; salut.EndSal = 3;
		salut.Xmin = -5; salut.Xmax = 5; salut.Ymin = 1; salut.Ymax = 3;
		salut.Lang = Many(5, "TheEnd").Select(Off).ToArray();
		Host.Frame();
		timer.Go = true;

		// After 201 frames the win screen is on and the timer disabled, without any level load.
		Scene.Frames(201);
		Assert.True(win.gameObject.activeSelf);
		Assert.False(timer.enabled);
		Assert.Equal(-1, Host.LoadedLevel);
		Scene.Frames(20);
		// 20 frames into the fade the sprite is part-opaque while GameLevel is still shown. 20
		// frames later the swap is done: the level is hidden with camera and exit kept, and the
		// win clip plays on Music.
		Assert.InRange(win._sprite.color.a, 0.3f, 0.9f);
		Assert.True(win.GameLevel.activeSelf);
		Scene.Frames(20);
		Assert.True(win.WinRenderer.activeSelf);
		Assert.False(win.GameLevel.activeSelf);
		Assert.False(win.BossBody.activeSelf || win.Shards.activeSelf);
		Assert.True(win.Exit.activeInHierarchy && win.CameraGame.activeInHierarchy);
		Assert.Equal(win.WinClip, music.GetComponent<AudioSource>().clip);
		Assert.True(music.GetComponent<AudioSource>().isPlaying);
		Assert.False(salut.gameObject.activeSelf);
		// 50 frames later the sprite has faded back to 0, the comet is gone, the granny's sound is
		// on and the three salutes are active, with NowSal at 0.
		Scene.Frames(50);
		Assert.Equal(0, win._sprite.color.a);
		Assert.False(win.Comet.activeSelf);
		Assert.True(Src(win.Babka).enabled);
		Assert.True(win.Salutes.All(g => g.activeSelf));
		Assert.Equal(0, salut.NowSal);
		// After 80 more frames NowSal reaches EndSal 3 with a burst playing inside the set area.
		Scene.Frames(80);
		Assert.Equal(3, salut.NowSal);
		Assert.Contains(salut.Salutes, b => b.GetComponent<ParticleSystem>().isPlaying);
		Assert.InRange(salut.transform.position.y, 1, 3);
		Assert.False(salut.Lang[1].activeSelf);
		// The end text for language 1 appears 25 frames later.
		Scene.Frames(25);
		Assert.True(salut.Lang[1].activeSelf);
	}
	// The pause button with its texts, its exit dialog and the exit button, on a flying round.
	static Pause_b PauseScene()
	{
		Pause_b pause = Obj("Pause", typeof(Pause_b), typeof(SpriteRenderer), typeof(BoxCollider2D)).GetComponent<Pause_b>();
		pause.Ship = air.gameObject;
		pause.textPause = new[] { "p0", "p1", "p2", "p3", "p4" };
		pause.TextPauseEng = Scene.Text("PauseEng"); pause.TextPauseEng_S = Scene.Text("PauseEngS");
		pause.TextPauseEsp = Scene.Text("PauseEsp"); pause.TextPauseEsp_S = Scene.Text("PauseEspS");
		pause.S_pause = new Sprite(); pause.S_pause_a = new Sprite(); pause.S_play = new Sprite(); pause.S_play_a = new Sprite();
		pause.Questionary = Off(Obj("Questionary"));
		pause.LangExitEng = Scene.Text("ExitEng"); pause.LangExitEsp = Scene.Text("ExitEsp");
		NotExitGame no = Obj("No", typeof(NotExitGame), typeof(BoxCollider2D)).GetComponent<NotExitGame>();
		no.Pause = pause.gameObject;
		no.Questionary = pause.Questionary;
		// No and Yes are both children of Questionary, so they are shown only with the dialog.
		no.transform.parent = Obj("Yes", typeof(ExitGame), typeof(BoxCollider2D)).transform.parent = pause.Questionary.transform;
		// Reuses the game-over exit button, hidden, as the pause menu's exit.
		pause._exit = GameOverScene().Exit;
		// Takeoff is set, so the round counts as flying.
		level.Takeoff = true;
		return pause;
	}

	/// <summary>
	/// Hovers, presses the left mouse button for one frame and releases it. The pointer stays on
	/// the button until the caller clears it.
	/// </summary>
	static void Click(GameObject button)
	{
		Host.Pointer = button;
		Host.Frame();
		Host.Press(KeyCode.Mouse0);
		Host.Frame();
		Host.Release(KeyCode.Mouse0);
	}
	[Fact]
	public void AClickOnPauseFreezesTheLevelAndRefusesBombsUntilASecondClickResumes()
	{
		Round(1);
		Pause_b pause = PauseScene();
		GameObject tree = Obj("Tree", typeof(Animator), typeof(StopAnimatorPause));
		GameObject fire = Obj("Fire", typeof(AudioSource), typeof(StopSoundPause));
		GameObject still = Obj("Still", typeof(AudioSource), typeof(StopSoundPause));
		GameObject smoke = Obj("Smoke", typeof(ParticleSystem), typeof(StopParticlePause));
		GameObject flag = Obj("Flag", typeof(Animator), typeof(AnimatorStop));
		Obj("Bird", typeof(Animator), typeof(StartAnimation)).GetComponent<StartAnimation>().Speed = 0.5f;
		pause.AnimationObject = new[] { Obj("Mill", typeof(Animator)) };
		pause.HowManyAnimation = 1;
		// A pilot touching a CoordinatesHomes zone grants the bombing License.
		Pilot pilot = Obj("Pilot", typeof(Pilot), typeof(BoxCollider2D)).GetComponent<Pilot>();
		pilot.aircraft = air;
		pilot.Level = level.gameObject;
		GameObject zone = Obj("Zone", typeof(BoxCollider2D));
		zone.tag = "CoordinatesHomes";
		music.musicLevel.length = 60;
		Host.Frame();
		// Start has run: AnimatorStop turned the flag's animator off, and StartAnimation set the
		// bird's speed to 0.5.
		Assert.False(flag.GetComponent<Animator>().enabled);
		Assert.Equal(0.5f, GameObject.Find("Bird").GetComponent<Animator>().speed);
		level.GoLevelMusic();
		Src(fire).clip = Src(still).clip = music.musicLevel;
		Src(fire).Play();
		smoke.GetComponent<ParticleSystem>().Play();

		// The first click pauses the level: it shows text p1 and the active play sprite, reveals
		// the exit, plays the click, and stops the music, the playing sources, the particles and
		// the animators, including the plane's.
		Click(pause.gameObject);
		Assert.True(level.Pause);
		Assert.Equal("p1", Scene.TextOf(pause.TextPauseEng));
		Assert.Equal(pause.S_play_a, pause.GetComponent<SpriteRenderer>().sprite);
		Assert.True(pause._exit.activeSelf);
		Assert.Equal(music.Click, Src(music.Pause_Audio).clip);
		Assert.False(music.GetComponent<AudioSource>().isPlaying || Src(fire).isPlaying);
		Assert.True(smoke.GetComponent<ParticleSystem>().isPaused);
		Assert.False(tree.GetComponent<Animator>().enabled || pause.AnimationObject[0].GetComponent<Animator>().enabled);
		Assert.False(ship.GetComponent<Animator>().enabled || air.GetComponent<Animator>().enabled);
		Host.Pointer = null;
		// While paused, Space is pressed and the pilot reaches the zone. License is granted but no
		// bomb is dropped.
		Host.Press(KeyCode.Space);
		Host.Touch(Col(pilot.gameObject), Col(zone));
		Scene.Frames(3);
		Assert.True(level.License);
		Assert.Null(GameObject.Find("Bomb(Clone)"));

		// The second click resumes and undoes each pause step.
		Click(pause.gameObject);
		Assert.False(level.Pause);
		Assert.Equal("", Scene.TextOf(pause.TextPauseEng));
		Assert.False(pause._exit.activeSelf);
		Assert.True(music.GetComponent<AudioSource>().isPlaying && Src(fire).isPlaying);
		// Only sources that were playing when paused resume.
		Assert.False(Src(still).isPlaying); // a silent source stays silent
		Assert.True(smoke.GetComponent<ParticleSystem>().isPlaying);
		Assert.True(tree.GetComponent<Animator>().enabled && pause.AnimationObject[0].GetComponent<Animator>().enabled);
		Assert.True(ship.GetComponent<Animator>().enabled && air.GetComponent<Animator>().enabled);
		Host.Pointer = null;
		// No new input is given after resuming, yet within two frames a bomb appears.
		Scene.Frames(2);
		Assert.NotNull(GameObject.Find("Bomb(Clone)"));
	}

	[Theory]
	[InlineData(0, "p0", "", "Выход. Вы уверены?")]
	[InlineData(2, "", "p2", "Ausgang. Sind Sie sicher?")]
	[InlineData(3, "p3", "", "退出游戏. 你吃准吗？")]
	[InlineData(4, "", "p4", "Salida. ¿Estás seguro?")]
	public void PauseAndExitTextsTakeTheChosenLanguage(int lang, string eng, string esp, string question)
	{
		// Languages 0 and 3 show their pause text on the English text object and 2 and 4 on the
		// other, and the exit question is written in the chosen language.
		Round(1);
		PlayerPrefs.SetInt("_MyLang", lang);
		Pause_b pause = PauseScene();
		Host.Frame();
		Click(pause.gameObject);
		Assert.Equal(eng, Scene.TextOf(pause.TextPauseEng_S));
		Assert.Equal(esp, Scene.TextOf(pause.TextPauseEsp_S));
		Click(pause.gameObject);
		Host.Pointer = null;
		Host.Press(KeyCode.Escape);
		Host.Frame();
		// The dialog shown is the one on the same side as the pause text, and the other stays
		// hidden.
		GameObject shown = eng == "" ? pause.LangExitEsp : pause.LangExitEng;
		Assert.True(shown.activeSelf);
		Assert.Equal(question, Scene.TextOf(shown));
		Assert.False((eng == "" ? pause.LangExitEng : pause.LangExitEsp).activeSelf);
	}

	[Fact]
	public void EscapeOpensTheExitDialogWhoseNoResumesAndWhoseYesQuits()
	{
		Round(1);
		// A pending boss, to show that quitting clears it.
		PlayerPrefs.SetInt("_BossLevel", 9);
		Pause_b pause = PauseScene();
		Host.Frame();
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Host.Release(KeyCode.Escape);
		Assert.True(level.Pause && pause.Questionary.activeSelf);
		// While the dialog is open the pause button is disabled, along with its collider.
		Assert.False(pause.enabled || Col(pause.gameObject).enabled);
		Assert.Equal("", Scene.TextOf(pause.TextPauseEng));

		// No closes the dialog, unpauses, re-enables the pause button and plays the click, without
		// quitting.
		Click(GameObject.Find("No"));
		Assert.False(level.Pause || pause.Questionary.activeSelf);
		Assert.True(pause.enabled && Col(pause.gameObject).enabled);
		Assert.Equal(music.Click, Src(music.Pause_Audio).clip);
		Assert.False(Host.QuitCalled);

		Host.Pointer = null;
		// Escape pressed again reopens the dialog. Yes quits and clears _MyRound and _BossLevel.
		Host.Press(KeyCode.Escape);
		Scene.Frames(2);
		Click(GameObject.Find("Yes"));
		Assert.True(Host.QuitCalled);
		Assert.Equal(0, PlayerPrefs.GetInt("_MyRound"));
		Assert.Equal(0, PlayerPrefs.GetInt("_BossLevel"));
	}

	[Fact]
	public void TheExitButtonClearsTheRoundSilencesTheLevelAndLoadsTheMenu()
	{
		Round(1);
		PlayerPrefs.SetInt("_BossLevel", 9);
		Pause_b pause = PauseScene();
		Exit_b exit = pause._exit.GetComponent<Exit_b>();
		Host.Frame();
		level.GoLevelMusic();
		// The crowd and fire sound volumes set here, before the exit click.
		Src(exit.Crawds).volume = Src(exit.fire).volume = 0.7f;
		Click(pause.gameObject);
		// While paused the exit shows full alpha under the pointer and 0.35 away from it. After a
		// game over it stays at 1.
		Host.Pointer = exit.gameObject;
		Host.Frame();
		Assert.Equal(1f, exit.GetComponent<SpriteRenderer>().color.a);
		Host.Pointer = null;
		Host.Frame();
		Assert.Equal(0.35f, exit.GetComponent<SpriteRenderer>().color.a);

		// The exit click loads the menu (level 1), clears the round and boss, and removes Music's
		// clip. The click sound is panned to -0.8, and Music itself survives with StopMusic off.
		Click(exit.gameObject);
		Assert.Equal(1, Host.LoadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("_MyRound"));
		Assert.Equal(0, PlayerPrefs.GetInt("_BossLevel"));
		Assert.Null(music.GetComponent<AudioSource>().clip);
		Assert.Equal(music.Click, Src(music.Pause_Audio).clip);
		Assert.Equal(-0.8f, Src(music.Pause_Audio).panStereo);
		Assert.False(music.GetComponent<StopMusic>().enabled);
		Assert.True(music);
	}
	/// <summary>
	/// Adds an engine sound to the object that drives the landing's AirAudio, and returns it so the
	/// caller can disable it.
	/// </summary>
	static SoundAiroControll EngineSound(GameObject go, Plane_Landing landing)
	{
		SoundAiroControll sound = go.AddComponent<SoundAiroControll>();
		sound.AirSound = landing.AirAudio;
		return sound;
	}

	[Theory]
	[InlineData(2, true, 90f)]
	[InlineData(3, false, 85f)]
	[InlineData(4, true, 85f)]
	public void EachAreaLandsWithItsCameraChassisAndTimer(int pack, bool reverse, float endTime)
	{
		Plane_Landing landing = Landing(pack);
		EngineSound(air.gameObject, landing);
		// The ship's copy starts disabled.
		EngineSound(ship, landing).enabled = false;
		Stels stels = ship.AddComponent<Stels>();
		stels.enabled = false;
		stels._sprite = ship.GetComponent<SpriteRenderer>();
		// Off is preset, so Stels fades the ship out once it is enabled.
		stels.Off = true;
		level.BackGround = Obj("BackGround", typeof(Animator), typeof(StopAnimatorPause));
		level.MainHouses.AddComponent<Animator>();
		level.MainHouses.AddComponent<StopAnimatorPause>();
		// After one frame the landing is enabled, as Aircraft does once every house is down.
		Host.Frame();
		landing.enabled = true; // as Aircraft does once every house is down

		Scene.Frames(250);
		Assert.Equal(reverse, landing.Cam.GetComponent<TrackingCameraD>().enabled);
		Assert.Equal(!reverse, landing.Cam.GetComponent<TrackingCamera>().enabled);
		// Ship's Step parameter is 4 in packs 2 and 3, while in pack 4 Scene.Param returns null.
		// Pack 4 instead enables Stels, which fades the ship out and deactivates it, and keeps
		// MainHouses' StopAnimatorPause off.
		Assert.Equal(pack == 4 ? null : (object)4, Scene.Param(ship, "Step"));
		Assert.Equal(endTime, landing.GameTimerToTheEnd.GetComponent<GameTimerToTheEnd>().EndTime);
		Assert.Equal(pack == 4, stels.enabled);
		Assert.Equal(pack != 4, ship.activeSelf); // the stealth plane faded out
		Assert.Equal(pack != 4, level.MainHouses.GetComponent<StopAnimatorPause>().enabled);
	}

	// The stealth plane, shown again after its fade, fades out again at the same pace.
	[Fact]
	public void TheStealthPlaneShownAgainFadesOutAgainAtTheSamePace()
	{
		Round(4);
		level.BackGround = Obj("BackGround", typeof(Animator), typeof(StopAnimatorPause));
		level.MainHouses.AddComponent<Animator>();
		level.MainHouses.AddComponent<StopAnimatorPause>();
		GameObject plane = Obj("Stealth", typeof(SpriteRenderer), typeof(AudioSource), typeof(SoundAiroControll), typeof(Stels));
		plane.GetComponent<SoundAiroControll>().AirSound = plane;
		Stels stels = plane.GetComponent<Stels>();
		stels._sprite = plane.GetComponent<SpriteRenderer>();
		// The number of frames each fade takes before the plane goes inactive, capped at 200.
		int[] frames = new int[2];
		for (int fade = 0; fade < 2; fade++)
		{
			plane.SetActive(true);
			stels.See = 1; stels._sprite.color = new Color(1, 1, 1, 1); // shown again
			stels.Off = true;
			// Every frame is 0.1 seconds long, so the count measures the fade's pace.
			for (; plane.activeSelf && frames[fade] < 200; frames[fade]++) Host.Frame(0.1f);
		}

		// The first fade takes 35 to 45 frames, and the second, after resetting See and the alpha
		// to 1, takes exactly as many.
		Assert.InRange(frames[0], 35, 45);
		Assert.Equal(frames[0], frames[1]);
	}

	[Fact]
	public void InSpaceTheUfoTakesThePlanesPlaceAndFliesAway()
	{
		// Pack 5 at round 22.
		Plane_Landing landing = Landing(5, 22);
		EngineSound(air.gameObject, landing);
		GameObject gameLevel = Obj("GameLevel", typeof(Animator), typeof(StartLevel5));
		StartLevel5 takeoff = gameLevel.GetComponent<StartLevel5>();
		takeoff.enabled = false; // its take-off sequence is over
		takeoff.StartUfoChild = Obj("UfoChild");
		SoundAiroControll ufoSound = EngineSound(takeoff.StartUfoChild, landing);
		EndUFO ufo = Off(Obj("EndUFO", typeof(EndUFO))).GetComponent<EndUFO>();
		ufo.GameLevel = gameLevel;
		ufo.AirAudio = landing.AirAudio;
		// The UFO is switched off once its x passes -12.
		ufo.End = -12;
		landing.EndUFO = ufo.gameObject;
		Host.Frame();
		landing.enabled = true;

		Scene.Frames(3);
		Assert.False(ship.GetComponent<SpriteRenderer>().enabled);
		Assert.True(ufo.gameObject.activeSelf);
		// The UFO appears at the ship's position while the ship's sprite is hidden and both engine
		// sounds are off.
		Assert.Equal(ship.transform.position, ufo.transform.position);
		Assert.False(ufoSound.enabled || air.GetComponent<SoundAiroControll>().enabled);
		// At x -13, past End, the next frame hides the UFO, sets FlyAway on the level's animator,
		// re-enables the take-off sound and plays the landing clip.
		ufo.transform.position = new Vector3(-13, 0, 0); // as its clip flies it off
		Host.Frame();
		Assert.False(ufo.gameObject.activeSelf);
		Assert.Equal(true, Scene.Param(gameLevel, "FlyAway"));
		Assert.True(ufoSound.enabled);
		Assert.Equal(level.Landing, Src(landing.AirAudio).clip);
		// The loading screen follows 340 to 360 frames later.
		Scene.Frames(340);
		Assert.Equal(-1, Host.LoadedLevel);
		Scene.Frames(20);
		Assert.Equal(3, Host.LoadedLevel);
	}
}
