/*
 * Builds the main menu piece by piece and checks menu start, panel opening and closing, round
 * tiles, boss icons, the reset-progress dialog and the quit dialog. Base resets the host and
 * preferences and lays down the music and language components that every test in the partial class
 * reads through the static music and langs fields. Fill then fills each script's empty public
 * slots by reflection, and small builders for buttons, tiles, bosses and dialogs sit on top of
 * these. Input goes through Press, Click and Until, which advance whole frames, so each assertion
 * sees the state after those frames.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Menu jobs J3-J8: menu start, panels, round tiles, boss icons, reset and quit dialogs.
public partial class MenuTests
{
	/// <summary>
	/// Set by every Base call and read by the helpers, so Base must run before anything that
	/// touches Sfx, Tune or the language tables.
	/// </summary>
	static MusicGame music;
	static Languages_Game langs;
	/// <summary>
	/// Each blank object Fill makes carries a text, sprite, collider, audio source, animator and
	/// particle system, so a script finds whichever component it looks up.
	/// </summary>
	static readonly Type[] Parts = { typeof(TextMesh), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(Animator), typeof(ParticleSystem) };

	/// <summary>
	/// Sfx is the Pause_Audio source that plays clicks and buzzes. Tune is the music object's own
	/// source.
	/// </summary>
	static AudioSource Sfx { get { return Src(music.Pause_Audio); } }
	static AudioSource Tune { get { return Src(music.gameObject); } }
	static AudioSource Src(GameObject go) { return go.GetComponent<AudioSource>(); }

	// "Music" (clips 10 s, menu music looping), Languages_Game (tables "<table><language>"), and
	// saved language, build 19, sound 0.25, music 0.5.
	static void Base(int lang)
	{
		// Later tests assert that keys such as _MyRound or _Aerobatics are absent. That relies on
		// Reset leaving no preferences from an earlier test.
		Host.Reset();
		// 19 counts as the current build: a saved 18 gets wiped by the menu start test, while 19
		// keeps the progress.
		PlayerPrefs.SetInt("_BuildNum", 19);
		PlayerPrefs.SetInt("_MyLang", lang);
		PlayerPrefs.SetFloat("_SoundVolume", 0.25f);
		PlayerPrefs.SetFloat("_MusicVolume", 0.5f);
		music = Scene.Music();
		Tune.loop = true;
		foreach (FieldInfo f in typeof(MusicGame).GetFields())
			if (f.FieldType == typeof(AudioClip)) ((AudioClip)f.GetValue(music)).length = 10;
		langs = Scene.Make("Languages_Game", typeof(Languages_Game)).GetComponent<Languages_Game>();
		foreach (FieldInfo f in typeof(Languages_Game).GetFields())
			if (f.FieldType == typeof(string[])) f.SetValue(langs, Enumerable.Range(0, 5).Select(i => f.Name + i).ToArray());
		// Seven labels per set, matching the indexes 0..6 that Label reads.
		langs.LanguagesSettings = new GameObject[7];
		langs.LanguagesSettingsReserve = new GameObject[7];
		Fill(langs);
	}

	// Fills a script's empty inspector slots (objects, sprites, clips) with blank parts.
	static T Fill<T>(T m) where T : Component
	{
		// Only the public fields of T as written at the call are read.
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			// Blank objects are named "<object>.<field>", with the index appended for array
			// elements.
			string n = m.name + "." + f.Name;
			object v = f.GetValue(m);
			Array a = v as Array;
			// Only null slots are filled, so references set before the call stay. That is why
			// tests first assign arrays of a given length, such as new GameObject[13], and let
			// Fill fill each element.
			if (v == null && f.FieldType == typeof(GameObject)) f.SetValue(m, Scene.Make(n, Parts));
			else if (v == null && f.FieldType == typeof(Sprite)) f.SetValue(m, new Sprite { name = n });
			else if (v == null && f.FieldType == typeof(AudioClip)) f.SetValue(m, new AudioClip { name = f.Name, length = 10 });
			else if (a is GameObject[] || a is Sprite[])
				for (int i = 0; i < a.Length; i++)
					if (a.GetValue(i) == null) a.SetValue(a is Sprite[] ? new Sprite { name = n + i } : (object)Scene.Make(n + i, Parts), i);
		}
		// Returning m allows chains such as Fill(x).Field.SetActive(false).
		return m;
	}

	static GameObject Button(string name, float x = 1)
	{
		// A sprite and a collider are all that On and Shown need.
		GameObject go = Scene.Make(name, typeof(SpriteRenderer), typeof(BoxCollider2D));
		// The x position decides the click's pan: x -1 or -2 gives -0.8, and x 1 gives 0.8 in
		// these tests.
		go.transform.position = new Vector3(x, 0);
		return go;
	}

	static GameObject Hidden(string name, params Type[] parts)
	{
		GameObject go = Scene.Make(name, parts);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// On and Shown read the collider and the sprite renderer, not activeSelf, so a button can be
	/// active yet unclickable or invisible.
	/// </summary>
	static bool On(GameObject go) { return go.GetComponent<BoxCollider2D>().enabled; }
	static bool Shown(GameObject go) { return go.GetComponent<SpriteRenderer>().enabled; }
	static Sprite SpriteOf(Component c) { return c.GetComponent<SpriteRenderer>().sprite; }

	static void Press(KeyCode key)
	{
		// The key is held for one frame and released on the next, so each press costs two frames
		// and both key-down and key-up are seen.
		Host.Press(key); Host.Frame();
		Host.Release(key); Host.Frame();
	}

	static void Click(GameObject go)
	{
		// The pointer is set before the press so that the mouse click lands on go.
		Host.Pointer = go;
		Press(KeyCode.Mouse0);
	}

	static void Until(Func<bool> done)
	{
		for (int i = 0; !done(); i++)
		{
			// Stops after 3000 frames with a failure, so a stalled fade or flight fails instead of
			// looping forever.
			Assert.True(i < 3000, "never happened");
			Host.Frame();
		}
	}

	static Game_DB Db()
	{
		Game_DB db = Scene.Make("Game_DB", typeof(Game_DB)).GetComponent<Game_DB>();
		// Twenty-five level slots.
		db.dataLevels = new int[25];
		// The bonus tile is round 25. A locked round 25 tile stays silent when clicked, unlike
		// round 5.
		db.Pero = Tile("Pero", 25).gameObject;
		return Fill(db);
	}

	static NewRound_b Tile(string name, int round, float x = 1)
	{
		NewRound_b t = Button(name, x).AddComponent<NewRound_b>();
		t.MyRound = t.MinHouse = round;
		// MinHouse is the round and MaxHouse is two more: round 4 saves 4 and 6 in J5.
		t.MaxHouse = round + 2;
		t.MaxWall = 1;
		// Five star sprites indexed by the saved star count: _Level1 = 3 shows starsOpen[3].
		t.starsOpen = new Sprite[5];
		return Fill(t);
	}

	static Boss_b Boss(int nameLevel, int bossRound)
	{
		Boss_b b = Button("Boss" + nameLevel).AddComponent<Boss_b>();
		// BossLevel is 8 + nameLevel, so boss 1 saves 9.
		b.nameLevel = nameLevel; b.BossRound = bossRound; b.BossLevel = 8 + nameLevel;
		b.BossSprite = new Sprite[4];
		return Fill(b);
	}

	// Play, Settings, Info and Exit.
	static GameObject[] MainButtons()
	{
		// Play sits at x -2 and the other buttons at x 1.
		return new[] { Button("Play", -2), Button("Settings"), Button("Info"), Button("Exit") };
	}

	/// <summary>
	/// Set by Dialog and shared by the reset and quit tests.
	/// </summary>
	static GameObject dialog, yes, no;

	// The hidden confirm dialog with its Yes and No (Questionnaire_b 0 and 1).
	static void Dialog(GameObject[] main, GameObject card)
	{
		dialog = Hidden("Dialog");
		GameObject[] answers = { yes = Button("Yes"), no = Button("No") };
		for (int i = 0; i < 2; i++)
		{
			Questionnaire_b q = answers[i].AddComponent<Questionnaire_b>();
			q.transform.parent = dialog.transform;
			// Yes gets MyName 0 and No gets 1. The quit dialog passes no card.
			q.MyName = i; q.Questionnaire = dialog; q.ColliderOff = main; q.Card_default = card;
		}
	}

	// J3
	[Fact]
	public void MenuStartShowsSavedProgressTheBonusTileMenuMusicAndTheScore()
	{
		Base(1);
		PlayerPrefs.SetInt("_NowOpenRound", 2);
		PlayerPrefs.SetInt("_Level1", 3);
		PlayerPrefs.SetInt("_Pero", 1);
		PlayerPrefs.SetInt("_MyScore", 1200);
		Game_DB db = Db();
		NewRound_b open = Tile("Round1", 1), locked = Tile("Round3", 3);
		TextMesh score = Scene.Make("Score", typeof(TextMesh), typeof(ShowMyScore)).GetComponent<TextMesh>();

		Host.Frame();

		// With _NowOpenRound 2, round 1 opens and round 3 stays locked with no sprite.
		Assert.True(open.OpenRaund);
		Assert.Same(open.ActiveSprite, SpriteOf(open));
		Assert.Same(open.starsOpen[3], SpriteOf(open.Stars.transform));
		Assert.False(locked.OpenRaund);
		Assert.Null(SpriteOf(locked));
		// _Pero 1 opens, shows and enables the bonus tile. The next test shows 2 hiding it.
		Assert.True(db.Pero.GetComponent<NewRound_b>().OpenRaund && Shown(db.Pero) && On(db.Pero));
		Assert.Same(music.musicMenu, Tune.clip);
		Assert.True(Tune.isPlaying);
		Assert.Equal("1200", score.text);
	}

	[Fact]
	public void TheBonusTileAndTheScoreStayHiddenUntilEarned()
	{
		Base(1);
		PlayerPrefs.SetInt("_Pero", 2);
		Game_DB db = Db();
		TextMesh score = Scene.Make("Score", typeof(TextMesh), typeof(ShowMyScore)).GetComponent<TextMesh>();
		// With no _MyScore saved, the "0" is cleared to "".
		score.text = "0";

		Host.Frame();

		Assert.False(db.Pero.GetComponent<NewRound_b>().OpenRaund || Shown(db.Pero));
		Assert.Equal("", score.text);
	}

	// A new build number wipes the save; the volumes and the language survive.
	[Theory]
	[InlineData(19, 3, 2)]
	[InlineData(18, 3, 0)]
	public void ANewBuildWipesTheProgressButKeepsTheSettings(int build, int lang, int progress)
	{
		Base(3);
		PlayerPrefs.SetInt("_BuildNum", build);
		PlayerPrefs.SetInt("_NowOpenRound", 2);
		Db();

		// Two frames let the build check wipe the save and rewrite _BuildNum as 19.
		Scene.Frames(2);

		Assert.Equal(progress, PlayerPrefs.GetInt("_NowOpenRound"));
		Assert.Equal(lang, PlayerPrefs.GetInt("_MyLang"));
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("_SoundVolume"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("_MusicVolume"));
		Assert.Equal(19, PlayerPrefs.GetInt("_BuildNum"));
	}

	// J4
	[Fact]
	public void PanelsOpenOnClickAndCloseOnEscapeSwitchingTheButtonsBehind()
	{
		Base(1);
		GameObject[] main = MainButtons();
		GameObject levels = Hidden("Levels");
		Jump_b play = main[0].AddComponent<Jump_b>();
		play.Main = play.NotSound = true;
		play.Where = levels;
		PC_button light = Fill(main[0].AddComponent<PC_button>());
		Jump_b back = Button("Back").AddComponent<Jump_b>();
		back.transform.parent = levels.transform;
		back.From = levels;
		back.Esc = back.YesSound = true;
		GameObject waves = new GameObject("Waves");
		GameObject[] sounds = { Scene.Make("BigSu", typeof(AudioSource)), Scene.Make("Ship", typeof(AudioSource)), Scene.Make("Sea", typeof(AudioSource)) };
		foreach (Jump_b b in new[] { play, back })
		{
			b.Play = main[0]; b.Settings = main[1]; b.Info = main[2]; b.Exit = main[3];
			b.Waves = waves;
			b.BigSu = sounds[0]; b.AudioObj = sounds[1]; b.AudioSea = sounds[2];
			Fill(b);
		}
		cursorAnim cursor = Scene.Make("Cursor", typeof(cursorAnim)).GetComponent<cursorAnim>();
		cursor.Cursors = new[] { new Texture2D(), new Texture2D() };

		// Only a key-down and one frame, no release, so the pressed sprite NormA can still be
		// seen.
		Host.Pointer = main[0];
		Host.Frame();
		Assert.Same(light.NormSpr, SpriteOf(light));
		Host.Press(KeyCode.Mouse0);
		Host.Frame();

		Assert.True(levels.activeSelf);
		Assert.False(waves.activeSelf);
		Assert.DoesNotContain(main, On);
		Assert.Same(light.NormA, SpriteOf(light));
		Assert.Same(music.Click, Sfx.clip);
		Assert.True(Sfx.isPlaying);
		Assert.Equal(-0.8f, Sfx.panStereo);
		// While a panel is open, the carrier and ship sounds are at 0. Escape restores them to the
		// 0.25 sound volume.
		Assert.Equal(0f, Src(sounds[0]).volume);
		Assert.Equal(0f, Src(music.MainShip_Audio).volume);
		Assert.Same(cursor.Cursors[0], Cursor.texture);
		Scene.Frames(5);
		// Five frames later the cursor has moved on to its second texture.
		Assert.Same(cursor.Cursors[1], Cursor.texture);

		Press(KeyCode.Escape);

		Assert.False(levels.activeSelf);
		Assert.True(waves.activeSelf);
		Assert.All(main, b => Assert.True(On(b)));
		Assert.Equal(0.25f, Src(sounds[2]).volume);
		Assert.Equal(0.25f, Src(music.MainShip_Audio).volume);
	}

	// J5
	[Fact]
	public void AnOpenRoundTileSavesTheRoundAndLoadsTheLoadingScreen()
	{
		Base(1);
		PlayerPrefs.SetInt("_NowOpenRound", 4);
		PlayerPrefs.SetInt("_fastLevel", 1);
		Db();
		// At x -1 the tile's click pans to -0.8. _fastLevel is reset to 0 on load.
		NewRound_b tile = Tile("Round4", 4, -1);
		Host.Frame();

		Click(tile.gameObject);

		// 3 is the level loaded for the loading screen. -1 means nothing loaded.
		Assert.Equal(3, Host.LoadedLevel);
		Assert.Equal(4, PlayerPrefs.GetInt("_MyRound"));
		Assert.Equal(4, PlayerPrefs.GetInt("_MinHouse"));
		Assert.Equal(6, PlayerPrefs.GetInt("_MaxHouse"));
		Assert.Equal(1, PlayerPrefs.GetInt("_MaxWall"));
		Assert.Equal(0, PlayerPrefs.GetInt("_fastLevel"));
		Assert.Same(music.Click, Sfx.clip);
		Assert.Equal(-0.8f, Sfx.panStereo);
	}

	[Theory]
	[InlineData(5, "ErrorSound")]
	[InlineData(25, null)]
	public void ALockedTileLoadsNothingAndOnlyARoundBuzzes(int round, string sound)
	{
		// With round 4 open, round 5 buzzes ErrorSound, while the round 25 bonus tile makes no
		// sound. Both tiles sit at x 1 and pan to 0.8.
		Base(1);
		PlayerPrefs.SetInt("_NowOpenRound", 4);
		Db();
		NewRound_b tile = Tile("Tile", round);
		Host.Frame();

		Click(tile.gameObject);

		Assert.Equal(-1, Host.LoadedLevel);
		Assert.False(PlayerPrefs.HasKey("_MyRound"));
		Assert.Equal(sound, Sfx.isPlaying ? Sfx.clip.name : null);
		Assert.Equal(0.8f, Sfx.panStereo);
	}

	// J6
	[Fact]
	public void AnOpenBossIconSavesTheBossAndLoadsTheLoadingScreen()
	{
		Base(1);
		PlayerPrefs.SetInt("_NowOpenRound", 6);
		Db();
		Boss_b boss = Boss(1, 5);
		Host.Frame();
		// Round 6 is past the boss's round 5, so the open sprite 1 shows.
		Assert.Same(boss.BossSprite[1], SpriteOf(boss));

		Click(boss.gameObject);

		Assert.Equal(9, PlayerPrefs.GetInt("_BossLevel"));
		Assert.Equal(3, Host.LoadedLevel);
	}

	// Sprites: 0 locked, 1 open, 2 beaten, 3 far; the boss of round 5, area 1, after round 4 (stars).
	[Theory]
	[InlineData(0, 1, 0, 2, true)]
	[InlineData(5, 0, 1, 0, false)]
	[InlineData(4, 0, 0, 3, false)]
	[InlineData(4, 0, 1, 0, false)]
	[InlineData(5, 0, 1, 1, true, 2)]
	public void BossIconsShowTheProgressAndOnlyOpenOnesLoad(int nowOpen, int beaten, int area, int sprite, bool loads, int stars = 0)
	{
		// Row by row: open 0 but beaten shows beaten (2) and loads. Open 5 in area 1 with round 4
		// unstarred stays locked (0). Open 4 in area 0 shows far (3). Open 4 in area 1 is locked.
		// Open 5 in area 1 with 2 stars on round 4 opens (1) and loads boss level 9.
		Base(1);
		PlayerPrefs.SetInt("_NowOpenRound", nowOpen);
		PlayerPrefs.SetInt("BossYes1", beaten);
		PlayerPrefs.SetInt("_L1", area);
		PlayerPrefs.SetInt("_Level4", stars);
		Db();
		Boss_b boss = Boss(1, 5);
		// Round 4 is the one whose stars gate the boss.
		boss.lastLevel = 4;
		Host.Frame();
		Assert.Same(boss.BossSprite[sprite], SpriteOf(boss));

		Click(boss.gameObject);

		Assert.Equal(loads ? 3 : -1, Host.LoadedLevel);
		Assert.Equal(loads ? 9 : 0, PlayerPrefs.GetInt("_BossLevel"));
		if (!loads) Assert.Same(music.ErrorSound, Sfx.clip);
	}

	// J7
	static Card_default ResetCard(NewRound_b[] rounds, Boss_b boss)
	{
		Card_default card = Button("Reset").AddComponent<Card_default>();
		card.Rounds = rounds.Select(r => r.gameObject).ToArray();
		card.Stars = rounds.Select(r => r.Stars).ToArray();
		card.totalRound = rounds.Length;
		card.Boss = new[] { boss.gameObject };
		card.totalBoss = 1;
		card.Cards = new GameObject[12]; card.Cheats = new GameObject[3]; card.ColliderOff = new GameObject[14];
		// Fresh main buttons go to the dialog. Card_default is given the card so that the answers
		// can return to it.
		Dialog(MainButtons(), card.gameObject);
		card.Questionnaire = dialog; card.QuestionnaireYes = yes; card.QuestionnaireNo = no;
		return Fill(card);
	}

	[Fact]
	public void ResetProgressAsksThenWipesAndClosesEveryRoundAndBoss()
	{
		Base(3);
		PlayerPrefs.SetInt("_NowOpenRound", 6);
		PlayerPrefs.SetInt("BossYes1", 1);
		Db();
		NewRound_b[] rounds = { Tile("Round0", 0), Tile("Round1", 1) };
		Boss_b boss = Boss(1, 5);
		Card_default card = ResetCard(rounds, boss);
		Host.Frame();

		Click(card.gameObject);
		Assert.True(dialog.activeSelf);
		Assert.False(On(card.ColliderOff[13]));
		// Language 3 picks "ResetProgressText3" and "ExitReset3".
		Assert.Equal("ResetProgressText3", Scene.TextOf(card.Head));
		Assert.Equal("ExitReset3", Scene.TextOf(card.LangExitEng));
		Click(yes);

		Assert.False(dialog.activeSelf);
		Assert.True(On(card.ColliderOff[13]));
		Assert.Equal(0, PlayerPrefs.GetInt("_NowOpenRound"));
		Assert.Equal(0, PlayerPrefs.GetInt("BossYes1"));
		// The wipe keeps the language and both volumes, like the new-build wipe.
		Assert.Equal(3, PlayerPrefs.GetInt("_MyLang"));
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("_SoundVolume"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("_MusicVolume"));
		Assert.False(rounds[1].OpenRaund);
		Assert.Same(rounds[1].DeActiveSprite, SpriteOf(rounds[1]));
		Assert.Same(boss.BossSprite[3], SpriteOf(boss));

		// After the wipe, both the boss and the former round 1 tile refuse to load.
		Click(boss.gameObject);
		Click(rounds[1].gameObject);
		Assert.Equal(-1, Host.LoadedLevel);
		Assert.Same(music.ErrorSound, Sfx.clip);
	}

	// J8
	static MainExit Quit(GameObject button, GameObject[] main)
	{
		MainExit exit = button.AddComponent<MainExit>();
		exit.Play = main[0]; exit.ColliderOff = main;
		exit.Questionnaire = dialog; exit.QuestionnaireYes = yes; exit.QuestionnaireNo = no;
		return Fill(exit);
	}

	[Fact]
	public void EscapeOnTheMainMenuAsksToQuitAndYesQuits()
	{
		Base(2);
		GameObject[] main = MainButtons();
		Dialog(main, null);
		MainExit exit = Quit(main[3], main);
		Host.Frame();

		// Escape opens the quit dialog without a click, turning off every main collider.
		Press(KeyCode.Escape);
		Assert.True(dialog.activeSelf);
		Assert.DoesNotContain(main, On);
		// Language 2 hides the English text and writes "Exit2" into the other text.
		Assert.False(exit.LangExitEng.activeSelf);
		Assert.Equal("Exit2", Scene.TextOf(exit.LangExitEsp));
		Assert.Same(music.Click, Sfx.clip);
		Click(yes);

		Assert.True(Host.QuitCalled);
	}

	// No closes either dialog and gives the buttons behind back, changing nothing.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void NoClosesTheDialogAndRestoresTheButtons(bool reset)
	{
		Base(1);
		PlayerPrefs.SetInt("_NowOpenRound", 6);
		Db();
		NewRound_b round = Tile("Round1", 1);
		Card_default card = ResetCard(new[] { round }, Boss(1, 5));
		// The quit button shares the main buttons the dialog got from ResetCard, so
		// exit.ColliderOff[0] is that dialog's Play button. card.ColliderOff[0] is a blank from
		// Fill.
		MainExit exit = Quit(Button("Quit"), no.GetComponent<Questionnaire_b>().ColliderOff);
		GameObject button = reset ? card.gameObject : exit.gameObject;
		GameObject behind = reset ? card.ColliderOff[0] : exit.ColliderOff[0];
		Host.Frame();

		Click(button);
		Assert.False(On(behind));
		Click(no);

		Assert.False(dialog.activeSelf);
		Assert.True(On(behind));
		Assert.False(Host.QuitCalled);
		// No leaves the progress untouched: round 6 stays open and round 1 stays unlocked.
		Assert.Equal(6, PlayerPrefs.GetInt("_NowOpenRound"));
		Assert.True(round.OpenRaund);
	}
}
