/*
 * Runs the loading screen LoadScrean and checks what it leaves for the next scene: the saved house
 * and wall limits, the upgrade flags, the titles in GamePrefabs.TempLevelText, the area art and
 * music, and the scene index Host loads. Each test resets Host, saves the round, language, score
 * and area progress, builds the screen with Loading, runs one frame and reads the saved prefs and
 * the labels kept in text. The last test then builds a level through LevelStartTests to check that
 * the level reads what the screen wrote.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// J15: the loading screen (LoadScrean) writes the round and loads its scene; the level reads it.
public class LoadingTests
{
	/// <summary>
	/// Saved returns the flags in this order, so a position in each expected array or string like
	/// "11000" names a flag.
	/// </summary>
	static readonly string[] Flags = { "The_key_to_the_boss", "Flaps", "Superior_shell", "Tank", "Bomb_door" };

	// The labels by field name (GameScoreEng0 for arrays), kept since the load destroys their objects.
	static Dictionary<string, TextMesh> text;

	/// <summary>The loading scene: LoadScrean with its labels, five hidden upgrade icons, each title
	/// array as its name plus the language index, and limits MinHouse i%4, MaxHouse 6+i%6, MaxWall 2+i%7.</summary>
	static LoadScrean Loading()
	{
		LevelStartTests.Kept();
		LoadScrean ls = Scene.Make("LoadScrean", typeof(SpriteRenderer), typeof(LoadScrean)).GetComponent<LoadScrean>();
		text = new Dictionary<string, TextMesh>();
		// Every GameObject field becomes a label. Each GameObject[] field except Achievement
		// becomes a pair suffixed 0 and 1. Each string[] field except langScore gets five entries,
		// name plus index, so language 1 reads for example "Sunset1".
		foreach (FieldInfo f in typeof(LoadScrean).GetFields())
		{
			if (f.FieldType == typeof(GameObject))
			{
				f.SetValue(ls, Scene.Text(f.Name));
				text[f.Name] = ((GameObject)f.GetValue(ls)).GetComponent<TextMesh>();
			}
			else if (f.FieldType == typeof(GameObject[]) && f.Name != "Achievement")
			{
				GameObject[] pair = { Scene.Text(f.Name + 0), Scene.Text(f.Name + 1) };
				f.SetValue(ls, pair);
				text[f.Name + 0] = pair[0].GetComponent<TextMesh>();
				text[f.Name + 1] = pair[1].GetComponent<TextMesh>();
			}
			else if (f.FieldType == typeof(string[]) && f.Name != "langScore")
				f.SetValue(ls, Enumerable.Range(0, 5).Select(i => f.Name + i).ToArray());
		}
		// There are 26 entries, for rounds 0 to 25. For round 7: MinHouse 7 % 4 = 3, MaxHouse 6 +
		// 7 % 6 = 7 and MaxWall 2 + 7 % 7 = 2, the values the first test expects.
		ls.MinHouse = Enumerable.Range(0, 26).Select(i => i % 4).ToArray();
		ls.MaxHouse = Enumerable.Range(0, 26).Select(i => 6 + i % 6).ToArray();
		ls.MaxWall = Enumerable.Range(0, 26).Select(i => 2 + i % 7).ToArray();
		ls.Achievement = Enumerable.Range(0, 5).Select(i => Scene.Make("Upgrade" + i)).ToArray();
		foreach (GameObject a in ls.Achievement) a.SetActive(false);
		return ls;
	}

	static int[] Saved() { return Flags.Select(f => PlayerPrefs.GetInt(f)).ToArray(); }

	static GamePrefabs Prefabs() { return GameObject.Find("Prefabs").GetComponent<GamePrefabs>(); }

	static MusicGame Music() { return GameObject.Find("Music").GetComponent<MusicGame>(); }

	[Fact]
	public void LoadingScreenWritesTheRoundAndLoadsItsArea()
	{
		Host.Reset();
		// Round 7 is the third round of area 1 (rounds 5 to 9), so the test expects scene 4,
		// levelpack2, mission1 and the body "NameLevel1 3". _L2 = 3 turns on the first three
		// upgrades.
		PlayerPrefs.SetInt("_MyRound", 7);
		PlayerPrefs.SetInt("_MyLang", 1);
		PlayerPrefs.SetInt("_MyScore", 1234);
		PlayerPrefs.SetInt("_L2", 3);
		LoadScrean ls = Loading();
		SpriteRenderer art = ls.GetComponent<SpriteRenderer>();

		Host.Frame();

		Assert.Equal(new[] { 3, 7, 2 }, new[] { "_MinHouse", "_MaxHouse", "_MaxWall" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.Equal("ShortPastry1", text["Text1_S"].text);
		Assert.Equal("NameLevel1 3", text["Body1"].text);
		// Language 1 uses the layout-1 labels, so the layout-2 labels are emptied.
		Assert.Equal("", text["Text2"].text);
		Assert.Equal(new[] { "ShortPastry1", "NameLevel1 3" }, Prefabs().TempLevelText);
		Assert.Equal("mission1", art.sprite.name);
		Assert.Equal(new[] { 1, 1, 1, 0, 0 }, Saved());
		Assert.Equal(new[] { true, true, true, false, false }, ls.Achievement.Select(a => a.activeSelf));
		Assert.Equal("Score:", text["GameNameScoreEng0"].text);
		Assert.Equal("1234", text["GameScoreEng1"].text);
		Assert.Equal("levelpack2", Music().musicLevel.name);
		AudioSource source = Music().GetComponent<AudioSource>();
		Assert.Contains(source.clip, Music().SmallMusic);
		Assert.True(source.isPlaying);
		Assert.Equal(4, Host.LoadedLevel);
		// A destroyed Unity object tests false, so this checks that the screen's object is gone
		// after the load.
		Assert.False(ls);
	}

	// Area a's upgrades come from "_La", saved here as a, so an area turns on its first a upgrades.
	static void SaveAreaProgress()
	{
		for (int a = 1; a <= 5; a++) PlayerPrefs.SetInt("_L" + a, a);
	}

	[Theory]
	[InlineData(0, 2, 0, "levelpack1", "Hayfield1", "NameLevel1 1")]
	[InlineData(4, 2, 0, "levelpack1", "Hayfield1", "NameLevel1 5")]
	[InlineData(5, 4, 1, "levelpack2", "ShortPastry1", "NameLevel1 1")]
	[InlineData(9, 4, 1, "levelpack2", "ShortPastry1", "NameLevel1 5")]
	[InlineData(10, 5, 2, "levelpack3", "Snowball1", "NameLevel1 1")]
	[InlineData(14, 5, 2, "levelpack3", "Snowball1", "NameLevel1 5")]
	[InlineData(15, 6, 3, "levelpack4", "Sunset1", "NameLevel1 1")]
	[InlineData(19, 6, 3, "levelpack4", "Sunset1", "NameLevel1 5")]
	[InlineData(20, 7, 4, "levelpack5", "AThreatFromSpace1", "NameLevel1 1")]
	[InlineData(24, 7, 4, "levelpack5", "AThreatFromSpace1", "NameLevel1 5")]
	public void EachRoundLoadsItsAreaSceneWithItsMusicArtTitlesAndUpgrades(int round, int scene, int area, string clip, string title, string body)
	{
		Host.Reset();
		PlayerPrefs.SetInt("_MyRound", round);
		PlayerPrefs.SetInt("_MyLang", 1);
		SaveAreaProgress();
		LoadScrean ls = Loading();
		SpriteRenderer art = ls.GetComponent<SpriteRenderer>();

		Host.Frame();

		Assert.Equal(scene, Host.LoadedLevel);
		Assert.Equal(clip, Music().musicLevel.name);
		Assert.Equal("mission" + area, art.sprite.name);
		Assert.Equal(new[] { title, body }, Prefabs().TempLevelText);
		Assert.Equal(body, text["Body1_S"].text);
		Assert.Equal(Enumerable.Range(0, 5).Select(i => i <= area ? 1 : 0), Saved());
		Assert.Equal(ls.MaxWall[round], PlayerPrefs.GetInt("_MaxWall"));
	}

	[Fact]
	public void BonusRoundLoadsTheFifthSceneWithOnlyTheBombDoorAndNoScore()
	{
		Host.Reset();
		PlayerPrefs.SetInt("_MyRound", 25);
		PlayerPrefs.SetInt("_MyLang", 1);
		PlayerPrefs.SetInt("_MyScore", 1234);
		SaveAreaProgress();
		LoadScrean ls = Loading();
		SpriteRenderer art = ls.GetComponent<SpriteRenderer>();

		Host.Frame();

		// Round 25 loads scene 5 with its own music and an empty body. Only Bomb_door is set, and
		// the score labels are emptied.
		Assert.Equal(5, Host.LoadedLevel);
		Assert.Equal("chaika_level", Music().musicLevel.name);
		Assert.Equal("mission5", art.sprite.name);
		Assert.Equal(new[] { "BonusLevel1", "" }, Prefabs().TempLevelText);
		Assert.Equal("BonusLevel1", text["Text1"].text);
		Assert.Equal("", text["GameScoreEng0"].text);
		Assert.Equal("", text["GameNameScoreEng1"].text);
		Assert.Equal(new[] { 0, 0, 0, 0, 1 }, Saved());
		Assert.Equal(ls.MinHouse[25], PlayerPrefs.GetInt("_MinHouse"));
	}

	[Theory]
	[InlineData(4, 1, "boss1", "Hayfield1")]
	[InlineData(9, 2, "boss2", "ShortPastry1")]
	[InlineData(10, 3, "boss3", "Snowball1")]
	[InlineData(11, 4, "boss4", "Sunset1")]
	[InlineData(12, 5, "boss5", "AThreatFromSpace1")]
	public void ABossLoadsItsSceneWithItsAreaAndIsCleared(int boss, int area, string clip, string title)
	{
		Host.Reset();
		PlayerPrefs.SetInt("_MyRound", 2);
		PlayerPrefs.SetInt("_MyLang", 1);
		PlayerPrefs.SetInt("_BossLevel", boss);
		SaveAreaProgress();
		LoadScrean ls = Loading();
		SpriteRenderer art = ls.GetComponent<SpriteRenderer>();

		Host.Frame();

		// The saved boss value is itself the scene index and is reset to 0. The art and upgrades
		// follow the boss's area, with the first area upgrades on.
		Assert.Equal(boss, Host.LoadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("_BossLevel"));
		Assert.Equal(clip, Music().musicLevel.name);
		Assert.Equal("mission" + (area - 1), art.sprite.name);
		Assert.Equal(new[] { title, "BossLevel1" }, Prefabs().TempLevelText);
		Assert.Equal("BossLevel1", text["Body1"].text);
		Assert.Equal(Enumerable.Range(0, 5).Select(i => i < area ? 1 : 0), Saved());
	}

	[Theory]
	[InlineData(0, 0, "00000")]
	[InlineData(1, 0, "10000")]
	[InlineData(2, 0, "11000")]
	[InlineData(3, 0, "11100")]
	[InlineData(4, 0, "11110")]
	[InlineData(5, 0, "11111")]
	[InlineData(5, 1, "00000")]
	public void UpgradesFollowTheAreaProgressInOrderAndHardModeTakesThemAll(int progress, int hard, string expected)
	{
		Host.Reset();
		PlayerPrefs.SetInt("_MyRound", 12);
		PlayerPrefs.SetInt("_MyLang", 1);
		// Round 12 is in area 2, so it reads _L3. Every flag is saved as 1 beforehand, so the
		// expected zeros show the screen clearing them.
		PlayerPrefs.SetInt("_L3", progress);
		PlayerPrefs.SetInt("_Aerobatics", hard);
		foreach (string f in Flags) PlayerPrefs.SetInt(f, 1);
		LoadScrean ls = Loading();

		Host.Frame();

		Assert.Equal(expected, string.Concat(Saved()));
		Assert.Equal(expected, string.Concat(ls.Achievement.Select(a => a.activeSelf ? 1 : 0)));
	}

	[Theory]
	[InlineData(0, "1", "Eng", "Очки:")]
	[InlineData(2, "2", "Esp", "Punkte:")]
	[InlineData(3, "1", "Eng", "积点:")]
	[InlineData(4, "2", "Esp", "Puntos:")]
	public void TheLanguageChoosesTheLayoutAndScoreLabel(int language, string layout, string set, string label)
	{
		Host.Reset();
		PlayerPrefs.SetInt("_MyRound", 16);
		PlayerPrefs.SetInt("_MyLang", language);
		PlayerPrefs.SetInt("_MyScore", 77);
		Loading();
		// Setting every label to "old" shows which labels the screen writes; the unused set's
		// score keeps "old".
		foreach (TextMesh t in text.Values) t.text = "old";

		Host.Frame();

		// Languages 0 and 3 use layout 1 with the Eng score labels; 2 and 4 use layout 2 with Esp.
		// Round 16 is the second round of the Sunset area, which gives " 2".
		string other = layout == "1" ? "2" : "1";
		Assert.Equal("Sunset" + language, text["Text" + layout].text);
		Assert.Equal("NameLevel" + language + " 2", text["Body" + layout + "_S"].text);
		Assert.Equal("", text["Text" + other + "_S"].text);
		Assert.Equal("", text["Body" + other].text);
		Assert.Equal(label, text["GameNameScore" + set + "1"].text);
		Assert.Equal("77", text["GameScore" + set + "0"].text);
		Assert.Equal("old", text["GameScore" + (set == "Eng" ? "Esp" : "Eng") + "0"].text);
		Assert.Equal(new[] { "Sunset" + language, "NameLevel" + language + " 2" }, Prefabs().TempLevelText);
	}

	[Fact]
	public void TheLevelReadsWhatTheLoadingScreenWrote()
	{
		Host.Reset();
		// For round 6: MinHouse 2, MaxHouse 6 and MaxWall 8, so houses 2 to 6 are built. _L2 = 2
		// turns on only the boss key and Flaps.
		PlayerPrefs.SetInt("_MyRound", 6);
		PlayerPrefs.SetInt("_MyLang", 1);
		PlayerPrefs.SetInt("_L2", 2);
		PlayerPrefs.SetFloat("_MusicVolume", 1f);
		Loading();
		Host.Frame();
		Assert.Equal(4, Host.LoadedLevel);

		LevelCreate level = LevelStartTests.Level(2);
		PTC_main ptc = LevelStartTests.Ptc(level);
		Host.Frame();

		Assert.Equal(6, level.NowRound);
		for (int k = 0; k < 12; k++)
		{
			House house = level.Houses[k].GetComponent<House>();
			Assert.Equal(k >= 2 && k <= 6, house.gameObject.activeSelf);
			if (house.gameObject.activeSelf) Assert.InRange(house.Total_floor, 1, 7);
		}
		Assert.True(level.The_key_to_the_boss && level.Flaps);
		Assert.False(level.Superior_shell || level.Tank || level.Bomb_door);
		Assert.Equal("ShortPastry1", Scene.TextOf(ptc.TextEng));
		Assert.Equal("NameLevel1 2", Scene.TextOf(ptc.TextEngSBody));
		Assert.Equal(new[] { true, true, false, false, false }, ptc.Achievements.Select(a => a.activeSelf));

		LevelStartTests.ClickPlay(ptc);

		AudioSource source = Music().GetComponent<AudioSource>();
		Assert.Equal("levelpack2", source.clip.name);
		Assert.True(source.isPlaying);
		// The saved volume of 1.0 gives 0.6 once the round starts.
		Assert.Equal(0.6f, source.volume, 4);
	}
}
