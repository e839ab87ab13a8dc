/*
 * Builds level scenes in code through the Scene and Host helpers and checks four things against
 * saved PlayerPrefs: how a level lays out its houses, weather and upgrades; how the pre-round
 * screen pauses and then starts the round; how each area's take-off script hands the plane to the
 * player; and how a level prefab is placed. The builders must run in this order: Kept, then Level,
 * then Ptc, then Starter. Level calls Kept when no "Music" object exists, Ptc links to the level's
 * plane, and Starter links to the magazine and the screen. Each test starts with Host.Reset, saves
 * prefs, builds the scene and advances frames with Host.Frame or Scene.Frames before asserting.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// J16 level build, J17 pre-round screen, J18 take-off (StartLevel..StartLevel5, CreateThisLevel,
// PrefThisLevel).
public class LevelStartTests
{
	/// <summary>
	/// Each object is named name plus its index and gets the same component types. For example,
	/// Many("Star", 3) gives Star0, Star1 and Star2.
	/// </summary>
	static GameObject[] Many(string name, int count, params Type[] components)
	{
		return Enumerable.Range(0, count).Select(i => Scene.Make(name + i, components)).ToArray();
	}

	/// <summary>
	/// Parenting puts the object in the parent's transform hierarchy, which is how each house's
	/// nine walls sit under it.
	/// </summary>
	static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		GameObject go = Scene.Make(name, components);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>The kept "Music" (with StopMusic off and the auto sounds) and "Prefabs" of the boot scene.</summary>
	internal static MusicGame Kept()
	{
		MusicGame music = Scene.Music();
		// StopMusic is added but turned off, so it starts inactive.
		music.gameObject.AddComponent<StopMusic>().enabled = false;
		// Each of the four kept audio objects gets a GetAutoSound component.
		foreach (GameObject s in new[] { music.Caseta_Audio, music.MainShip_Audio, music.Found_Audio, music.MegaBoom_Audio })
			s.AddComponent<GetAutoSound>();
		GamePrefabs prefabs = Scene.Prefabs();
		prefabs.Bomb = Host.Prefab("Bomb");
		// The Bomb prefab gets a sprite, a rigidbody, an animator and the Bomb script.
		foreach (Type t in new[] { typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(Animator), typeof(Bomb) }) prefabs.Bomb.AddComponent(t);
		return music;
	}

	/// <summary>A level scene: "Level" with twelve houses (NumberRange 0..11), the plane "Air" and what they find.</summary>
	internal static LevelCreate Level(int pack = 1)
	{
		// Tests that called Kept first, for example to set musicLevel, keep those objects;
		// otherwise they are created here.
		if (!GameObject.Find("Music")) Kept();
		// The MainCamera tag is what Unity's Camera.main looks up.
		Scene.Make("Main Camera", typeof(Camera)).tag = "MainCamera";
		Scene.Pops();
		Scene.Make("Stars", typeof(Stars)).GetComponent<Stars>().stars = Many("Star", 3);
		Scene.Make("Bomb_Magazine", typeof(Bomb_Magazine)).GetComponent<Bomb_Magazine>().Magazinne = Many("Bomb", 10);
		GameObject go = Scene.Make("Level", typeof(LevelCreate));
		LevelCreate level = go.GetComponent<LevelCreate>();
		level.MyPack = pack;
		level.MainHouses = Scene.Make("MainHouses");
		level.AudioEcho = Many("Echo", 4, typeof(AudioSource));
		// There are 25 sprites, roof0 to roof24. Block groups them by five into colour blocks 0 to
		// 4.
		level.HouseRoof = Enumerable.Range(0, 25).Select(i => new Sprite { name = "roof" + i }).ToArray();
		level.HouseWall = Enumerable.Range(0, 25).Select(i => new Sprite { name = "wall" + i }).ToArray();
		level.HouseEntrance = Enumerable.Range(0, 25).Select(i => new Sprite { name = "door" + i }).ToArray();
		level.NowRoofs = new GameObject[12];
		// NowFlame and TotalNumberRange get 11 slots, while Houses and NowRoofs get 12.
		level.NowFlame = new GameObject[11];
		level.TotalNumberRange = new GameObject[11];
		level.Houses = new GameObject[12];
		// House k gets NumberRange k, which the saved _MinHouse and _MaxHouse limits are checked
		// against. Each house has nine child walls.
		for (int k = 0; k < 12; k++)
		{
			GameObject h = Child(level.MainHouses, "House" + k, typeof(SpriteRenderer), typeof(HouseWall), typeof(House));
			House house = h.GetComponent<House>();
			house.NumberRange = k;
			house.ThisIsHouse = true;
			house.Houses = Enumerable.Range(0, 9).Select(i => Child(h, "Wall" + i, typeof(SpriteRenderer), typeof(HouseWall))).ToArray();
			level.Houses[k] = h;
		}
		GameObject air = Scene.Make("Air", typeof(Animator), typeof(BoxCollider2D), typeof(Aircraft), typeof(SoundAiroControll));
		// The flight sound script starts off so the take-off tests can see it turned on. Its
		// AirSound is the fourth echo, the engine source those tests read.
		air.GetComponent<SoundAiroControll>().enabled = false;
		air.GetComponent<SoundAiroControll>().AirSound = level.AudioEcho[3];
		air.GetComponent<Aircraft>().Level = go;
		air.GetComponent<Aircraft>().Ship = Scene.Make("Ship");
		level.MyAir = air;
		return level;
	}

	/// <summary>The pre-round screen "PTC" with its labels, upgrade icons, prompts and the Play button.</summary>
	internal static PTC_main Ptc(LevelCreate level)
	{
		GameObject go = Scene.Make("PTC", typeof(PTC_main));
		PTC_main ptc = go.GetComponent<PTC_main>();
		// Each public GameObject field whose name starts with "Text" gets a TextMesh child. Each
		// GameObject[] field whose name contains "Score" gets a pair of TextMesh objects, read in
		// tests as index 0 and 1.
		foreach (FieldInfo f in typeof(PTC_main).GetFields())
		{
			if (f.FieldType == typeof(GameObject) && f.Name.StartsWith("Text")) f.SetValue(ptc, Child(go, f.Name, typeof(TextMesh)));
			else if (f.FieldType == typeof(GameObject[]) && f.Name.Contains("Score")) f.SetValue(ptc, Many(f.Name, 2, typeof(TextMesh)));
		}
		ptc.PauseButton = Scene.Make("Pause_b", typeof(BoxCollider2D));
		ptc.Achievements = Many("Upgrade", 5);
		// The upgrade icons start hidden, so tests can see which ones the screen turns on.
		foreach (GameObject a in ptc.Achievements) a.SetActive(false);
		ptc.AchievementLight = Many("UpgradeLight", 5, typeof(SpriteRenderer), typeof(NameImprovements));
		ptc.Renders = Many("Render", 1, typeof(SpriteRenderer), typeof(BoxCollider2D));
		ptc.totalRenderer = 1;
		ptc.ForParticle = Many("Particle", 1, typeof(AudioSource));
		ptc.totalParticle = 1;
		ptc.AirCraft = level.MyAir;
		// The button's object is named "Play" because ClickPlay finds it by that name.
		GameObject play = Child(go, "Play", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Play_PTC));
		play.GetComponent<Play_PTC>().ptc_main = go;
		// Only PromptEng has EngText set. Tests expect the prompt of the unused language set to be
		// gone, so GameObject.Find returns null for it.
		Child(go, "PromptEng", typeof(TextMesh), typeof(TEXT_PTC)).GetComponent<TEXT_PTC>().EngText = true;
		Child(go, "PromptEsp", typeof(TextMesh), typeof(TEXT_PTC));
		return ptc;
	}

	/// <summary>A take-off script of the given kind on "Start" with its inspector objects; the plane
	/// is "Air", the magazine and the pre-round screen are the level's; the flag named pack is set; no boss.</summary>
	static Behaviour Starter(Type kind, LevelCreate level, PTC_main ptc, string pack)
	{
		// The Animator sits on "Start" itself; the take-off tests expect it to be disabled once
		// control is handed over.
		GameObject go = Scene.Make("Start", typeof(Animator));
		Behaviour starter = (Behaviour)go.AddComponent(kind);
		// Fields are filled by type first and then by name. Clips get a named clip, arrays get
		// three objects, and the flag named by pack becomes true. Other non-GameObject fields and
		// Boss or Gun objects are skipped and keep their defaults; the remaining GameObjects get
		// level links or new objects.
		foreach (FieldInfo f in kind.GetFields())
		{
			object value;
			if (f.FieldType == typeof(AudioClip)) value = Scene.Clip(f.Name);
			else if (f.FieldType == typeof(GameObject[])) value = Many(f.Name, 3);
			else if (f.Name == pack) value = true;
			else if (f.FieldType != typeof(GameObject) || f.Name.Contains("Boss") || f.Name.Contains("Gun")) continue;
			else if (f.Name == "MyShip") value = level.MyAir;
			else if (f.Name == "Magazin") value = GameObject.Find("Bomb_Magazine");
			else if (f.Name == "PTC_controller") value = ptc.gameObject;
			else if (f.Name == "Pilot") value = Scene.Make(f.Name, typeof(BoxCollider2D), typeof(Pilot));
			else if (f.Name == "ErrorLamp" || f.Name == "SpeedTrain")
			{
				// ErrorLamp and SpeedTrain point their TrainVolume and SoundAiroControll
				// references at the object itself, and both scripts start off.
				GameObject o = Scene.Make(f.Name, typeof(Animator), typeof(AudioSource), typeof(StopAnimatorPause), typeof(TrainVolume), typeof(SoundAiroControll));
				TrainVolume train = o.GetComponent<TrainVolume>();
				train.AudioTrain = train.Ship = train.MarkPosition = o.GetComponent<SoundAiroControll>().AirSound = o;
				train.enabled = o.GetComponent<SoundAiroControll>().enabled = false;
				value = o;
			}
			else value = Scene.Make(f.Name, typeof(Animator), typeof(BoxCollider2D), typeof(AudioSource));
			f.SetValue(starter, value);
		}
		return starter;
	}

	static GameObject Field(Behaviour starter, string name) { return (GameObject)starter.GetType().GetField(name).GetValue(starter); }

	/// <summary>Whether the player has the plane: its colliders, the pilot and the flight script on.</summary>
	static bool[] Control(Behaviour starter)
	{
		// There are five flags in a fixed order: pilot collider, Pilot script, plane's Aircraft,
		// plane's collider and ShipMain collider. Tests compare them with new bool[5], all false,
		// before hand-over and with all true after.
		GameObject pilot = Field(starter, "Pilot");
		return new[] { pilot.GetComponent<BoxCollider2D>().enabled, pilot.GetComponent<Pilot>().enabled,
			Field(starter, "MyShip").GetComponent<Aircraft>().enabled, Field(starter, "MyShip").GetComponent<BoxCollider2D>().enabled,
			Field(starter, "ShipMain").GetComponent<BoxCollider2D>().enabled };
	}

	/// <summary>The colour block (0..4) of an object's house sprite: sprites 5c..5c+4 are colour c.</summary>
	static int Block(GameObject o)
	{
		// Keeps the digits of the sprite name and divides by five. For example, "wall13" gives 13
		// / 5 = 2, and "roof4" gives 0.
		return int.Parse(new string(o.GetComponent<SpriteRenderer>().sprite.name.Where(char.IsDigit).ToArray())) / 5;
	}

	/// <summary>Clicks the pre-round screen's Play button.</summary>
	internal static void ClickPlay(PTC_main ptc)
	{
		// Points the host at "Play" and holds Mouse0 across one frame, so the button sees the
		// press during that frame, then releases it and clears the pointer.
		Host.Pointer = GameObject.Find("Play");
		Host.Press(KeyCode.Mouse0);
		Host.Frame();
		Host.Release(KeyCode.Mouse0);
		Host.Pointer = null;
	}

	[Fact]
	public void LevelBuildsTheHousesWithinTheSavedLimits()
	{
		Host.Reset();
		// With _MinHouse 2 and _MaxHouse 8, houses 2 to 8 are expected to be active, seven in all.
		PlayerPrefs.SetInt("_MyRound", 3);
		PlayerPrefs.SetInt("_MinHouse", 2);
		PlayerPrefs.SetInt("_MaxHouse", 8);
		PlayerPrefs.SetInt("_MaxWall", 6);
		LevelCreate level = Level();

		// This one frame runs the level's setup.
		Host.Frame();

		int walls = 0, good = 0, bad = 0;
		for (int k = 0; k < 12; k++)
		{
			House house = level.Houses[k].GetComponent<House>();
			// A house is active exactly when its NumberRange lies within the saved limits, both
			// ends included.
			Assert.Equal(k >= 2 && k <= 8, house.gameObject.activeSelf);
			if (!house.gameObject.activeSelf) continue;
			Assert.InRange(house.Total_floor, 1, 5);
			walls += house.Total_floor;
			for (int a = 0; a < 9; a++)
			{
				HouseWall wall = house.Houses[a].GetComponent<HouseWall>();
				// Walls 0 up to Total_floor are active, with the roof at Total_floor. For example,
				// with Total_floor 3, walls 0 to 2 are floors, wall 3 is the roof and walls 4 to 8
				// are hidden.
				Assert.Equal(a <= house.Total_floor, house.Houses[a].activeSelf);
				Assert.Equal(a == house.Total_floor, wall.Roof);
				if (a < house.Total_floor && wall.GoodBonus) good++;
				if (a < house.Total_floor && wall.BadBonus) bad++;
			}
			// NowRoofs is indexed by the house's NumberRange and holds that house's roof wall.
			Assert.Same(house.Houses[house.Total_floor], level.NowRoofs[k]);
			// The house and every active wall, roof included, must use sprites from the house's
			// MyColor block.
			Assert.All(house.Houses.Take(house.Total_floor + 1).Append(house.gameObject), o => Assert.Equal(house.MyColor, Block(o)));
		}
		Assert.Equal(walls, level.TotalWall);
		Assert.Equal(walls, level.Number_of_wall);
		// The good bonus index lies between 2 and walls - 1 and differs from the bad one. Exactly
		// one built floor carries each bonus.
		Assert.InRange(level.GoodBonus, 2, walls - 1);
		Assert.NotEqual(level.GoodBonus, level.BadBonus);
		Assert.Equal(1, good);
		Assert.Equal(1, bad);
		Assert.InRange(level.Weather, 0, 2);
		// A weather of 0 goes with no wind, and any other weather goes with some wind.
		Assert.Equal(level.Weather == 0, level.WindDirection == 0);
		Assert.Same(GameObject.Find("Music"), level.MusicObject);
	}

	[Fact]
	public void ARebuildRaisesTheRerolledFloorsAndAHouseOfNoFloorsIsItsRoof()
	{
		Host.Reset();
		// _MinHouse is left unset here; only the upper limits are saved.
		PlayerPrefs.SetInt("_MaxHouse", 6);
		PlayerPrefs.SetInt("_MaxWall", 6);
		LevelCreate level = Level();
		// "Lone" sits under MainHouses but is not in level.Houses. Its walls come from Many, so
		// they are root objects rather than its children, and its NumberRange keeps its default of
		// 0.
		GameObject lone = Child(level.MainHouses, "Lone", typeof(SpriteRenderer), typeof(HouseWall), typeof(House));
		House bare = lone.GetComponent<House>();
		bare.Houses = Many("LoneWall", 9, typeof(SpriteRenderer), typeof(HouseWall));
		Host.Frame();

		// The counters are zeroed so that the totals checked below come only from the rebuild.
		level.TotalWall = level.Number_of_wall = 0;
		level.ActivHouses(12); // as the replay bonus rebuilds the round
		int walls = 0;
		foreach (House house in level.Houses.Where(h => h.activeSelf).Select(h => h.GetComponent<House>()))
		{
			walls += house.Total_floor;
			for (int a = 0; a < 9; a++)
			{
				Assert.Equal(a <= house.Total_floor, house.Houses[a].activeSelf);
				// Among the active walls, only the one at Total_floor may be the roof.
				Assert.Equal(a == house.Total_floor, house.Houses[a].activeSelf && house.Houses[a].GetComponent<HouseWall>().Roof);
			}
		}
		Assert.Equal(walls, level.TotalWall);
		Assert.Equal(walls, level.Number_of_wall);

		// With no floors, wall 0 becomes the roof and its Next is the house. Since NumberRange is
		// 0, that roof lands in NowRoofs[0].
		bare.BuildFloors(0);
		Assert.True(bare.Houses[0].GetComponent<HouseWall>().Roof);
		Assert.Same(lone, bare.Houses[0].GetComponent<HouseWall>().Next);
		Assert.Same(bare.Houses[0], level.NowRoofs[0]);
		Assert.False(bare.Houses[1].activeSelf);
	}

	[Theory]
	[InlineData(1, 0.2, 0.47)]
	[InlineData(4, 0.7, 0.95)]
	public void HeavyRainIsLikelierOnAnAreasLastRoundsAndRainAlwaysBringsWind(int round, double min, double max)
	{
		Host.Reset();
		PlayerPrefs.SetInt("_MyRound", round);
		Level();
		// Each of the 300 copies rolls its own weather. The values are read right after
		// Instantiate, with no frame in between.
		GameObject prefab = Host.Prefab("Level");
		prefab.AddComponent<LevelCreate>();
		int heavy = 0;
		for (int i = 0; i < 300; i++)
		{
			LevelCreate level = ((GameObject)UnityEngine.Object.Instantiate(prefab)).GetComponent<LevelCreate>();
			if (level.Weather == 2) heavy++;
			// With clear weather the wind direction must be 0; otherwise it is 1 or 2.
			Assert.InRange(level.WindDirection, level.Weather == 0 ? 0 : 1, level.Weather == 0 ? 0 : 2);
		}
		// The expected share of heavy rain is 0.2 to 0.47 on round 1 and 0.7 to 0.95 on round 4.
		Assert.InRange(heavy / 300.0, min, max);
	}

	[Theory]
	[InlineData(1, -1f)]
	[InlineData(2, 1f)]
	public void ASavedWindDirectionIsTakenOnceAndHeavyRainDoublesItsForce(int direction, float force)
	{
		Host.Reset();
		// A saved direction of 1 is expected to give force -1, and 2 gives +1. Heavy rain doubles
		// the force.
		PlayerPrefs.SetInt("_windDirection", direction);
		LevelCreate level = Level();

		Host.Frame();

		Assert.Equal(direction, level.WindDirection);
		Assert.Equal(level.Weather == 2 ? 2 * force : force, level.WindForce);
		// Afterwards the pref reads 99, so the saved direction is used only once.
		Assert.Equal(99, PlayerPrefs.GetInt("_windDirection"));
	}

	[Theory]
	[InlineData(0, false, 5)]
	[InlineData(1, true, 10)]
	public void LevelReadsTheUpgradesAndHardModeTheLoadingScreenSaved(int hard, bool flaps, int step)
	{
		Host.Reset();
		// Flaps is saved only in the hard-mode row. Tank is saved as 2 and still reads false.
		// StepScoresStart is 5 normally and 10 in hard mode.
		PlayerPrefs.SetInt("Flaps", hard == 1 ? 1 : 0);
		PlayerPrefs.SetInt("Tank", 2);
		PlayerPrefs.SetInt("_Aerobatics", hard);
		LevelCreate level = Level();

		Host.Frame();

		Assert.Equal(flaps, level.Flaps);
		Assert.False(level.Tank);
		Assert.Equal(hard == 1, level.Aerobatics);
		Assert.Equal(step, level.StepScoresStart);
	}

	[Fact]
	public void PreRoundScreenPausesAndShowsTheRoundThenPlayStartsIt()
	{
		Host.Reset();
		PlayerPrefs.SetInt("_MyRound", 3);
		PlayerPrefs.SetInt("_MyLang", 1);
		PlayerPrefs.SetInt("_MyScore", 500);
		PlayerPrefs.SetInt("_ScoresLevel3", 321);
		// The boss key and Flaps are the first two upgrades, so icons 0 and 1 are expected to
		// show.
		PlayerPrefs.SetInt("The_key_to_the_boss", 1);
		PlayerPrefs.SetInt("Flaps", 1);
		PlayerPrefs.SetFloat("_MusicVolume", 0.5f);
		MusicGame music = Kept();
		music.musicLevel = Scene.Clip("levelpack1");
		GameObject.Find("Prefabs").GetComponent<GamePrefabs>().TempLevelText = new[] { "Hayfield", "Round 4" };
		LevelCreate level = Level();
		PTC_main ptc = Ptc(level);

		Host.Frame();

		// Before Play the level is paused, the plane is hidden, the music is silent and the pause
		// button is off.
		Assert.True(level.Pause);
		Assert.False(level.MyAir.activeSelf);
		Assert.Equal("Hayfield", Scene.TextOf(ptc.TextEngS));
		Assert.Equal("Round 4", Scene.TextOf(ptc.TextEngBody));
		// Language 1 uses the Eng fields, so TextEsp is left empty.
		Assert.Equal("", Scene.TextOf(ptc.TextEsp));
		Assert.Equal("Score:", Scene.TextOf(ptc.NameScoreEng[1]));
		Assert.Equal("500", Scene.TextOf(ptc.ScoreEng[0]));
		Assert.Equal(new[] { true, true, false, false, false }, ptc.Achievements.Select(a => a.activeSelf));
		Assert.True(ptc.AchievementLight[1].GetComponent<NameImprovements>().DontLight);
		Assert.False(ptc.Renders[0].GetComponent<SpriteRenderer>().enabled);
		Assert.False(ptc.PauseButton.GetComponent<BoxCollider2D>().enabled);
		Assert.Equal("Click to continue", Scene.TextOf(GameObject.Find("PromptEng")));
		Assert.Null(GameObject.Find("PromptEsp"));
		Assert.False(music.GetComponent<AudioSource>().isPlaying);

		ClickPlay(ptc);

		AudioSource source = music.GetComponent<AudioSource>();
		Assert.False(level.Pause);
		Assert.False(ptc.gameObject.activeSelf);
		Assert.True(level.MyAir.activeSelf);
		Assert.Same(music.musicLevel, source.clip);
		Assert.True(source.isPlaying);
		// The saved volume of 0.5 gives 0.3 (0.6 × 0.5), compared to four decimal places.
		Assert.Equal(0.3f, source.volume, 4);
		// After Play the record shows the saved _ScoresLevel3 value, and the round score starts at
		// 0.
		Assert.Equal("321", Scene.TextOf(ptc.RecordGameScoreEng[1]));
		Assert.Equal("0", Scene.TextOf(ptc.GameScoreEng[0]));
		Assert.Same(ptc.GameScoreEng[1], level.ScoresText[1]);
		Assert.True(ptc.Renders[0].GetComponent<SpriteRenderer>().enabled);
		Assert.True(ptc.PauseButton.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void TimedTakeOffWaitsForPlayThenHandsThePlaneOverAtItsEnd()
	{
		Host.Reset();
		// A saved _Landing of 0 makes the timed take-off run.
		PlayerPrefs.SetInt("_Landing", 0);
		LevelCreate level = Level();
		PTC_main ptc = Ptc(level);
		StartLevel start = (StartLevel)Starter(typeof(StartLevel), level, ptc, "Pack1");
		AudioSource engine = level.AudioEcho[3].GetComponent<AudioSource>();

		Scene.Frames(50);

		// Fifty frames pass before Play, yet the clock is still 100, so it only counts after Play.
		Assert.Equal(100f, start.MyTime);
		Assert.Equal(new bool[5], Control(start));
		ClickPlay(ptc);
		level.MyAir.transform.localPosition = new Vector3(5, 0, 0); // the take-off clip moves the plane
		// Play's own frame plus 70 frames of 0.1 s bring the clock to about 93. The take-off is
		// still running, with its flight clip looping on the engine source.
		Scene.Frames(70, 0.1f);

		Assert.Same(start.Letim, engine.clip);
		Assert.True(engine.loop && engine.isPlaying);
		Assert.True(start.Bird.activeSelf);
		Assert.Equal(new bool[5], Control(start));
		Assert.False(level.Takeoff);

		// After 165 frames (16.5 s, clock near 83.5) nothing has been handed over. Two more frames
		// pass the end.
		Scene.Frames(95, 0.1f);
		Assert.False(level.Takeoff);
		Scene.Frames(2, 0.1f);

		Assert.All(Control(start), Assert.True);
		Assert.True(level.Takeoff);
		Assert.False(level.FastStart);
		Assert.False(start.enabled);
		Assert.False(start.GetComponent<Animator>().enabled);
		Assert.True(level.MyAir.GetComponent<SoundAiroControll>().enabled);
	}

	[Theory]
	[InlineData(typeof(StartLevel), "Pack2", 88.1f)]
	[InlineData(typeof(StartLevel2), "Pack1", 84f)]
	[InlineData(typeof(StartLevel3), "Pack3", 90f)]
	[InlineData(typeof(StartLevel4), "Pack4", 81f)]
	[InlineData(typeof(StartLevel5), "Pack5", 94f)]
	public void EachAreasTakeOffHandsOverWhenItsClockPassesItsEnd(Type kind, string pack, float end)
	{
		Host.Reset();
		PlayerPrefs.SetInt("_Landing", 0);
		LevelCreate level = Level();
		PTC_main ptc = Ptc(level);
		Behaviour start = Starter(kind, level, ptc, pack);
		Host.Frame();
		ClickPlay(ptc);
		level.MyAir.transform.localPosition = new Vector3(5, 0, 0);

		// The clock counts down from 100 in 0.1 s frames, and this stops about 0.15 s short of the
		// end. For example, with end 84: (100 - 84 - 0.15) / 0.1 = 158.5, which becomes 158
		// frames. Three more frames then cross the end.
		Scene.Frames((int)((100 - end - 0.15f) / 0.1f), 0.1f);
		Assert.Equal(new bool[5], Control(start));
		Assert.False(level.Takeoff);
		Scene.Frames(3, 0.1f);

		Assert.All(Control(start), Assert.True);
		Assert.True(level.Takeoff);
		Assert.True(level.MyAir.activeSelf);
		Assert.False(start.enabled);
		// After hand-over the engine plays the level's Letim clip.
		Assert.Same(level.Letim, level.AudioEcho[3].GetComponent<AudioSource>().clip);
	}

	[Theory]
	[InlineData(typeof(StartLevel), -1, 1, true)]
	[InlineData(typeof(StartLevel), 1, 1, true)]
	[InlineData(typeof(StartLevel2), 1, 2, true)]
	[InlineData(typeof(StartLevel3), 1, 3, true)]
	[InlineData(typeof(StartLevel4), 1, 4, true)]
	[InlineData(typeof(StartLevel5), 1, 1, true)]
	[InlineData(typeof(StartLevel5), 1, 5, false)]
	public void OnlyASavedLandingOfZeroOrTheFifthAreaRunsTheTakeOffElseControlComesAtOnce(Type kind, int landing, int pack, bool fast)
	{
		Host.Reset();
		// A landing of -1 leaves _Landing unset, and that row expects the fast start, as a saved 1
		// does.
		if (landing >= 0) PlayerPrefs.SetInt("_Landing", landing);
		LevelCreate level = Level(pack);
		PTC_main ptc = Ptc(level);
		// The pack flag on the script is always Pack1 here; it is the level's MyPack that varies.
		// StartLevel5 runs the take-off on pack 5 but starts fast on pack 1.
		Behaviour start = Starter(kind, level, ptc, "Pack1");
		GameObject lastBomb = GameObject.Find("Bomb_Magazine").GetComponent<Bomb_Magazine>().Magazinne[9];
		// The last bomb is hidden so the test can check that a fast start brings it back.
		lastBomb.SetActive(false);

		Host.Frame();

		Assert.Equal(fast, level.FastStart);
		Assert.Equal(fast, level.Takeoff);
		Assert.All(Control(start), c => Assert.Equal(fast, c));
		Assert.Equal(!fast, start.enabled);
		Assert.Equal(fast, lastBomb.activeSelf);
		// The screen's FastStart is set on a fast start by every kind except StartLevel.
		Assert.Equal(fast && kind != typeof(StartLevel), ptc.FastStart);
		// In both cases the level stays paused until Play, and the plane keeps its rotation.
		Assert.True(level.Pause);
		Assert.Equal(Quaternion.identity, level.MyAir.transform.localRotation);
		if (!fast) return;
		ClickPlay(ptc);
		AudioSource engine = level.AudioEcho[3].GetComponent<AudioSource>();
		Assert.Same(level.Letim, engine.clip);
		Assert.True(engine.loop && engine.isPlaying);
		Assert.True(level.MyAir.GetComponent<SoundAiroControll>().enabled);
	}

	[Theory]
	[InlineData(0, "Eng", "Нажмите для продолжения")]
	[InlineData(2, "Esp", "Klicke um fortzufahren")]
	[InlineData(3, "Eng", "点击继续")]
	[InlineData(4, "Esp", "Haz click para continuar")]
	public void PreRoundScreenUsesTheLanguagesLabelsAndPrompt(int language, string set, string prompt)
	{
		Host.Reset();
		PlayerPrefs.SetInt("_MyLang", language);
		PlayerPrefs.SetInt("_MyScore", 40);
		PlayerPrefs.SetInt("_MyRound", 9);
		PlayerPrefs.SetInt("_ScoresLevel9", 90);
		Kept();
		GameObject.Find("Prefabs").GetComponent<GamePrefabs>().TempLevelText = new[] { "Title", "Body" };
		LevelCreate level = Level();
		PTC_main ptc = Ptc(level);
		string other = set == "Eng" ? "Esp" : "Eng";
		// These read public fields by a built name. For example, "Text" + "Esp" + "S" reads
		// TextEspS.
		Func<string, GameObject> field = name => (GameObject)typeof(PTC_main).GetField(name).GetValue(ptc);
		Func<string, GameObject[]> pair = name => (GameObject[])typeof(PTC_main).GetField(name).GetValue(ptc);

		Host.Frame();

		Assert.Equal("Title", Scene.TextOf(field("Text" + set + "S")));
		Assert.Equal("Body", Scene.TextOf(field("Text" + set + "Body")));
		// The other set's Text label must be empty.
		Assert.Equal("", Scene.TextOf(field("Text" + other)));
		Assert.Equal(ptc.langScore[language], Scene.TextOf(pair("NameScore" + set)[0]));
		Assert.Equal("40", Scene.TextOf(pair("Score" + set)[1]));
		Assert.Equal(prompt, Scene.TextOf(GameObject.Find("Prompt" + set)));
		Assert.Null(GameObject.Find("Prompt" + other));

		ClickPlay(ptc);

		Assert.Equal("90", Scene.TextOf(pair("RecordGameScore" + set)[0]));
		Assert.Equal("0", Scene.TextOf(pair("GameScore" + set)[1]));
		Assert.Equal(ptc.langScore[language], Scene.TextOf(pair("GameNameScore" + set)[1]));
		// After Play, the other set's round score label is emptied.
		Assert.Equal("", Scene.TextOf(pair("GameScore" + other)[1]));
		Assert.Same(pair("GameScore" + set)[0], level.ScoresText[0]);
		Assert.Same(pair("RecordGameScore" + set)[1], level.RecordScoresText[1]);
	}

	[Fact]
	public void TheLevelPrefabIsPlacedAtCreateThisLevelAndReleasesItsObjects()
	{
		Host.Reset();
		Kept();
		// The prefab lists only City in AllObject, and totalObj matches that count of one. "Kept
		// back" is a child that is not listed.
		GameObject prefab = Host.Prefab("MainScenLevel");
		prefab.AddComponent<PrefThisLevel>();
		GameObject city = Child(prefab, "City");
		city.transform.localPosition = new Vector3(1, 2, 0);
		Child(prefab, "Kept back");
		prefab.GetComponent<PrefThisLevel>().AllObject = new[] { city };
		prefab.GetComponent<PrefThisLevel>().totalObj = 1;
		GameObject.Find("Prefabs").GetComponent<GamePrefabs>().MainScenLevel = prefab;
		Scene.Make("CreateThisLevel", typeof(CreateThisLevel)).transform.position = new Vector3(10, 0, 0);

		Scene.Frames(2);

		GameObject released = GameObject.Find("City");
		Assert.NotSame(city, released);
		Assert.Null(released.transform.parent);
		// The placed copy sits at the CreateThisLevel position (10, 0, 0) plus City's local offset
		// (1, 2, 0), giving (11, 2, 0).
		Assert.Equal(new Vector3(11, 2, 0), released.transform.position);
		// Once City is released, neither the level clone nor its unlisted child remains.
		Assert.Null(GameObject.Find("MainScenLevel(Clone)"));
		Assert.Null(GameObject.Find("Kept back"));
	}
}
