/*
 * Tests that drive a level's scenery components frame by frame through the host. Each test resets
 * the host, builds the scene objects it needs with the Scene helpers and the builders below, and
 * sets by hand the fields that the inspector or an animation clip would set. It then advances
 * frames and checks positions, active flags, sprites, audio sources and the Animator parameters
 * last written. The level is built first so that its one frame runs before any scenery object
 * exists, and its weather and wind are fixed before the objects made afterwards see their first
 * frame. Several tests set Pause and expect every moving part to hold still until it is cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// J30: the scenery of a level: weather, clouds, rain drops, birds, people and cars, the train, and
// the cycles of submarine, whale, seagulls, crane and space battle, and the orbiting camera.
public class SceneryTests
{
	// "Level" after its Awake (it finds these objects); Weather and WindDirection stand for its
	// random roll. Its Start and Update build the round (J16): disabled here, only its state is read.
	static LevelCreate Level(int weather, int wind)
	{
		// Bare named objects with no components. They are made before the level so they already
		// exist when its Awake runs on the next frame.
		foreach (string name in new[] { "NameAchiv", "BodyAchiv", "Posts", "Stars", "Bomb_Magazine" }) new GameObject(name);
		Scene.Prefabs();
		LevelCreate level = Scene.Make("Level", typeof(LevelCreate)).GetComponent<LevelCreate>();
		level.enabled = false;
		Host.Frame();
		// These are set after the frame, so any value the Awake rolled is replaced before a
		// scenery object runs.
		level.Weather = weather;
		level.WindDirection = wind;
		return level;
	}

	/// <summary>
	/// The other components are added first and T last, on the same object. The cast holds because
	/// AddComponent is given typeof(T).
	/// </summary>
	static T Make<T>(string name, params Type[] others) where T : Component
	{
		return (T)Scene.Make(name, others).AddComponent(typeof(T));
	}

	/// <summary>
	/// Objects start inactive, so any activeSelf seen true after a frame was switched on by the
	/// code under test.
	/// </summary>
	static GameObject Hidden(string name, params Type[] components)
	{
		GameObject go = Scene.Make(name, components);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Sprites are named by prefix and index, for example Sprites("cloud", 3) gives cloud0, cloud1
	/// and cloud2. Assertions use the prefix to tell which set a renderer's sprite came from.
	/// </summary>
	static Sprite[] Sprites(string name, int count)
	{
		return Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();
	}

	static AudioSource Source(string name) { return Scene.Make(name, typeof(AudioSource)).GetComponent<AudioSource>(); }

	static Cloud Clouds(int count)
	{
		Cloud group = Make<Cloud>("Clouds");
		// The z of 0.1 is expected back unchanged after a wrap in CloudsWrapOnlyPastTheirBounds.
		group.transform.position = new Vector3(0, 3, 0.1f);
		group.speed = 1;
		group.speedPos = 1; // the prefab's drift, kept by a wind the code does not set
		group.TotalClouds = count;
		group.clouds = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			group.clouds[i] = Scene.Make("Cloud" + i, typeof(SpriteRenderer));
			group.clouds[i].transform.parent = group.transform;
		}
		// There are ten plain and five thunder sprites, so a test can tell which weather picked
		// the look.
		group.spriteClouds = Sprites("cloud", 10);
		group.spriteThunderClouds = Sprites("thunder", 5);
		return group;
	}

	static Windvane Vane()
	{
		// Every child switch of the vane starts hidden. After the first frame, its active flags
		// show exactly what the weather and wind turned on.
		Windvane vane = Make<Windvane>("Windvane", typeof(Animator));
		vane.RainL = Hidden("RainL", typeof(ParticleSystem));
		vane.RainR = Hidden("RainR", typeof(ParticleSystem));
		vane.Lightning = Hidden("Lightning");
		vane.Drops = Hidden("Drops");
		vane.Inei = Hidden("Inei");
		vane.RelaxSpaceSet = Hidden("RelaxSpaceSet");
		vane.StarBatle = Hidden("StarBatle");
		return vane;
	}

	static RunPeople Walker(string name, bool car)
	{
		// The walker starts at x 0, heading right (speedPos 1), between edges at -2 and 2.
		RunPeople r = Make<RunPeople>(name);
		r.PeopleOrCar = car;
		r.Chenges = true;
		r.Left = -2; r.Right = 2;
		r.speed = 5; r.speedPos = 1;
		return r;
	}

	[Fact]
	public void HeavyRainFromTheRightBringsRainStormFrostAndThunderCloudsAndGroundsTheBirds()
	{
		Host.Reset();
		// Weather 2 with wind 2 is the storm case: rain from the right, a mirrored vane and
		// thunder clouds. Plain birds and the flock are hidden, but the comet stays.
		LevelCreate level = Level(2, 2);
		level.MainHouses = Scene.Make("MainHouses", typeof(Animator), typeof(StopAnimatorPause));
		level.BackGround = Scene.Make("BackGround", typeof(Animator), typeof(StopAnimatorPause));
		Windvane vane = Vane();
		Inei frost = vane.Inei.AddComponent<Inei>();
		frost._sprite = vane.Inei.AddComponent<SpriteRenderer>();
		// The frost starts fully transparent. Its fade is checked below: partway after six frames,
		// frozen while paused, then full.
		frost._sprite.color = new Color(1, 1, 1, 0);
		frost.See = 0;
		frost.Step = 1;
		frost.Next = Hidden("Icicles");
		Cloud clouds = Clouds(2);
		Bird bird = Make<Bird>("Bird");
		Bird comet = Make<Bird>("Comet");
		comet.Comet = true;
		RunPeople flock = Walker("Birdflock", false);
		flock.Birdflock = true;

		Host.Frame();

		ParticleSystem rain = vane.RainR.GetComponent<ParticleSystem>();
		Assert.True(vane.RainR.activeSelf && rain.isPlaying);
		// The right-hand rain is expected to be playing and already advanced to 10 seconds on the
		// first frame.
		Assert.Equal(10f, rain.time);
		Assert.False(vane.RainL.activeSelf);
		Assert.True(vane.Lightning.activeSelf && vane.Drops.activeSelf && vane.Inei.activeSelf);
		Assert.Equal(-1f, vane.transform.localScale.x);
		Assert.All(clouds.clouds, c => Assert.StartsWith("thunder", c.GetComponent<SpriteRenderer>().sprite.name));
		Assert.False(bird.gameObject.activeSelf || flock.gameObject.activeSelf);
		Assert.True(comet.gameObject.activeSelf);

		frost.On = true; // as the frost's clip does
		// Six frames at the default 0.02 s are 0.12 s. The test only bounds the alpha between 0.1
		// and 0.9 rather than fixing it.
		Scene.Frames(6);
		float alpha = frost._sprite.color.a;
		Assert.InRange(alpha, 0.1f, 0.9f);
		// While paused, the alpha must not change over ten frames. The houses' StopAnimatorPause
		// must also be switched on.
		level.Pause = true;
		Scene.Frames(10);
		Assert.Equal(alpha, frost._sprite.color.a);
		Assert.True(level.MainHouses.GetComponent<StopAnimatorPause>().enabled);
		level.Pause = false;
		// Forty more frames must bring the alpha to exactly 1. At that point the frost turns
		// itself off and shows the icicles, and both StopAnimatorPause components are off again.
		Scene.Frames(40);
		Assert.Equal(1f, frost._sprite.color.a);
		Assert.False(frost.On);
		Assert.True(frost.Next.activeSelf);
		Assert.False(level.MainHouses.GetComponent<StopAnimatorPause>().enabled);
		Assert.False(level.BackGround.GetComponent<StopAnimatorPause>().enabled);
	}

	[Fact]
	public void CloudsDropsBirdsAndCarsMoveUntilPausedAndCarsFleeOnceTheLevelIsWon()
	{
		Host.Reset();
		// Weather 1 with wind 1 is a plain day with the wind to the left.
		LevelCreate level = Level(1, 1);
		Cloud clouds = Clouds(1);
		GameObject drops = Scene.Make("Drops");
		Drop drop = Make<Drop>("Drop", typeof(SpriteRenderer));
		drop.transform.parent = drops.transform;
		drop.sDrops = Sprites("drop", 2);
		drop.totalDrops = 2;
		drop.speed = 2;
		Bird bird = Make<Bird>("Bird");
		bird.speed = 5; bird.speedPos = 1; bird.LastPoint = 1;
		bird.StartPoint = new Vector3(-5, 2, 0);
		RunPeople car = Walker("Car", true);
		car.RightEscape = true;

		// Twenty-five frames at 0.02 s are half a second. That is enough for the clouds to drift
		// left, the bird to turn back from its last point and the car to turn at its right edge.
		Scene.Frames(25);
		Assert.True(clouds.transform.position.x < -0.4f); // the wind blows to the left
		Assert.InRange(bird.transform.position.x, -5f, -3f); // back from its last point
		Assert.Equal(-1f, car.transform.localScale.x); // turned at Right
		Assert.True(car.speedPos < 0);
		Assert.StartsWith("drop", drop._sprite.sprite.name);

		level.Pause = true;
		Transform[] moving = { clouds.transform, drop.transform, bird.transform, car.transform };
		// Positions are captured just before the pause, and all four must be identical after ten
		// paused frames.
		Vector3[] before = moving.Select(t => t.position).ToArray();
		Scene.Frames(10);
		Assert.Equal(before, moving.Select(t => t.position).ToArray());
		level.Pause = false;

		float faintest = 1;
		bool respawned = false;
		// The loop watches the drop one frame at a time. A rise of more than half a unit in local
		// y marks a respawn. Before that, the faintest alpha seen tracks the fade. The loop is
		// capped at 300 frames so a drop that never respawns fails the assertion instead of
		// hanging.
		for (int i = 0; i < 300 && !respawned; i++)
		{
			float y = drop.transform.localPosition.y;
			Host.Frame();
			respawned = drop.transform.localPosition.y > y + 0.5f;
			if (!respawned) faintest = Math.Min(faintest, drop._sprite.color.a);
		}
		Assert.True(respawned);
		Assert.True(faintest < 0.2f);
		// After the respawn, the drop must be fully opaque, visible again and back near local y
		// -1.
		Assert.Equal(1f, drop._sprite.color.a);
		Assert.True(drop._sprite.enabled);
		Assert.InRange(drop.transform.localPosition.y, -1.1f, -1f);

		// Winning the level turns a car with RightEscape right at speed 4. Ten frames later it has
		// left the scene inactive.
		level.StarAllLevel = true;
		Host.Frame();
		Assert.Equal(4f, car.speedPos);
		Assert.Equal(1f, car.transform.localScale.x);
		Scene.Frames(10);
		Assert.False(car.gameObject.activeSelf);
	}

	[Fact]
	public void ADropInARaisedGroupStartsFadingOneUnitBelowItsOwnStart()
	{
		Host.Reset();
		Level(1, 1);
		GameObject drops = Scene.Make("Drops");
		// The parent group is raised to y 5 while the drop sits at local 0. A fade that began at a
		// fixed world height would not land in the checked local range.
		drops.transform.position = new Vector3(0, 5, 0);
		Drop drop = Make<Drop>("Drop", typeof(SpriteRenderer));
		drop.transform.parent = drops.transform;
		drop.transform.localPosition = new Vector3(0, 0, 0);
		drop.sDrops = Sprites("drop", 1);
		drop.totalDrops = 1;
		drop.speed = 2;

		// The loop stops as soon as Vanish turns on. Sixty frames is the limit.
		for (int i = 0; i < 60 && !drop.Vanish; i++) Host.Frame();

		Assert.True(drop.Vanish);
		// Vanish is expected to begin between local y -1.2 and -1, about one unit below the drop's
		// start.
		Assert.InRange(drop.transform.localPosition.y, -1.2f, -1f);
	}

	[Fact]
	public void SubmarineWhaleAndFountainRunTheirCyclesAndResetForTheirNextRun()
	{
		Host.Reset();
		Submarine sub = Make<Submarine>("Submarine", typeof(SpriteRenderer));
		SpriteRenderer subLook = sub.GetComponent<SpriteRenderer>();
		sub.SubSprite = Sprites("sub", 4);
		subLook.sprite = sub.SubSprite[0];
		// The submarine moves left (speedPos -1), and the whale below moves right.
		sub.Go = true; sub.speed = 5; sub.speedPos = -1; sub.EndPos = -1;
		sub.Audio = Source("SubAudio").gameObject;
		sub.Sonar = Scene.Clip("Sonar");
		Whale whale = Make<Whale>("Whale", typeof(SpriteRenderer), typeof(Animator));
		whale.WhaleSprites = Sprites("whale", 2);
		whale.Go = true; whale.speed = 5; whale.speedPos = 1; whale.EndPos = 1;
		whale.AudioGame = Source("WhaleAudio").gameObject;
		whale.WhaleSound = Scene.Clip("Whale");
		Fountain fountain = Make<Fountain>("Fountain", typeof(Animator));
		whale.Fountain = fountain.gameObject;
		fountain.Whale = whale.gameObject;

		List<Sprite> shown = new List<Sprite> { subLook.sprite };
		// Each call advances n frames of 0.1 s. It records the submarine's sprite only when it
		// differs from the last one recorded, so `shown` holds the sequence of changes, not one
		// entry per frame.
		Action<int> play = n =>
		{
			for (int i = 0; i < n; i++)
			{
				Host.Frame(0.1f);
				if (subLook.sprite != shown[shown.Count - 1]) shown.Add(subLook.sprite);
			}
		};
		play(1);
		AudioSource sonar = sub.Audio.GetComponent<AudioSource>(), song = whale.AudioGame.GetComponent<AudioSource>();
		Assert.True(sonar.isPlaying && sonar.clip == sub.Sonar);
		// On the first frame, the sonar is expected panned to 0.8 and the whale's song to -0.8.
		Assert.Equal(0.8f, sonar.panStereo);
		Assert.True(song.isPlaying && song.clip == whale.WhaleSound);
		Assert.Equal(-0.8f, song.panStereo);

		play(3);
		// After four frames (0.4 s), the whale's Animator "Go" parameter has been set true.
		Assert.Equal(true, Scene.Param(whale.gameObject, "Go")); // risen
		whale.Font = true; // as the whale's clip does
		play(1);
		Assert.False(whale.GetComponent<Animator>().enabled);
		Assert.Equal(true, Scene.Param(fountain.gameObject, "Fountain"));
		fountain.EndFountain = true; // as the fountain's clip does
		// Once the fountain ends, the whale is expected fully reset for its next run. It is
		// inactive with Go true, its Animator back on, y near 0, its first sprite shown and its
		// song clip cleared.
		play(8);
		Assert.Equal(false, Scene.Param(fountain.gameObject, "Fountain"));
		Assert.False(whale.gameObject.activeSelf);
		Assert.True(whale.Go && whale.GetComponent<Animator>().enabled);
		Assert.Equal(0f, whale.transform.localPosition.y, 0.6f);
		Assert.Same(whale.WhaleSprites[0], whale.GetComponent<SpriteRenderer>().sprite);
		Assert.Null(song.clip);

		// This brings the total to 83 frames, or 8.3 s. Over that time the submarine must show
		// sprites 0, 1, 2, 1, 2, 1, 2, 1, 3 and end on 0, then reset near x 0 with its sonar clip
		// cleared.
		play(70);
		int[] order = { 0, 1, 2, 1, 2, 1, 2, 1, 3, 0 };
		Assert.Equal(order.Select(i => sub.SubSprite[i]), shown);
		Assert.False(sub.gameObject.activeSelf);
		Assert.True(sub.Go);
		Assert.Equal(0f, sub.transform.position.x, 0.6f); // back at its start
		Assert.Null(sonar.clip);
	}

	[Fact]
	public void SeagullCraneAndSpaceBattleRunTheirCycles()
	{
		Host.Reset();
		// The galaxy is made right after the reset, so its rotation can be compared with the
		// host's Time.time at the end.
		GameObject galaxy = Scene.Make("Galaxy", typeof(Galaxy_Rotation_01));
		LevelCreate level = Level(1, 1);
		FinalSumonSeagul summoner = Make<FinalSumonSeagul>("Summoner");
		summoner.transform.position = new Vector3(0, 1, 0);
		Seagull gull = Make<Seagull>("Seagull");
		gull.gameObject.SetActive(false);
		summoner.Seagull = gull.gameObject;
		gull.transform.position = new Vector3(-5, 2, 0);
		gull.EndPos = 5; gull.speed = 5; gull.speedPos = 1; gull.MinX = -10; gull.L = 20;
		gull.AudioGame = Source("GullAudio").gameObject;
		gull.Scream = Scene.Clip("Scream");
		CryCrane crane = Make<CryCrane>("Crane");
		crane.CryPoint = 3;
		crane.BirdSound = Scene.Clip("Cry");
		AudioSource cry = Source("CryBird");
		cry.enabled = false;
		crane.CryBird = cry.gameObject;
		Windvane vane = Vane();
		StarBatle battle = vane.StarBatle.AddComponent<StarBatle>();
		// Sprites, Ship and its disabled renderer give the battle what it needs to show a ship.
		// MyT is later expected to finish between 99 and 100.
		battle.MinT = 98; battle.MinT2 = 96;
		battle.ShipSprite = Sprites("ship", 2);
		battle.totalSprites = 2;
		battle.Ship = Scene.Make("Ship", typeof(SpriteRenderer), typeof(Animator));
		battle.Ship.GetComponent<SpriteRenderer>().enabled = false;

		Scene.Frames(2, 0.1f);
		// Two frames with the summoner high leave the seagull inactive and the crane's cry source
		// disabled.
		Assert.False(gull.gameObject.activeSelf || cry.enabled);
		// Lowering the summoner and raising it back is the move that should bring out the seagull.
		summoner.transform.position = new Vector3(0, -1, 0); // as its clip carries it down
		Scene.Frames(2, 0.1f);
		summoner.transform.position = new Vector3(0, 1, 0);
		gull.scream = true; // as the seagull's clip does
		Host.Frame(0.1f);
		AudioSource scream = gull.AudioGame.GetComponent<AudioSource>();
		Assert.True(scream.isPlaying && scream.clip == gull.Scream);
		Assert.InRange(scream.panStereo, -0.5f, -0.35f); // a quarter from the left edge
		// Twenty more frames (2 s) must end the gull's flight. It ends inactive and back at its
		// start position (-5, 2, 0).
		Scene.Frames(20, 0.1f);
		Assert.False(gull.gameObject.activeSelf);
		Assert.Equal(new Vector3(-5, 2, 0), gull.transform.position);

		// An x of 3.2 is just past the crane's CryPoint of 3, which should enable and start the
		// cry.
		crane.transform.position = new Vector3(3.2f, 0, 0); // as its clip flies it by
		Host.Frame(0.1f);
		Assert.True(cry.enabled && cry.isPlaying && cry.clip == crane.BirdSound);

		Assert.True(vane.StarBatle.activeSelf);
		SpriteRenderer ship = battle.Ship.GetComponent<SpriteRenderer>();
		Assert.True(ship.enabled);
		Assert.Contains(ship.sprite, battle.ShipSprite);
		Assert.Equal(true, Scene.Param(battle.Ship, "Go"));
		// Pausing must freeze the battle's MyT over twenty frames. Unpausing must let the ship
		// finish, hiding it and setting "Go" false.
		level.Pause = true;
		float paused = battle.MyT;
		Scene.Frames(20, 0.1f);
		Assert.Equal(paused, battle.MyT);
		level.Pause = false;
		Scene.Frames(20, 0.1f);
		Assert.False(ship.enabled);
		Assert.Equal(false, Scene.Param(battle.Ship, "Go"));
		Assert.InRange(battle.MyT, 99f, 100f);

		// The galaxy's angle follows elapsed time: -10 degrees per second about y.
		Assert.True(galaxy.transform.rotation == Quaternion.Euler(0, -10 * Time.time, 0));
	}

	[Fact]
	public void ResetCameraPutsTheOrbitingCameraBackAtItsStartPoseAndItOrbitsOnFromThere()
	{
		Host.Reset();
		CameraMovement view = Make<CameraMovement>("Camera");
		view.transform.position = new Vector3(10, 0, 0);
		view.pivot = Scene.Make("Pivot").transform;
		// With speed 30, four frames are expected to give 120 degrees, which is 30 per frame.
		view.speed = 30;
		Vector3 start = view.transform.position;

		Scene.Frames(3);
		// Clicking any label other than "Reset Camera" must leave the orbit running.
		Host.Click("Quit"); // another label: the orbit goes on
		Host.Frame();
		// Distances are compared to three decimal places, so float drift in the orbit is
		// tolerated.
		Assert.Equal(0f, Vector3.Distance(view.transform.position, Quaternion.Euler(0, 120, 0) * start), 3);
		Assert.True(view.transform.rotation == Quaternion.Euler(0, 120, 0));

		Host.Click("Reset Camera");
		Host.Frame();
		Assert.Equal(start, view.transform.position);
		Assert.True(view.transform.rotation == Quaternion.identity);
		Host.Frame();
		// The first frame after a reset orbits 30 degrees from the start pose again.
		Assert.Equal(0f, Vector3.Distance(view.transform.position, Quaternion.Euler(0, 30, 0) * start), 3);
		Assert.True(view.transform.rotation == Quaternion.Euler(0, 30, 0));
	}

	/// <summary>
	/// Weather 0 shows only the relax set and leaves the vane's "On" at false. Weather 1 shows the
	/// star battle and sets "On" true. Weather 2 never sets "On" and raises the storm on the side
	/// the wind names. Wind 2 mirrors the vane.
	/// </summary>
	[Theory]
	[InlineData(0, 0, false, false, false, 1f, true, false, false)]
	[InlineData(1, 1, false, false, false, 1f, false, true, true)]
	[InlineData(1, 2, false, false, false, -1f, false, true, true)]
	[InlineData(2, 1, true, false, true, 1f, false, false, null)]
	[InlineData(2, 2, false, true, true, -1f, false, false, null)]
	public void WindvaneSetsTheSkyByWeatherAndWindSide(int weather, int wind, bool rainLeft, bool rainRight,
		bool storm, float scale, bool relax, bool battle, bool? vaneOn)
	{
		Host.Reset();
		Level(weather, wind);
		Windvane vane = Vane();

		Host.Frame();

		Assert.Equal(rainLeft, vane.RainL.activeSelf);
		Assert.Equal(rainRight, vane.RainR.activeSelf);
		Assert.Equal(storm, vane.Lightning.activeSelf);
		Assert.Equal(storm, vane.Drops.activeSelf);
		Assert.Equal(storm, vane.Inei.activeSelf);
		Assert.Equal(scale, vane.transform.localScale.x);
		Assert.Equal(relax, vane.RelaxSpaceSet.activeSelf);
		Assert.Equal(battle, vane.StarBatle.activeSelf);
		Assert.Equal(vaneOn, Scene.Param(vane.gameObject, "On"));
	}

	[Theory]
	[InlineData(1, false, -1)]
	[InlineData(1, true, 1)]
	[InlineData(2, false, 1)]
	[InlineData(0, true, 1)]
	public void CloudsDriftWithTheWindAndWinScreenCloudsDriftRight(int wind, bool win, int side)
	{
		Host.Reset();
		// A win is tested on weather 0. A lost level uses weather 1.
		Level(win ? 0 : 1, wind);
		Cloud clouds = Clouds(1);
		clouds.WinGame = win;

		Scene.Frames(10);

		Assert.True(clouds.gameObject.activeSelf);
		// Wind 1 sends the clouds left and wind 2 sends them right. With WinGame set, they go
		// right even under wind 0 or 1.
		Assert.Equal(side, Math.Sign(clouds.transform.position.x));
	}

	[Theory]
	[InlineData(0, 1, false, null, 0)]
	[InlineData(0, 1, true, "cloud", 0)]
	[InlineData(1, 4, false, "cloud", -10)]
	[InlineData(1, 1, false, "cloud", 0)]
	public void CloudsPickSpritesByWeatherAndLaterRoundsPushThemBehind(int weather, int round, bool win, string look, int order)
	{
		Host.Reset();
		// Wind 0 is paired with weather 0 and wind 1 with any other weather.
		LevelCreate level = Level(weather, weather == 0 ? 0 : 1);
		level.NowRound = round;
		Cloud clouds = Clouds(3);
		clouds.WinGame = win;

		Host.Frame();

		// On weather 0, clouds are hidden unless the level is won. Round 4 pushes every cloud to
		// sorting order -10, while round 1 keeps 0.
		Assert.Equal(look != null, clouds.gameObject.activeSelf);
		foreach (GameObject cloud in clouds.clouds)
		{
			SpriteRenderer r = cloud.GetComponent<SpriteRenderer>();
			if (look != null) Assert.StartsWith(look, r.sprite.name);
			Assert.Equal(order, r.sortingOrder);
		}
	}

	[Theory]
	[InlineData(false, 80.5f, -32f, 3f)]
	[InlineData(false, -40.5f, 80f, 3f)]
	[InlineData(false, 80f, 80f, 5f)]
	[InlineData(false, -40f, -40f, 5f)]
	[InlineData(true, -28.7f, 28f, 4.21f)]
	[InlineData(true, -28.6f, -28.6f, 5f)]
	public void CloudsWrapOnlyPastTheirBounds(bool menu, float x, float wrappedX, float wrappedY)
	{
		Host.Reset();
		Level(1, 1);
		Cloud clouds = Clouds(1);
		clouds.Main = menu;
		clouds.speed = 0; // held still to see the wrap alone

		// The first frame lets the cloud run its setup. The position is placed after it, so the
		// second frame shows only the wrap.
		Host.Frame();
		clouds.transform.position = new Vector3(x, 5, 0.1f);
		Host.Frame();

		// Outside the menu, past 80 wraps to -32 and past -40 wraps to 80, both at y 3. In the
		// menu, past -28.6 wraps to 28 at y 4.21. A cloud exactly on a bound keeps its place and y
		// 5.
		Assert.Equal(new Vector3(wrappedX, wrappedY, 0.1f), clouds.transform.position);
	}

	[Theory]
	[InlineData(true, true, false, -1f, -4f, false)]
	[InlineData(true, false, true, 1f, 4f, false)]
	[InlineData(true, false, false, 1f, 1f, false)]
	[InlineData(false, false, false, 1f, 1f, true)]
	public void OnceTheLevelIsWonCarsFleeToTheirSideAndVanishAtTheEdgeWhilePeopleWalkOn(bool car, bool left, bool right,
		float scale, float speed, bool stays)
	{
		Host.Reset();
		LevelCreate level = Level(1, 1);
		// MinY 1 and MaxY 2 apply to people. Cars are expected to stay at y 0.
		RunPeople walker = Walker("Walker", car);
		walker.LeftEscape = left;
		walker.RightEscape = right;
		walker.MinY = 1; walker.MaxY = 2;
		level.StarAllLevel = true;

		Scene.Frames(3);
		// LeftEscape turns a car to scale -1 and speed -4, and RightEscape to scale 1 and speed 4.
		// A car with neither keeps speed 1, as people do.
		Assert.Equal(scale, walker.transform.localScale.x);
		Assert.Equal(speed, walker.speedPos);
		Assert.InRange(walker.transform.position.y, car ? 0 : 1, car ? 0 : 2);
		Scene.Frames(30);
		// Every car is gone after these frames, even one with no escape side. A person stays and
		// has turned at the edge.
		Assert.Equal(stays, walker.gameObject.activeSelf);
		if (stays) Assert.Equal(-1f, walker.speedPos); // turned at the edge
	}

	[Fact]
	public void TrainRollsANewConsistEachPassNeverShowingTheLastWagon()
	{
		Host.Reset();
		Level(1, 1);
		Train train = Make<Train>("Train");
		// With four wagon slots and a minimum of one, between one and three wagons are shown.
		train.totalWagon = 4; train.minWagon = 1;
		train.spritesWagons = Sprites("wagon", 2);
		train.totalSprites = 2;
		train.Go = true; train.MinPosition = -10; train.MaxPosition = 10;
		train.Wagons = new GameObject[4];
		GameObject mark = Scene.Make("Mark");
		for (int i = 0; i < 4; i++)
		{
			train.Wagons[i] = Scene.Make("Wagon" + i, typeof(SpriteRenderer), typeof(TrainVolume));
			TrainVolume volume = train.Wagons[i].GetComponent<TrainVolume>();
			volume.enabled = false;
			volume.AudioTrain = Source("TrainAudio" + i).gameObject;
			volume.MarkPosition = mark;
		}

		Host.Frame();
		AssertConsist(train);
		// Past MaxPosition of 10, the train is expected to stop with Go false.
		train.transform.position = new Vector3(11, 0, 0); // as its clip rolls it out
		Host.Frame();
		Assert.False(train.Go);
		// Sprites are cleared, every wagon is shown and every volume is turned off. The next
		// AssertConsist can only pass if the train sets up each wagon again.
		foreach (GameObject wagon in train.Wagons)
		{
			wagon.GetComponent<SpriteRenderer>().sprite = null;
			wagon.GetComponent<SpriteRenderer>().enabled = true;
			wagon.GetComponent<TrainVolume>().enabled = false;
		}
		// Before MinPosition of -10, the train starts again with a new consist.
		train.transform.position = new Vector3(-11, 0, 0);
		Host.Frame();
		Assert.True(train.Go);
		AssertConsist(train);
	}

	/// <summary>
	/// Counts the shown wagons and requires them to be the first ones in order. Only the last shown
	/// wagon may have its TrainVolume on. For example, with two shown, wagons 0 and 1 are enabled
	/// and the volume is on wagon 1 alone.
	/// </summary>
	static void AssertConsist(Train train)
	{
		int shown = train.Wagons.Count(w => w.GetComponent<SpriteRenderer>().enabled);
		Assert.InRange(shown, 1, 3);
		for (int i = 0; i < 4; i++)
		{
			SpriteRenderer r = train.Wagons[i].GetComponent<SpriteRenderer>();
			Assert.Equal(i < shown, r.enabled);
			if (r.enabled) Assert.Contains(r.sprite, train.spritesWagons);
			Assert.Equal(i == shown - 1, train.Wagons[i].GetComponent<TrainVolume>().enabled);
		}
	}
}
