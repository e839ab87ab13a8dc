/*
 * Builds a whole bombing round in code and steps it one frame at a time through Host, checking how
 * the plane laps, turns and descends and how bombs drop and the magazine empties and reloads.
 * Round must run first, because it resets Host, sets the PlayerPrefs and creates the named objects
 * that the other helpers look up ("Pilot", "Bomb_Magazine"). Each test may change prefs or fields
 * after Round but before its first Host.Frame. Over, Press, Hit and Lap then create or end
 * contacts and advance frames, so the asserts read the state after a whole frame.
 */
using System;
using UnityEngine;
using Xunit;

// J19 laps and J20 bombing; the round's scene builder is shared with BombingTests.cs.
public partial class LevelPlayTests
{
	// A round's scene as its scripts find it, before the first frame: one-floor houses (_MaxWall 2),
	// the plane "Air" on "AirShip" with its pilot and hull, the magazine, stars, the three pop-ups
	// and the prefabs. Wind from the left (_windDirection 1).
	static LevelCreate Round(int houses, int lang = 1)
	{
		// Clears the previous test's objects and prefs so that each round starts from the same
		// scene.
		Host.Reset();
		PlayerPrefs.SetInt("_MyLang", lang);
		PlayerPrefs.SetInt("_MaxWall", 2);
		// _MaxHouse is the last house index, so Round(1) stores 0.
		PlayerPrefs.SetInt("_MaxHouse", houses - 1);
		PlayerPrefs.SetInt("_windDirection", 1);
		PlayerPrefs.SetFloat("_SoundVolume", 1f);
		MusicGame music = Scene.Music();
		// StopMusic is present but disabled, so it does nothing during the frames these tests run.
		music.gameObject.AddComponent<StopMusic>().enabled = false;
		foreach (GameObject s in new[] { music.Caseta_Audio, music.MainShip_Audio, music.Found_Audio, music.MegaBoom_Audio })
			s.AddComponent<GetAutoSound>();
		GamePrefabs p = Scene.Prefabs();
		p.FirePack = new Sprite[6];
		p.Bomb = Asset("Bomb", typeof(SpriteRenderer), typeof(Animator), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(BombVelocity), typeof(Bomb));
		// Only the prefab's BombVelocity is disabled; clones copy that state unless a script
		// re-enables it.
		p.Bomb.GetComponent<BombVelocity>().enabled = false;
		// The Bomb script reaches its body through this field, so the field must point at the same
		// object's Rigidbody2D.
		p.Bomb.GetComponent<Bomb>().rigidbody2d = p.Bomb.GetComponent<Rigidbody2D>();
		p.Boom = Asset("Boom", typeof(MyTimer));
		p.BooomBonusBox = Asset("BoxBoom");
		p.NuclerBomb = Asset("NuclerBomb", typeof(MyTimer));
		p.Barrier = Asset("Barrier", typeof(Barrier));
		p.Ray = Asset("Ray", typeof(Animator));
		p.PrefFire = Asset("Fire", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(HouseWall), typeof(Smoke));
		p.PrefFire.tag = "Wall";
		Smoke smoke = p.PrefFire.GetComponent<Smoke>();
		smoke.MySmoke = Part(p.PrefFire, "Smoke", false, typeof(ParticleSystem), typeof(MyTimer));
		smoke.MySmokeL = Part(p.PrefFire, "SmokeL", false, typeof(ParticleSystem), typeof(MyTimer));
		smoke.MySmokeR = Part(p.PrefFire, "SmokeR", false, typeof(ParticleSystem), typeof(MyTimer));
		// Stops the smoke timers from running on their own while the tests step frames.
		foreach (GameObject s in new[] { smoke.MySmoke, smoke.MySmokeL, smoke.MySmokeR }) s.GetComponent<MyTimer>().enabled = false;
		smoke.MyFire = Part(p.PrefFire, "Flame", true, typeof(ParticleSystem));
		p.General = Linked("General", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Animator), typeof(General));
		// Linked returns the holder prefab, and the General component sits on its SubmitGO.Next
		// child, so the tag and the parts go on that child.
		GameObject gen = p.General.GetComponent<SubmitGO>().Next;
		gen.tag = "General";
		gen.GetComponent<General>().Down = Part(gen, "Down", true, typeof(Animator));
		gen.GetComponent<General>().Left = Part(gen, "Left", true, typeof(Animator));
		gen.GetComponent<General>().Right = Part(gen, "Right", true, typeof(Animator));
		p.Whirlwind = Linked("Whirlwind", typeof(Animator));
		p.LM = Linked("LM", typeof(Animator));
		p.Engineers = Linked("Engineers", typeof(BoxCollider2D), typeof(Engineers));
		p.MegaEngineers = Linked("MegaEngineers", typeof(BoxCollider2D), typeof(Engineers));
		Scene.Make("Main Camera");

		LevelCreate level = Scene.Make("Level", typeof(LevelCreate)).GetComponent<LevelCreate>();
		level.HouseRoof = Sprites(25);
		level.HouseWall = Sprites(25);
		level.HouseEntrance = Sprites(25);
		level.BonusSprites = Sprites(11);
		// Twelve slots per array, one for each house built below.
		level.NowRoofs = new GameObject[12];
		level.NowFlame = new GameObject[12];
		level.TotalNumberRange = new GameObject[12];
		level.AudioEcho = new GameObject[3];
		for (int i = 0; i < 3; i++) level.AudioEcho[i] = Scene.Make("Echo" + i, typeof(AudioSource));
		level.AimCentrPref = Scene.Make("AimCentr");
		level.display = Scene.Make("Display");
		level.MainHouses = Scene.Make("MainHouses", typeof(Animator), typeof(StopAnimatorPause));
		level.BackGround = Scene.Make("BackGround", typeof(Animator), typeof(StopAnimatorPause));
		foreach (GameObject g in new[] { level.MainHouses, level.BackGround })
		{
			// The background animators and their pause handlers are switched off so they don't act
			// during stepped frames.
			g.GetComponent<Animator>().enabled = false;
			g.GetComponent<StopAnimatorPause>().enabled = false;
		}
		level.ScoresText = new[] { Scene.Text("Score"), Scene.Text("ScoreShadow") };
		level.NuclerShadow = Scene.Make("NuclerShadow", typeof(SpriteRenderer), typeof(Disappearance));
		level.NuclerShadow.GetComponent<Disappearance>()._sprite = level.NuclerShadow.GetComponent<SpriteRenderer>();
		// The shadow starts hidden, as in a round before any nuclear blast.
		level.NuclerShadow.SetActive(false);
		level.BonusBox = Asset("BonusBox", typeof(SpriteRenderer), typeof(Animator), typeof(BoxCollider2D), typeof(Bonus_box_timer), typeof(NuclerBoom), typeof(BonusBox));
		level.BonusBox.tag = "BonusBox";
		NuclerBoom nuclear = level.BonusBox.GetComponent<NuclerBoom>();
		// The NuclerBoom on the bonus-box prefab is off, and its row orders are filled with the
		// twelve house indexes.
		nuclear.enabled = false;
		nuclear.Houses = Rows();
		nuclear.HousesRevers = Rows();
		GameObject slow = Asset("SlowDestruction", typeof(SlowDestruction));
		slow.GetComponent<SlowDestruction>().NapalmArray = Rows();
		slow.GetComponent<SlowDestruction>().EarthquakeArray = Rows();
		slow.GetComponent<SlowDestruction>().EarthquakeArray2 = Rows();
		level.BonusBox.GetComponent<BonusBox>().SlowDestruction = slow;
		level.Houses = new GameObject[12];
		for (int i = 0; i < 12; i++)
		{
			GameObject h = Scene.Make("House" + i, typeof(SpriteRenderer), typeof(HouseWall), typeof(House));
			// Houses sit 3 units apart at y -4: house 0 at x -16 and house 11 at x 17.
			h.transform.position = new Vector3(3 * i - 16, -4);
			House house = h.GetComponent<House>();
			house.NumberRange = i;
			house.ThisIsHouse = true;
			house.Houses = new GameObject[9];
			for (int k = 0; k < 9; k++)
			{
				house.Houses[k] = Part(h, "Wall", true, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(HouseWall));
				// Walls stack one unit apart above the house, with MyFloor running from 1 for the
				// lowest to 9 for the top.
				house.Houses[k].transform.localPosition = new Vector3(0, k + 1);
				house.Houses[k].tag = "Wall";
				house.Houses[k].GetComponent<HouseWall>().MyFloor = k + 1;
			}
			level.Houses[i] = h;
		}

		GameObject ship = Scene.Make("AirShip");
		GameObject air = Part(ship, "Air", true, typeof(Animator), typeof(BoxCollider2D), typeof(Aircraft));
		Aircraft a = air.GetComponent<Aircraft>();
		a.Level = level.gameObject;
		a.Ship = ship;
		a.ShipUp = Scene.Make("Up", typeof(Animator));
		a.ShipDown = Scene.Make("Down", typeof(Animator));
		a.CentrPref = Scene.Make("CentrPref");
		// Each descent moves AirShip down by this step, so one descent gives y -0.5 and two give y
		// -1, as the lap tests expect.
		a.StepDown = 0.5f;
		a.VectorDirection = 1;
		// VectorDirection 1 together with a mirrored scale x of -1 is the starting heading; the
		// lap tests expect the turn to flip both values.
		air.transform.localScale = new Vector3(-1, 1, 1);
		Pilot pilot = Part(air, "Pilot", true, typeof(BoxCollider2D), typeof(Pilot)).GetComponent<Pilot>();
		pilot.Level = level.gameObject;
		pilot.aircraft = a;
		a.BodyShip = Part(air, "Body", true, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Ship));
		a.BodyShip.GetComponent<Ship>().MyShip = air;
		level.MyAir = air;
		level.AirShip = ship;
		level.ShipUp = a.ShipUp;
		level.ShipDown = a.ShipDown;

		Stars stars = Scene.Make("Stars", typeof(Stars)).GetComponent<Stars>();
		// All three stars start inactive.
		stars.stars = new[] { Part(stars.gameObject, "Star0", false), Part(stars.gameObject, "Star1", false), Part(stars.gameObject, "Star2", false) };
		Bomb_Magazine magazine = Scene.Make("Bomb_Magazine", typeof(Bomb_Magazine)).GetComponent<Bomb_Magazine>();
		// Ten slots, indexed 0 to 9; the bombing tests expect the drop to hide the highest
		// remaining slot first.
		magazine.Magazinne = new GameObject[10];
		for (int i = 0; i < 10; i++) magazine.Magazinne[i] = Part(magazine.gameObject, "Slot" + i, true);
		magazine.Air = air;
		magazine.Pilot = pilot.gameObject;
		Scene.Pops();
		return level;
	}

	/// <summary>
	/// Gets a prefab from Host and adds each listed component to it in the order given.
	/// </summary>
	static GameObject Asset(string name, params Type[] types)
	{
		GameObject go = Host.Prefab(name);
		foreach (Type t in types) go.AddComponent(t);
		return go;
	}

	// A prefab whose SubmitGO points at its child, as the general's and the bonus effects' are.
	static GameObject Linked(string name, params Type[] types)
	{
		GameObject go = Asset(name, typeof(MyTimer), typeof(SubmitGO));
		go.GetComponent<SubmitGO>().Next = Part(go, name + "Next", true, types);
		return go;
	}

	/// <summary>
	/// Makes a named child under parent; with active false it is deactivated right after creation.
	/// </summary>
	static GameObject Part(GameObject parent, string name, bool active, params Type[] types)
	{
		GameObject go = Scene.Make(name, types);
		go.transform.parent = parent.transform;
		if (!active) go.SetActive(false);
		return go;
	}

	static Sprite[] Sprites(int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++) sprites[i] = new Sprite();
		return sprites;
	}

	/// <summary>
	/// One index per house, 0 to 11, in left-to-right order.
	/// </summary>
	static int[] Rows() { return new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 }; }

	/// <summary>
	/// A lone BoxCollider2D with the given tag, placed at x with y -5 by default, used as terrain,
	/// ground or a house zone.
	/// </summary>
	static Collider2D Box(string name, string tag, float x, float y = -5)
	{
		GameObject go = Scene.Make(name, typeof(BoxCollider2D));
		go.tag = tag;
		go.transform.position = new Vector3(x, y);
		return go.GetComponent<Collider2D>();
	}

	// The pilot passes over a house zone: the host's physics keeps the contact.
	static Collider2D Over(float x)
	{
		Collider2D zone = Box("Zone", "CoordinatesHomes", x);
		Host.Touch(GameObject.Find("Pilot").GetComponent<Collider2D>(), zone);
		Host.Frame();
		return zone;
	}

	// A key pressed and let go while over the zone; the bomb it dropped, if any.
	static GameObject Press(KeyCode key = KeyCode.Space)
	{
		Host.Press(key);
		Host.Frame();
		Host.Release(key);
		// Looked up after the pressed frame but before the released one, so a bomb that drops is
		// found before any later frame acts on it; null means no drop.
		GameObject bomb = GameObject.Find("Bomb(Clone)");
		Host.Frame();
		return bomb;
	}

	static void Hit(GameObject bomb, Collider2D target)
	{
		Host.Touch(bomb.GetComponent<Collider2D>(), target);
		Host.Frame();
	}

	// The lap clip brings the plane to x, where it meets "Terra".
	static void Lap(Aircraft air, Collider2D terra, float x)
	{
		air.transform.position = new Vector3(x, air.transform.position.y);
		// Ends the earlier contact with terra before touching it again, so each call is a fresh
		// contact even at the same x, as the three laps at x 0 need.
		Host.Part(air.GetComponent<Collider2D>(), terra);
		Host.Touch(air.GetComponent<Collider2D>(), terra);
		Host.Frame();
	}

	[Fact]
	public void EachTerraContactTurnsAtTheBoundCountsTheLapAndLowersThePlane()
	{
		LevelCreate level = Round(1);
		Aircraft air = level.MyAir.GetComponent<Aircraft>();
		air.Pack1 = true;
		Collider2D terra = Box("Terra", "Untagged", 0);
		Host.Frame();

		// From the start heading (scale x -1, VectorDirection 1), x 3 is a turning point: scale
		// becomes 1, VectorDirection -1, one lap is counted and the ship drops by StepDown.
		Lap(air, terra, 3);

		Assert.Equal(1f, air.transform.localScale.x);
		Assert.Equal(-1f, air.VectorDirection);
		Assert.Equal(1f, air.CountCircle);
		Assert.Equal(-0.5f, level.AirShip.transform.position.y, 3);
		Assert.Equal(10, air.NowHeight);
		// At x -10 the facing stays the same, but the lap still counts and the ship drops a second
		// step, to y -1.
		Lap(air, terra, -10);
		Assert.Equal(1f, air.transform.localScale.x);
		Assert.Equal(2f, air.CountCircle);
		Assert.Equal(-1f, level.AirShip.transform.position.y, 3);
	}

	[Theory]
	[InlineData(1, 3f, -1f, 1f)]
	[InlineData(1, -17f, 1f, -1f)]
	[InlineData(1, -15f, 1f, 1f)]
	[InlineData(2, 21f, -1f, 1f)]
	[InlineData(2, 8f, 1f, -1f)]
	[InlineData(2, 19f, -1f, -1f)]
	public void ThePlaneTurnsOnlyPastThePacksBoundWhileFacingOut(int pack, float x, float facing, float facingAfter)
	{
		LevelCreate level = Round(1);
		Aircraft air = level.MyAir.GetComponent<Aircraft>();
		air.Pack1 = pack == 1;
		air.Pack2 = pack == 2;
		air.Terra = Scene.Make("TerraR");
		air.Terra2 = Scene.Make("TerraL");
		air.transform.localScale = new Vector3(facing, 1, 1);
		Collider2D terra = Box("Terra", "Untagged", 0);
		Host.Frame();

		// Pack 1 turns at x 3 when facing -1 and at x -17 when facing 1, but not at x -15 facing
		// 1; pack 2 turns at 21 facing -1 and at 8 facing 1, but not at 19 facing -1.
		Lap(air, terra, x);

		Assert.Equal(facingAfter, air.transform.localScale.x);
		// VectorDirection starts at 1, so it is expected to read -1 only when the facing flipped.
		Assert.Equal(facing == facingAfter ? 1f : -1f, air.VectorDirection);
		Assert.Equal(1f, air.CountCircle);
	}

	[Theory]
	[InlineData(false, -1, 1, 3)]
	[InlineData(true, -1, 1, 1)]
	[InlineData(false, 1, 1, 0)]
	[InlineData(false, 0, 1, 3)]
	[InlineData(true, 1, 1, 0)]
	[InlineData(false, 1, 5, 3)]
	public void ThreeLapsLowerThePlaneByStepDownPerDescent(bool tank, int descentless, int pack, int descents)
	{
		LevelCreate level = Round(1);
		if (tank) PlayerPrefs.SetInt("Tank", 1);
		// A descentless value of -1 means the pref is left unset.
		if (descentless >= 0) PlayerPrefs.SetInt("_Descentless", descentless);
		level.MyPack = pack;
		Aircraft air = level.MyAir.GetComponent<Aircraft>();
		Collider2D terra = Box("Terra", "Untagged", 0);
		Host.Frame();

		// The asserts read these rows as: no prefs gives 3 descents; Tank alone gives 1;
		// _Descentless 1 gives 0 with or without Tank; _Descentless 0 gives 3; and pack 5 with
		// _Descentless 1 gives 3 again.
		for (int i = 0; i < 3; i++) Lap(air, terra, 0);

		Assert.Equal(3f, air.CountCircle);
		Assert.Equal(-0.5f * descents, level.AirShip.transform.position.y, 3);
		// Each descent takes one from NowHeight, counted from 11: three descents leave 8 and none
		// leaves 11.
		Assert.Equal(11 - descents, air.NowHeight);
	}

	[Fact]
	public void AKeyHeldOverAHouseZoneDropsOneBombAtTheZone()
	{
		LevelCreate level = Round(1);
		Host.Frame();
		Bomb_Magazine magazine = GameObject.Find("Bomb_Magazine").GetComponent<Bomb_Magazine>();
		Collider2D zone = Over(4);

		Host.Press(KeyCode.Space);
		Host.Frame();
		GameObject bomb = GameObject.Find("Bomb(Clone)");
		Assert.NotNull(bomb);
		// The bomb appears at the zone's x with y and z 0, not at the plane's position.
		Assert.Equal(new Vector3(4, 0, 0), bomb.transform.position);
		Assert.False(magazine.Magazinne[9].activeSelf);
		Assert.True(magazine.Magazinne[8].activeSelf);
		// One drop takes NumMagazine from 9 to 8 and hides slot 9 while slot 8 stays shown.
		Assert.Equal(8, magazine.NumMagazine);
		Hit(bomb, Box("Ground", "Ground", 4));
		Scene.Frames(5);
		Assert.Null(GameObject.Find("Bomb(Clone)")); // still held: no second bomb
		Assert.Equal(8, magazine.NumMagazine);

		Host.Release(KeyCode.Space);
		Host.Frame();
		// Any key counts as a drop key; after release the up arrow drops the next bomb and
		// NumMagazine goes down to 7.
		Assert.NotNull(Press(KeyCode.UpArrow));
		Assert.Equal(7, magazine.NumMagazine);
	}

	[Fact]
	public void NoBombDropsAwayFromAHouseZoneOrWhileOneIsFalling()
	{
		LevelCreate level = Round(1);
		Host.Frame();
		// Before Over there is no house contact, so the press drops nothing.
		Assert.Null(Press());
		Over(4);
		Assert.NotNull(Press());
		// This press comes while the first bomb has not hit anything, so the count stays at 8.
		Press();
		Assert.Equal(8, GameObject.Find("Bomb_Magazine").GetComponent<Bomb_Magazine>().NumMagazine);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void OnlyWithAerobaticsTheWindCarriesTheBomb(bool aerobatics)
	{
		LevelCreate level = Round(1);
		if (aerobatics) PlayerPrefs.SetInt("_Aerobatics", 1);
		Host.Frame();
		Over(4);

		GameObject bomb = Press();
		Host.Frame();

		// _windDirection 1 from Round gives a negative WindForce.
		Assert.True(level.WindForce < 0);
		// Without _Aerobatics the bomb's horizontal velocity stays 0; with it, the velocity equals
		// WindForce exactly.
		Assert.Equal(aerobatics ? level.WindForce : 0f, bomb.GetComponent<Rigidbody2D>().velocity.x);
		Assert.Equal(2f, bomb.GetComponent<Rigidbody2D>().gravityScale);
	}

	[Fact]
	public void TheEmptyMagazineReloadsOneBombAtATimeBeforeTheNextDrop()
	{
		LevelCreate level = Round(1);
		Host.Frame();
		Bomb_Magazine magazine = GameObject.Find("Bomb_Magazine").GetComponent<Bomb_Magazine>();
		Collider2D ground = Box("Ground", "Ground", 4);
		Over(4);
		// Ten drops, each landed on the ground before the next press, empty all ten slots.
		for (int i = 0; i < 10; i++) Hit(Press(), ground);

		Assert.True(magazine.Reloading);
		Assert.All(magazine.Magazinne, s => Assert.False(s.activeSelf));
		// While reloading, a press drops nothing.
		Assert.Null(Press());
		Scene.Frames(10);
		// Ten frames restore slot 0 but not yet slot 1, so slots come back one at a time.
		Assert.True(magazine.Magazinne[0].activeSelf);
		Assert.False(magazine.Magazinne[1].activeSelf);
		Scene.Frames(120);
		Assert.False(magazine.Reloading);
		Assert.All(magazine.Magazinne, s => Assert.True(s.activeSelf));
		Assert.Equal("Kasseta_ready", level.MusicObject.GetComponent<MusicGame>().Caseta_Audio.GetComponent<AudioSource>().clip.name);
		Assert.NotNull(Press());
		// After the reload the first drop leaves 8, the same as at the start of a round.
		Assert.Equal(8, magazine.NumMagazine);
	}

	[Fact]
	public void ABossMagazineNeverReloadsAndHidesItsPilotWhenEmpty()
	{
		LevelCreate level = Round(1);
		Bomb_Magazine magazine = GameObject.Find("Bomb_Magazine").GetComponent<Bomb_Magazine>();
		magazine.BossMagazin = true;
		// With only one bomb left, the second press below meets an empty boss magazine.
		magazine.NumMagazine = 1;
		Aircraft air = level.MyAir.GetComponent<Aircraft>();
		Collider2D terra = Box("Terra", "Untagged", 0);
		Host.Frame();
		Lap(air, terra, 0);
		Lap(air, terra, 0);
		Collider2D ground = Box("Ground", "Ground", 4);
		Over(4);

		Hit(Press(), ground);
		Hit(Press(), ground);

		Assert.True(magazine.Dammy);
		// Find returns null once the pilot is inactive, and Unity's bool conversion of null is
		// false.
		Assert.False(GameObject.Find("Pilot"));
		// The two laps before bombing add up to 2, yet the test expects CountCircle to read 1 once
		// the boss magazine is empty.
		Assert.Equal(1f, air.CountCircle);
		Scene.Frames(200);
		Assert.False(magazine.Reloading);
		// Even after 200 frames the boss magazine does not start a reload and slot 0 stays hidden.
		Assert.False(magazine.Magazinne[0].activeSelf);
		Assert.Null(Press());
	}
}
