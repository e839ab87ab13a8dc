using System;
using UnityEngine;

// The start: plays Unity's part for the start of a game. It builds the boot scene, plays frames
// until the game's code loads the menu, builds the menu's Game_DB and one round tile, clicks the
// tile, builds the loading screen and plays until the code loads the round's scene, printing what
// the code showed and saved at each step. Scene data (titles, limits) is the host's, as a scene
// file would hold it; everything printed after it is computed by the game's scripts.
static class Program
{
	static GameObject Make(string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	static GameObject Text(string name) { return Make(name, typeof(TextMesh)); }

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static string[] PerLanguage(string title)
	{
		string[] texts = new string[5];
		for (int i = 0; i < texts.Length; i++) texts[i] = title + " (language " + i + ")";
		return texts;
	}

	static int[] Fill(int value)
	{
		int[] values = new int[26];
		for (int i = 0; i < values.Length; i++) values[i] = value;
		return values;
	}

	static int PlayUntilLoaded(int frames)
	{
		int before = Host.LoadedLevel;
		for (int i = 0; i < frames && Host.LoadedLevel == before; i++)
		{
			Host.Frame();
		}
		Console.WriteLine("  the code loaded level " + Host.LoadedLevel);
		return Host.LoadedLevel;
	}

	static void Main()
	{
		Host.Reset();
		// A returning player: the device's store already holds these.
		PlayerPrefs.SetInt("_BuildNum", 19);
		PlayerPrefs.SetInt("_MyLang", 1);
		PlayerPrefs.SetInt("_MyScore", 1250);
		PlayerPrefs.SetFloat("_SoundVolume", 0.5f);
		PlayerPrefs.SetFloat("_MusicVolume", 0.5f);

		Console.WriteLine("Boot scene (0)");
		GameObject music = Make("Music", typeof(AudioSource), typeof(MusicGame));
		MusicGame musicGame = music.GetComponent<MusicGame>();
		musicGame.Pause_Audio = Make("Pause_Audio", typeof(AudioSource));
		musicGame.Pause_Audio.transform.parent = music.transform;
		musicGame.Click = Clip("Click");
		musicGame.ErrorSound = Clip("ErrorSound");
		musicGame.musicMenu = Clip("musicMenu");
		for (int i = 0; i < musicGame.SmallMusic.Length; i++) musicGame.SmallMusic[i] = Clip("SmallMusic" + i);
		GamePrefabs prefabs = Make("Prefabs", typeof(GamePrefabs)).GetComponent<GamePrefabs>();
		for (int i = 0; i < prefabs.MissionSprite.Length; i++) prefabs.MissionSprite[i] = new Sprite { name = "MissionSprite" + i };
		LoadingMainMenu boot = Make("LoadingMainMenu", typeof(LoadingMainMenu)).GetComponent<LoadingMainMenu>();
		boot.textEng = Text("LoadingText");
		TextMesh label = boot.textEng.GetComponent<TextMesh>();
		PlayUntilLoaded(100);
		Console.WriteLine("  loading label: \"" + label.text + "\"");
		if (Host.LoadedLevel != 1) return;

		Console.WriteLine("Menu (1)");
		Game_DB db = Make("Game_DB", typeof(Game_DB)).GetComponent<Game_DB>();
		db.dataLevels = new int[25];
		db.Pero = Make("Pero", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(NewRound_b));
		db.Pero.GetComponent<NewRound_b>().MyRound = 25;
		NewRound_b tile = Make("Round1", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(NewRound_b)).GetComponent<NewRound_b>();
		tile.MyRound = 0;
		tile.MinHouse = 3;
		tile.MaxHouse = 8;
		tile.MaxWall = 5;
		tile.ActiveSprite = new Sprite { name = "Round1Open" };
		tile.transform.position = new Vector3(-3, 1, 0);
		Host.Frame();
		Console.WriteLine("  menu music: " + music.GetComponent<AudioSource>().clip.name
			+ ", round 1 tile: " + tile.GetComponent<SpriteRenderer>().sprite.name);
		Host.Pointer = tile.gameObject;
		Host.Press(KeyCode.Mouse0);
		PlayUntilLoaded(10);
		Console.WriteLine("  click: " + musicGame.Pause_Audio.GetComponent<AudioSource>().clip.name
			+ ", saved _MyRound " + PlayerPrefs.GetInt("_MyRound") + ", _MinHouse " + PlayerPrefs.GetInt("_MinHouse")
			+ ", _MaxHouse " + PlayerPrefs.GetInt("_MaxHouse") + ", _MaxWall " + PlayerPrefs.GetInt("_MaxWall"));
		Host.Release(KeyCode.Mouse0);
		Host.Pointer = null;
		if (Host.LoadedLevel != 3) return;

		Console.WriteLine("Loading screen (3)");
		LoadScrean screen = Make("LoadScrean", typeof(SpriteRenderer), typeof(LoadScrean)).GetComponent<LoadScrean>();
		screen.Achievement = new GameObject[5];
		for (int i = 0; i < 5; i++) screen.Achievement[i] = Make("Upgrade" + i);
		screen.Hayfield = PerLanguage("Area 1");
		screen.NameLevel = PerLanguage("Round");
		screen.MinHouse = Fill(2);
		screen.MaxHouse = Fill(7);
		screen.MaxWall = Fill(4);
		screen.Text1 = Text("Text1"); screen.Text1_S = Text("Text1_S");
		screen.Text2 = Text("Text2"); screen.Text2_S = Text("Text2_S");
		screen.Body1 = Text("Body1"); screen.Body1_S = Text("Body1_S");
		screen.Body2 = Text("Body2"); screen.Body2_S = Text("Body2_S");
		for (int i = 0; i < 2; i++)
		{
			screen.GameNameScoreEng[i] = Text("ScoreName" + i);
			screen.GameScoreEng[i] = Text("Score" + i);
		}
		TextMesh title = screen.Text1.GetComponent<TextMesh>(), body = screen.Body1.GetComponent<TextMesh>();
		TextMesh scoreName = screen.GameNameScoreEng[0].GetComponent<TextMesh>(), score = screen.GameScoreEng[0].GetComponent<TextMesh>();
		PlayUntilLoaded(10);
		Console.WriteLine("  title: \"" + title.text + "\", subtitle: \"" + body.text + "\"");
		Console.WriteLine("  handed on to the level: \"" + prefabs.TempLevelText[0] + "\" / \"" + prefabs.TempLevelText[1] + "\"");
		Console.WriteLine("  " + scoreName.text + " " + score.text);
		Console.WriteLine("  round limits: _MinHouse " + PlayerPrefs.GetInt("_MinHouse") + ", _MaxHouse "
			+ PlayerPrefs.GetInt("_MaxHouse") + ", _MaxWall " + PlayerPrefs.GetInt("_MaxWall"));
		Console.WriteLine("  music while loading: " + music.GetComponent<AudioSource>().clip.name
			+ ", level music: " + musicGame.musicLevel.name);
	}
}
