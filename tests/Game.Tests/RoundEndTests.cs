using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// J24 crash and game over, J25 landing and score screen, J26 pause and exit dialog, J27 leaving
// for the menu, J29 win screen: a round's scene as its scripts find it, played with Host.
public class RoundEndTests
{
	static MusicGame music;
	static LevelCreate level;
	static Aircraft air;
	static GameObject ship; // Aircraft.Ship and BodyShip: the plane's body with Plane_Landing

	static GameObject Obj(string name, params Type[] parts) { return Scene.Make(name, parts); }

	static GameObject Off(GameObject go) { go.SetActive(false); return go; }

	static GameObject Prefab(string name, params Type[] parts)
	{
		GameObject p = Host.Prefab(name);
		foreach (Type t in parts) p.AddComponent(t);
		return p;
	}

	static GameObject[] Many(int count, string name, params Type[] parts)
	{
		return Enumerable.Range(0, count).Select(i => Obj(name + i, parts)).ToArray();
	}

	// The parameters that the scripts set on an Animator, as the stand-in keeps them.
	static object Param(GameObject go, string name)
	{
		var all = (System.Collections.Generic.Dictionary<string, object>)typeof(Animator)
			.GetField("parameters", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(go.GetComponent<Animator>());
		return all.ContainsKey(name) ? all[name] : null;
	}

	static Collider2D Col(GameObject go) { return go.GetComponent<Collider2D>(); }

	static AudioSource Src(GameObject go) { return go.GetComponent<AudioSource>(); }

	// What an animation event does: calls the script's method by name.
	static void Clip(MonoBehaviour m, string method)
	{
		m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(m, null);
	}

	// The kept Music and Prefabs, and a round of the given area with every object that the
	// level's Awake and Start find: Level, the pop-ups, stars, magazine and the plane.
	static void Round(int pack, int round = 3)
	{
		Host.Reset();
		PlayerPrefs.SetInt("_MyRound", round);
		PlayerPrefs.SetInt("_MyLang", 1);
		PlayerPrefs.SetFloat("_SoundVolume", 1f);
		PlayerPrefs.SetFloat("_MusicVolume", 0.8f);
		music = Scene.Music();
		music.gameObject.AddComponent<StopMusic>().enabled = false;
		music.parashut.length = 5f;
		music.musicGameOver.length = 60f;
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
		foreach (string name in new[] { "NameAchiv", "BodyAchiv", "Posts" }) Obj(name, typeof(Posts));
		Obj("Stars", typeof(Stars));
		Obj("Bomb_Magazine", typeof(Bomb_Magazine)).GetComponent<Bomb_Magazine>().Magazinne = Many(10, "Mag");
		air = Obj("Air", typeof(Aircraft), typeof(Animator), typeof(BoxCollider2D)).GetComponent<Aircraft>();
		air.Pack1 = pack == 1;
		air.Pack2 = pack == 2;
		air.transform.localScale = new Vector3(pack == 2 ? 1 : -1, 1, 1);
		ship = Obj("Ship", typeof(Plane_Landing), typeof(Animator), typeof(BoxCollider2D), typeof(SpriteRenderer));
		ship.GetComponent<Plane_Landing>().enabled = false;
		air.Level = level.gameObject;
		air.Ship = ship;
		air.BodyShip = ship;
		level.MyAir = air.gameObject;
	}
	// The game-over group of the round, hidden until StopMusic shows it.
	static GameOver GameOverScene()
	{
		GameOver over = Off(Obj("GameOver", typeof(GameOver))).GetComponent<GameOver>();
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
		over.Pilot.GetComponent<PeoplesTop>().enabled = false;
		over.General = Off(Obj("General", typeof(Animator)));
		over.Babka = Off(Obj("Babka", typeof(Animator)));
		over.Crowds = Off(Obj("Crowds", typeof(Crowd)));
		level.GameOver = over.gameObject;
		return over;
	}

	// The plane's body with Ship hits a wall: the root of a house, as the bottom floor is.
	static void Crash(bool bonus = false)
	{
		Ship body = ship.AddComponent<Ship>();
		body.MyShip = air.gameObject;
		body.BonusLevel = level.bonusLevel = bonus;
		level.BonusLevelBoomShip = Prefab("SeagullBoom");
		GameObject wall = Obj("Wall", typeof(BoxCollider2D), typeof(HouseWall));
		wall.tag = "Wall";
		wall.GetComponent<HouseWall>().root = true;
		Host.Frame();
		level.GoLevelMusic();
		Host.Touch(Col(ship), Col(wall));
		Host.Frame();
	}

	[Fact]
	public void CrashIntoAWallFadesTheMusicPlaysTheParachuteAndStagesTheGameOver()
	{
		Round(1);
		GameOver over = GameOverScene();
		Crash();
		AudioSource tune = music.GetComponent<AudioSource>();

		Assert.True(level.TheEnd);
		Assert.False(air.gameObject.activeSelf);
		Assert.NotNull(GameObject.Find("BoomShip(Clone)"));
		Scene.Frames(105);
		Assert.Equal(music.parashut, Src(GameObject.Find("One shot audio")).clip);
		Assert.InRange(tune.volume, 0f, 0.25f);
		Assert.False(over.gameObject.activeSelf);
		Scene.Frames(200);
		Assert.True(over.gameObject.activeSelf);
		Assert.Equal(music.musicGameOver, tune.clip);
		Assert.True(tune.isPlaying);
		Assert.Equal(0.4f, tune.volume, 3);
		Host.Frame();
		Assert.True(over.Exit.activeSelf);
		Assert.Equal(over.Exit.GetComponent<Exit_b>().S_exit, over.Exit.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(new Vector3(-6.47f, 0, -10), over.Camera.transform.position);
		Assert.False(over.GameLevel.activeSelf);
		Assert.True(over.Paratrooper.activeSelf);
		Assert.Equal(-1, Host.LoadedLevel);
	}
	[Fact]
	public void CrashInTheBonusRoundLoadsTheMenuInsteadOfTheGameOver()
	{
		Round(5, 0);
		GameOver over = GameOverScene();
		Crash(true);

		Assert.NotNull(GameObject.Find("SeagullBoom(Clone)"));
		Scene.Frames(110);
		Assert.Equal(1, Host.LoadedLevel);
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
		pilot.speed = 5; pilot.speedPosY = 1; pilot.MaxY = 1;
		UdarBabki granny = over.Babka.AddComponent<UdarBabki>();
		over.Babka.AddComponent<AudioSource>();
		granny.Udar1 = Scene.Clip("udar1"); granny.Udar2 = Scene.Clip("udar2");
		granny.Udar1.length = granny.Udar2.length = 0.1f;
		Crowd crowd = over.Crowds.GetComponent<Crowd>();
		crowd.Peoples = Many(2, "Man", typeof(Animator));
		crowd.Peoples[1].transform.parent = crowd.transform;
		crowd.Peoples[1].transform.localPosition = new Vector3(1, -1, 0);
		crowd.totalPeoples = 2; crowd.Steps = new GameObject[100];
		crowd.speed = 2; crowd.speedPosX = 1; crowd.speedPosY = 1; crowd.maxY = 0.5f;
		Host.Frame();
		over.gameObject.SetActive(true); // as StopMusic shows it
		Scene.Frames(5);
		Assert.True(over.Paratrooper.activeSelf);
		Assert.False(over.Pilot.activeSelf);

		over.Paratrooper.transform.position = new Vector3(2, -0.23f, 0); // the parachute clip lands
		Host.Frame();
		Assert.False(over.Paratrooper.activeSelf);
		Assert.True(over.Paratrooper1.activeSelf);
		Assert.True(over.Pilot.activeSelf);
		Scene.Frames(10);
		Assert.Equal(8, Param(over.Pilot, "Chenge"));
		Assert.Equal(over.Paratrooper2, over.Paratrooper1.GetComponent<SpriteRenderer>().sprite);
		Assert.True(over.Pilot.transform.position.y > 0);
		Assert.False(over.General.activeSelf);
		Scene.Frames(50);
		Assert.False(over.Pilot.activeSelf); // walked off the top
		Assert.Equal(7, Param(over.General, "Chenge"));
		Assert.False(over.Babka.activeSelf);
		Scene.Frames(50);
		Assert.Equal(3, Param(over.Babka, "Chenge"));
		granny.Go = true; // as the granny's clip sets it
		string heard = "";
		for (int i = 0; i < 20; i++) { Host.Frame(); if (!heard.EndsWith(Src(over.Babka).clip.name)) heard += Src(over.Babka).clip.name; }
		Assert.Equal("udar1udar2udar1", heard);
		Assert.False(over.Crowds.activeSelf);
		Scene.Frames(71);
		Assert.True(over.Crowds.activeSelf);
		Assert.False(over.enabled);
		Host.Frame();
		Assert.InRange((int)Param(crowd.Peoples[1], "Chenge"), 1, 6);
		Clip(crowd, "FootStep");
		Clip(crowd, "FootStep");
		Assert.Equal(new[] { "FootL(Clone)", "FootL(Clone)", "FootR(Clone)", "FootR(Clone)" }, crowd.Steps.Take(4).Select(f => f.name));
		Assert.Equal(crowd.Peoples[1].transform.position, crowd.Steps[3].transform.position);
		Scene.Frames(12);
		Assert.True(crowd.transform.position.x < 0 && crowd.transform.position.y > 0.4f);
		Host.Frame();
		Assert.Equal(0, Param(crowd.Peoples[0], "Chenge"));
		Host.Frame();
		Assert.InRange((int)Param(crowd.Peoples[0], "Chenge"), 1, 6);
		Host.Frame();
		Assert.Equal(crowd.StartPosition, crowd.transform.position);
	}
}
