/*
 * Plays level rounds through bombing and checks the results: scoring and streaks, fire and smoke,
 * the general, bonus boxes and their ten effects, stars, pop-ups and achievements. Most tests call
 * Round, advance one Host.Frame so the round can set itself up, call Over(-16), then bomb
 * colliders and advance frames while reading state off LevelCreate, PlayerPrefs and objects found
 * by name. Bomb, Top and Slot shorten those steps. RoundWithBox starts a round with a box already
 * dropped on house 0, and Open makes the plane fly into that box with a chosen effect.
 */
using UnityEngine;
using Xunit;

// J21 hits, J22 bonus boxes, J23 stars, pop-ups and achievements (scene builder in FlightTests.cs).
public partial class LevelPlayTests
{
	// The top of a house: its roof, or the fire that took the place of the last floor hit.
	static Collider2D Top(LevelCreate level, int house) { return level.NowRoofs[house].GetComponent<Collider2D>(); }

	/// <summary>
	/// Passes what Press() returns straight to Hit with the target, so one call is one complete
	/// drop onto that collider.
	/// </summary>
	static void Bomb(Collider2D target) { Hit(Press(), target); }

	/// <summary>
	/// The slot is the language column of a pop-up: these tests read slot 0 for lang 1 and slot 1
	/// for lang 2 and lang 4.
	/// </summary>
	static TextMesh Slot(Posts posts, int slot) { return posts.TextPosts[slot].GetComponent<TextMesh>(); }

	static AudioSource Source(LevelCreate level, string name)
	{
		// The MusicGame field is looked up by name through reflection. A name with no matching
		// public field makes GetField return null, and the GetValue call then throws. The field
		// must hold a GameObject that has an AudioSource.
		return ((GameObject)typeof(MusicGame).GetField(name).GetValue(level.MusicObject.GetComponent<MusicGame>())).GetComponent<AudioSource>();
	}

	// A round of houses whose first floors are already knocked out, so that a box lies on house 0.
	static LevelCreate RoundWithBox(int houses, int lang = 1, int laps = 0)
	{
		// houses and lang go straight to Round. laps is how many times the plane crosses Terra
		// before any bombing.
		LevelCreate level = Round(houses, lang);
		// The round sets itself up in this first frame, before the Terra box is made and any lap
		// is flown.
		Host.Frame();
		Collider2D terra = Box("Terra", "Untagged", 0);
		// Four laps bring the plane down to height 7, which the whirlwind and magnet test asserts
		// before opening the box.
		for (int i = 0; i < laps; i++) Lap(level.MyAir.GetComponent<Aircraft>(), terra, 0);
		Over(-16);
		// Two wall hits on house 0. ABoxDrops... shows the box comes with the second hit, at (-16,
		// -3), so level.BonusB is set once this returns.
		Bomb(Top(level, 0));
		Bomb(Top(level, 0));
		return level;
	}

	[Fact]
	public void ABombOnAWallKnocksOutThatFloorWithFireAndSmokeAndScores()
	{
		// A single house, so NowRoofs[0] is its roof and Next is the floor below that roof.
		LevelCreate level = Round(1);
		Host.Frame();
		GameObject roof = level.NowRoofs[0], floor = roof.GetComponent<HouseWall>().Next;
		Over(-16);

		Bomb(Top(level, 0));

		Assert.False(roof.activeSelf);
		Assert.False(floor.activeSelf);
		// After the hit, NowRoofs[0] points at a new Fire clone. It sits where the knocked-out
		// floor was, so later bombs on Top land on the fire.
		GameObject fire = level.NowRoofs[0];
		Assert.Equal("Fire(Clone)", fire.name);
		Assert.True(fire.activeInHierarchy);
		Assert.Equal(floor.transform.position, fire.transform.position);
		Assert.Equal("BombBoom", level.AudioEcho[0].GetComponent<AudioSource>().clip.name);
		Assert.True(level.AudioEcho[0].GetComponent<AudioSource>().isPlaying);
		// The smoke shows only one frame after the hit, not in the hit frame itself.
		Host.Frame();
		Assert.True(fire.GetComponent<Smoke>().MySmokeL.activeSelf);
		Assert.Same(fire.GetComponent<Smoke>().MySmokeL, fire.GetComponent<Smoke>().NowSmoke);
		// The first wall in a streak gives streak 1 and 5 points.
		Assert.Equal(1, level.Hit);
		Assert.Equal(5, level.NowScore);
		// The score text takes up to 20 frames to show the new score. After 80 more frames the
		// Boom clone is gone and the echo's clip has been cleared.
		Scene.Frames(20);
		Assert.Equal("5", Scene.TextOf(level.ScoresText[0]));
		Assert.NotNull(GameObject.Find("Boom(Clone)"));
		Scene.Frames(80);
		Assert.Null(GameObject.Find("Boom(Clone)"));
		Assert.Null(level.AudioEcho[0].GetComponent<AudioSource>().clip);
	}

	[Theory]
	[InlineData("WWW", 30, 3, false)]
	[InlineData("WGW", 10, 1, true)]
	public void WallsInARowRaiseTheStepAndAGroundHitBreaksTheStreak(string hits, int score, int streak, bool miss)
	{
		// Worked rows: "WWW" scores 5 + 10 + 15 = 30 with streak 3. In "WGW" the ground hit scores
		// nothing, sets Miss and breaks the streak, so the second wall scores 5 again: 5 + 0 + 5 =
		// 10, streak 1.
		LevelCreate level = Round(1);
		Host.Frame();
		Collider2D ground = Box("Ground", "Ground", 0);
		Over(-16);

		foreach (char c in hits) Bomb(c == 'W' ? Top(level, 0) : ground);

		Assert.Equal(score, level.NowScore);
		Assert.Equal(streak, level.Hit);
		Assert.Equal(miss, level.Miss);
	}

	[Fact]
	public void TheLastFloorBringsTheGeneralAndABombKillsHimForAStar()
	{
		// With two houses, three hits on house 0 bring the general. The assertions show he appears
		// at that house's position and the found sound plays, while no star is open yet.
		LevelCreate level = Round(2);
		Host.Frame();
		Over(-16);
		for (int i = 0; i < 3; i++) Bomb(Top(level, 0));
		Assert.True(level.timeToGeneral);
		GameObject general = level.Gen;
		Assert.Equal("GeneralNext", general.name);
		Assert.Equal(level.Houses[0].transform.position, general.transform.position);
		Assert.Equal("General_found", Source(level, "Found_Audio").clip.name);
		Assert.Equal(0, level.StarsOpen);

		// The general's GameObject is destroyed by the hit, so the implicit bool conversion below
		// reads false.
		Bomb(general.GetComponent<Collider2D>());

		Assert.False(general);
		Assert.False(level.timeToGeneral);
		Assert.True(level.StarGeneral);
		Assert.Equal(1, level.StarsOpen);
	}

	[Fact]
	public void AGeneralNotHitWithinTwoLapsScoldsAndRunsOff()
	{
		// The same three hits as above bring the general, this time with no bomb aimed at him.
		LevelCreate level = Round(2);
		Host.Frame();
		Over(-16);
		for (int i = 0; i < 3; i++) Bomb(Top(level, 0));
		General general = level.Gen.GetComponent<General>();
		Scene.Frames(2);
		Assert.Equal(-1f, general.transform.localScale.x); // faces the plane on his right
		Aircraft air = level.MyAir.GetComponent<Aircraft>();
		// Both laps cross the same Terra box. The general only scolds after the second lap.
		Collider2D terra = Box("Terra", "Untagged", 0);

		Lap(air, terra, 0);
		Assert.False(general.Scold);
		Lap(air, terra, 0);

		// Scolding disables his collider at once, so he can no longer be bombed. Sixty frames
		// later his Left animator runs and his General script is off, and the star stays closed.
		Assert.True(general.Scold);
		Assert.False(general.GetComponent<BoxCollider2D>().enabled);
		Assert.False(level.timeToGeneral);
		Scene.Frames(60);
		Assert.True(general.Left.GetComponent<Animator>().enabled);
		Assert.False(general.enabled);
		Assert.False(level.StarGeneral);
	}

	[Theory]
	[InlineData(1, 0, "Star earned")]
	[InlineData(2, 1, "Stern ist verdient")]
	public void AllHousesDownOpensAStarWithItsPopUpSoundAndIcon(int lang, int slot, string text)
	{
		// Rows: lang 1 reads text slot 0 and lang 2 reads slot 1. The other slot's text object
		// must stay hidden.
		LevelCreate level = Round(1, lang);
		// MyPack is set before the first frame, so the round starts with that value.
		level.MyPack = 5;
		Host.Frame();
		Over(-16);
		Bomb(Top(level, 0));
		Bomb(Top(level, 0));
		// Round(1) takes three wall hits to clear. Until the third hit no pop-up exists.
		Assert.Null(GameObject.Find("Posts(Clone)"));

		Bomb(Top(level, 0));

		Assert.True(level.StarAllLevel);
		// The star pop-up is a Posts clone under level.display. The first of the three Stars icons
		// is lit, the second is not, and after 50 frames its text has faded in above 0.9 alpha.
		Posts pop = GameObject.Find("Posts(Clone)").GetComponent<Posts>();
		Assert.Same(level.display.transform, pop.transform.parent);
		Assert.Equal(text, Slot(pop, slot).text);
		Assert.False(pop.TextPosts[1 - slot].activeSelf);
		Assert.True(pop.Go);
		AudioSource star = Source(level, "Star_Audio");
		Assert.Equal("stars_A", star.clip.name);
		Assert.True(star.isPlaying);
		Assert.True(GameObject.Find("Stars").GetComponent<Stars>().stars[0].activeSelf);
		Assert.False(GameObject.Find("Stars").GetComponent<Stars>().stars[1].activeSelf);
		Scene.Frames(50);
		Assert.True(Slot(pop, slot).color.a > 0.9f);
	}

	[Fact]
	public void ABoxDropsAtTheThresholdWallAndWhileOneIsOutTheThresholdStepsDown()
	{
		// Three houses give thresholds GoodBonus 2 and BadBonus 3 once the first frame has run.
		LevelCreate level = Round(3);
		Host.Frame();
		Assert.Equal(2, level.GoodBonus);
		Assert.Equal(3, level.BadBonus);
		Over(-16);
		Bomb(Top(level, 0));
		Assert.Null(level.BonusB);

		// The second wall hit drops the box on house 0 and sets BadBonus to 0. Two more hits on
		// house 1 leave that same box in place and step GoodBonus down from 2 to 1.
		Bomb(Top(level, 0));
		GameObject box = level.BonusB;
		Assert.NotNull(box);
		Assert.Equal(new Vector3(-16, -3), box.transform.position);
		Assert.Equal(0, level.BadBonus);
		Assert.Equal("Bonus found", Scene.TextOf(GameObject.Find("Posts(Clone)").GetComponent<Posts>().TextPosts[0]));
		Assert.Equal("Bonus_found", Source(level, "Found_Audio").clip.name);
		Bomb(Top(level, 1));
		Bomb(Top(level, 1));
		Assert.Same(box, level.BonusB);
		Assert.Equal(1, level.GoodBonus);

		Aircraft air = level.MyAir.GetComponent<Aircraft>();
		Collider2D terra = Box("Terra", "Untagged", 0);
		// The box survives one lap and is gone after the second, which clears NowBonus. The next
		// two hits, on house 2, then drop a new box and bring GoodBonus to 0.
		Lap(air, terra, 0);
		Assert.True(box);
		Lap(air, terra, 0);
		Assert.False(box);
		Assert.False(level.NowBonus);
		Bomb(Top(level, 2));
		Bomb(Top(level, 2));
		Assert.NotSame(box, level.BonusB);
		Assert.Equal(0, level.GoodBonus);
	}

	[Fact]
	public void AnUnopenedBoxGoesAfterFifteenSeconds()
	{
		LevelCreate level = RoundWithBox(1);
		GameObject box = level.BonusB;
		// An unopened box is still active after 700 frames and gone by 760, which also clears
		// NowBonus.
		Scene.Frames(700);
		Assert.True(box.activeSelf);
		Scene.Frames(60);
		Assert.False(box.activeSelf);
		Assert.False(level.NowBonus);
	}

	[Fact]
	public void ABombOpensTheBoxWhoseEffectRunsAndEndsOnItsTimer()
	{
		LevelCreate level = RoundWithBox(1);
		BonusBox box = level.BonusB.GetComponent<BonusBox>();

		// The bomb sets Bonus_go and picks NumBonus between 1 and 10. NumBonus indexes
		// BonusSprites for the box's new sprite, and the plane's animator stops.
		Bomb(box.GetComponent<Collider2D>());

		Assert.True(level.Bonus_go);
		Assert.InRange(box.NumBonus, 1, 10);
		Assert.Same(level.BonusSprites[box.NumBonus], box.GetComponent<SpriteRenderer>().sprite);
		Assert.False(level.MyAir.GetComponent<Animator>().enabled);
		// By 150 frames the effect has saved _bonusActive plus its number. By 210 frames the
		// effect has ended, the box is hidden and the plane's animator runs again.
		Scene.Frames(150);
		Assert.Equal(1, PlayerPrefs.GetInt("_bonusActive" + box.NumBonus));
		Scene.Frames(60);
		Assert.False(level.Bonus_go);
		Assert.False(box.gameObject.activeSelf);
		Assert.True(level.MyAir.GetComponent<Animator>().enabled);
	}

	// The plane flies into the box; _testBonus picks its effect.
	static BonusBox Open(LevelCreate level, int bonus)
	{
		// _testBonus has to be saved before the touch, because the box reads it when it opens.
		PlayerPrefs.SetInt("_testBonus", bonus);
		BonusBox box = level.BonusB.GetComponent<BonusBox>();
		// The contact is between the plane's BodyShip collider and the box, not a bomb.
		Host.Touch(level.MyAir.GetComponent<Aircraft>().BodyShip.GetComponent<Collider2D>(), box.GetComponent<Collider2D>());
		return box;
	}

	[Theory]
	[InlineData(1, "napalm", "SlowDestruction(Clone)")]
	[InlineData(2, "veter", "Whirlwind(Clone)")]
	[InlineData(3, "zemletryas", "SlowDestruction(Clone)")]
	[InlineData(4, "NuclerBoom", "NuclerBomb(Clone)")]
	[InlineData(5, null, "Barrier(Clone)")]
	[InlineData(6, null, "Engineers(Clone)")]
	[InlineData(7, "magnit", "LM(Clone)")]
	[InlineData(8, null, "MegaEngineers(Clone)")]
	[InlineData(9, "reloading", null)]
	[InlineData(10, "Laser", "Ray(Clone)")]
	public void ThePlaneOpeningABoxStartsTheEffectOfItsNumberUntilItsTimerEnds(int bonus, string sound, string made)
	{
		// Each row gives a bonus number, the clip expected on AudioEcho[1] and the clone it makes.
		// A null skips that check, and bonus 9 makes no clone at all.
		LevelCreate level = RoundWithBox(1);

		BonusBox box = Open(level, bonus);
		// The effect is checked at 150 frames and its end at 210, the same timing as in the
		// bomb-opened test.
		Scene.Frames(150);

		Assert.Equal(bonus, box.NumBonus);
		if (sound != null) Assert.Equal(sound, level.AudioEcho[1].GetComponent<AudioSource>().clip.name);
		if (made != null) Assert.NotNull(GameObject.Find(made));
		Scene.Frames(60);
		Assert.False(level.Bonus_go);
		Assert.False(box.gameObject.activeSelf);
		Assert.False(level.NowBonus);
	}

	// The nuclear shadow fades in and out each time it is shown, at the same pace every time.
	[Fact]
	public void TheNuclearShadowFadesInAndOutAtTheSamePaceEachTimeItIsShown()
	{
		LevelCreate level = Round(1);
		Host.Frame();
		Disappearance shadow = level.NuclerShadow.GetComponent<Disappearance>();
		// See is reset to 0 so both showings start from the same point. The loop stops when the
		// shadow deactivates itself, or at a cap of 500 frames.
		shadow.See = 0;
		int[] frames = new int[2];
		for (int shown = 0; shown < 2; shown++)
		{
			level.NuclerShadow.SetActive(true); // as the nuclear bonus does
			shadow.On = true; // as its clip does
			for (; level.NuclerShadow.activeSelf && frames[shown] < 500; frames[shown]++) Host.Frame();
		}

		// The first showing must take 50 to 100 frames, and the second must take exactly as many.
		Assert.InRange(frames[0], 50, 100);
		Assert.Equal(frames[0], frames[1]);
	}

	[Fact]
	public void TheNuclearBoxStopsTheShakeOfHousesAndBackgroundWhenItEnds()
	{
		LevelCreate level = RoundWithBox(1);
		Disappearance shadow = level.NuclerShadow.GetComponent<Disappearance>();
		// The shadow is set up before the box opens, so the nuclear effect finds it already
		// running.
		shadow.See = 0;
		shadow.On = true;
		shadow.Speed = 0.01f; // a shadow that fades in after the sweep has ended

		BonusBox box = Open(level, 4);
		// At 150 frames the houses and background are still shaking. Once the box has ended at 210
		// frames, both animators are off.
		Scene.Frames(150);
		Assert.True(level.MainHouses.GetComponent<Animator>().enabled && level.BackGround.GetComponent<Animator>().enabled);
		Scene.Frames(60);

		Assert.False(box.gameObject.activeSelf);
		Assert.False(level.MainHouses.GetComponent<Animator>().enabled);
		Assert.False(level.BackGround.GetComponent<Animator>().enabled);
	}

	[Fact]
	public void NapalmBurnsTheTopFloorOffEveryHouseRowByRow()
	{
		// RoundWithBox has already knocked two floors off house 0. House 1 is untouched, so its
		// roof and the floor below are recorded before napalm burns.
		LevelCreate level = RoundWithBox(2);
		GameObject roof = level.NowRoofs[1], floor = roof.GetComponent<HouseWall>().Next;

		Open(level, 1);
		Scene.Frames(200);

		// House 0's last floor burns, leaving no top at all (null). House 1 loses its roof and the
		// floor below it, and a Fire clone stands where that floor was.
		Assert.Null(level.NowRoofs[0]);
		Assert.False(roof.activeSelf);
		Assert.False(floor.activeSelf);
		Assert.Equal("Fire(Clone)", level.NowRoofs[1].name);
		Assert.Equal(floor.transform.position, level.NowRoofs[1].transform.position);
	}

	[Fact]
	public void EngineersRebuildTheFloorUnderTheFireOfTheHouseTheyReach()
	{
		LevelCreate level = RoundWithBox(1);
		// After two hits, house 0's top is a fire. HiddenWall is the floor that the fire replaced,
		// and it is what the engineers restore.
		GameObject fire = level.NowRoofs[0], floor = fire.GetComponent<HouseWall>().HiddenWall;
		int walls = level.Number_of_wall;
		Open(level, 6);
		Scene.Frames(3);
		// The walking engineers are reached through the Next of the Engineers clone, three frames
		// after the box opens.
		GameObject engineers = GameObject.Find("Engineers(Clone)").GetComponent<SubmitGO>().Next;

		// Touching the house top rebuilds it within one frame: the floor comes back, the fire
		// goes, a top stands again at (-16, -3), and Number_of_wall rises by one.
		Host.Touch(engineers.GetComponent<Collider2D>(), Top(level, 0));
		Host.Frame();

		Assert.True(floor.activeSelf);
		Assert.False(fire.activeSelf);
		Assert.Equal(new Vector3(-16, -3), level.NowRoofs[0].transform.position);
		Assert.Equal(walls + 1, level.Number_of_wall);
	}

	[Theory]
	[InlineData(2, "Up", 1)]
	[InlineData(7, "Down", -1)]
	public void TheWhirlwindLiftsALowPlaneAStepAndTheMagnetPullsItDown(int bonus, string mover, int step)
	{
		// Height 7 comes from the four laps flown in RoundWithBox. The whirlwind (bonus 2) raises
		// the plane to 8 using the "Up" object, and the magnet (bonus 7) lowers it to 6 using
		// "Down".
		LevelCreate level = RoundWithBox(1, 1, 4);
		Aircraft air = level.MyAir.GetComponent<Aircraft>();
		Assert.Equal(7, air.NowHeight);

		Open(level, bonus);
		Scene.Frames(150);

		Assert.Equal(7 + step, air.NowHeight);
		Assert.True(GameObject.Find(mover).GetComponent<Animator>().enabled);
		Scene.Frames(60);
		Assert.False(GameObject.Find(mover).GetComponent<Animator>().enabled);
	}

	[Theory]
	[InlineData(4, 0, 1, "Sorpresa", "El logro desbloqueado")]
	[InlineData(1, 1, 0, null, null)]
	public void TheFirstBoxABombOpensGrantsSurpriseOnceSavedAndAnnounced(int lang, int saved, int slot, string name, string body)
	{
		// Rows: lang 4 with Surprise unsaved shows the Spanish texts in slot 1. With Surprise
		// already saved as 1, nothing is shown.
		LevelCreate level = RoundWithBox(1, lang);
		// The saved Surprise value is written after the round is built but before the box is
		// opened.
		PlayerPrefs.SetInt("Surprise", saved);
		Posts nameAchiv = GameObject.Find("NameAchiv").GetComponent<Posts>();
		Posts bodyAchiv = GameObject.Find("BodyAchiv").GetComponent<Posts>();

		Bomb(level.BonusB.GetComponent<Collider2D>());

		// Either way Surprise ends as 1, but the pop-ups start only when it was not saved before.
		Assert.Equal(1, PlayerPrefs.GetInt("Surprise"));
		Assert.Equal(name != null, nameAchiv.Go);
		Assert.Equal(name != null, bodyAchiv.Go);
		if (name == null) return;
		Assert.Equal(name, Slot(nameAchiv, slot).text);
		// TextPosts_S in the same slot carries the same name as TextPosts.
		Assert.Equal(name, nameAchiv.TextPosts_S[slot].GetComponent<TextMesh>().text);
		Assert.Equal(body, Slot(bodyAchiv, slot).text);
		Assert.False(nameAchiv.TextPosts[1 - slot].activeSelf);
		Assert.True(nameAchiv.TextPosts[slot].activeSelf);
		// The name has faded in above 0.9 alpha by 60 frames. By 240 frames both pop-ups have
		// stopped and the text alpha is at or below 0.
		Scene.Frames(60);
		Assert.True(Slot(nameAchiv, slot).color.a > 0.9f);
		Scene.Frames(180);
		Assert.False(nameAchiv.Go);
		Assert.False(bodyAchiv.Go);
		Assert.True(Slot(nameAchiv, slot).color.a <= 0f);
	}

	[Fact]
	public void AchievementsGrantedWhileOneIsShownFollowItOnTheSamePopUps()
	{
		LevelCreate level = Round(1);
		// All ten _bonusActive flags are set before the first frame. Dropping a box then grants
		// present_box, and its pop-up is already showing when the box is bombed.
		for (int i = 1; i < 11; i++) PlayerPrefs.SetInt("_bonusActive" + i, 1);
		Host.Frame();
		Over(-16);
		Bomb(Top(level, 0));
		Bomb(Top(level, 0));
		Host.Frame();
		Posts nameAchiv = GameObject.Find("NameAchiv").GetComponent<Posts>();
		Posts bodyAchiv = GameObject.Find("BodyAchiv").GetComponent<Posts>();
		Assert.Equal(1, PlayerPrefs.GetInt("present_box"));
		Assert.Equal("Present box", Slot(nameAchiv, 0).text);

		// Surprise is granted while present_box is still on screen. It is saved at once but
		// queued, with Memory at 1, and the pop-up keeps its current text.
		Bomb(level.BonusB.GetComponent<Collider2D>());

		Assert.Equal(1, PlayerPrefs.GetInt("Surprise"));
		Assert.Equal("Present box", Slot(nameAchiv, 0).text);
		Assert.Equal(1, nameAchiv.Memory);
		// About 230 frames later the queued Surprise takes over the same pop-ups. Both pop-ups
		// stop about 200 frames after that.
		Scene.Frames(230);
		Assert.True(nameAchiv.Go);
		Assert.Equal("Surprise", Slot(nameAchiv, 0).text);
		Assert.Equal("Achievement unlocked", Slot(bodyAchiv, 0).text);
		Scene.Frames(200);
		Assert.False(nameAchiv.Go);
		Assert.False(bodyAchiv.Go);
	}
}
