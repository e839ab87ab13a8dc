/*
 * Covers the settings screen: the five language buttons, the music and sound dials, the hard-mode
 * switch with the upgrade names it renames, and the cheat buttons that only show a notice. Setting
 * builds one Settings_b with nine volume steps and nine matching arrow turns. LanguageButtons
 * wires five of them so each knows the other four, and gives every settings label a shadow. Label
 * checks the shadow on each read and returns null for a hidden label, which lets the tests tell
 * the main set from the reserve set.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Menu jobs J9-J14: language, dials, hard mode and cheat notices, achievement cards, credits,
// demo notice and cheat prompt.
public partial class MenuTests
{
	// Volume steps 0.1 .. 0.9, arrow turns of -30 degrees a step.
	static Settings_b Setting(int num, float x = 1)
	{
		Settings_b s = Button("Setting" + num, x).AddComponent<Settings_b>();
		s.NumButton = num;
		// Position p holds volume (p + 1) / 10. Position 4 is 0.5, the music volume Base saves.
		s.Volume = Enumerable.Range(1, 9).Select(i => i / 10f).ToArray();
		// Turn p is -30 * p degrees. Music and sound share one array, so both dials are compared
		// against MusicQuaternion.
		s.MusicQuaternion = s.SoundQuaternion = Enumerable.Range(0, 9).Select(i => Quaternion.Euler(0, 0, -30 * i)).ToArray();
		// Four slots, enough for the other four of the five language buttons.
		s.Lang = new GameObject[4];
		return Fill(s);
	}

	// The five language buttons, each label with a shadow.
	static Settings_b[] LanguageButtons()
	{
		// All five are button number 1, the language button; only MyLang tells them apart.
		Settings_b[] b = Enumerable.Range(0, 5).Select(i => Setting(1)).ToArray();
		for (int i = 0; i < 5; i++)
		{
			b[i].MyLang = i;
			// Each button gets the other four, which is why choosing one leaves only its own
			// sprite shown.
			b[i].Lang = b.Where(o => o != b[i]).Select(o => o.gameObject).ToArray();
		}
		// Fourteen labels in all, seven main and seven reserve, each given a shadow text.
		foreach (GameObject label in langs.LanguagesSettings.Concat(langs.LanguagesSettingsReserve))
			label.AddComponent<MyShadow>().Shadow = Scene.Text(label.name + ".Shadow");
		return b;
	}

	static string Label(bool reserve, int i)
	{
		GameObject label = (reserve ? langs.LanguagesSettingsReserve : langs.LanguagesSettings)[i];
		// Every read asserts that the shadow copies the label, so a relabel that skips the shadow
		// fails here.
		Assert.Equal(Scene.TextOf(label), Scene.TextOf(label.GetComponent<MyShadow>().Shadow));
		return label.activeSelf ? Scene.TextOf(label) : null;
	}

	// J9: languages 0, 1, 3 use the main labels, 2 and 4 the reserve ones; Start sets the saved one.
	[Theory]
	[InlineData(1, 4, true)]
	[InlineData(2, 3, false)]
	public void ALanguageButtonSavesTheLanguageAndRelabelsTheSettings(int saved, int chosen, bool reserve)
	{
		Base(saved);
		Settings_b[] buttons = LanguageButtons();
		Host.Frame();
		// Before the click, the saved language's set is the one shown: the main set for language
		// 1, the reserve set for language 2. The other set's label 3 is hidden.
		Assert.Equal("Cheats" + saved, Label(!reserve, 3));
		Assert.Null(Label(reserve, 3));
		Assert.True(Shown(buttons[saved].gameObject) && !Shown(buttons[chosen].gameObject));

		Click(buttons[chosen].gameObject);

		Assert.Equal(chosen, PlayerPrefs.GetInt("_MyLang"));
		// All seven labels of the old set end hidden.
		for (int i = 0; i < 7; i++) Assert.Null(Label(!reserve, i));
		Assert.Equal("TakeoffLanding" + chosen, Label(reserve, 0));
		Assert.Equal("Achievements" + chosen, Label(reserve, 6));
		// Only the chosen button stays shown: choosing 4 gives false, false, false, false, true.
		Assert.Equal(Enumerable.Range(0, 5).Select(i => i == chosen), buttons.Select(b => Shown(b.gameObject)));
		Assert.Same(music.Klac, Sfx.clip);
		// The click plays at 0.25, the saved sound volume.
		Assert.Equal(0.25f, Sfx.volume);
	}

	// J10
	[Fact]
	public void DialsStepTheSavedVolumesAndTheSources()
	{
		Base(1);
		PlayerPrefs.SetFloat("_SoundVolume", 0.3f);
		Settings_b dial = Setting(5), sound = Setting(6, -1);
		Host.Frame();
		// Music 0.5 is step 4, since (4 + 1) / 10 = 0.5. Sound 0.3 is step 2.
		Assert.Equal(4, dial.MusicPosition);
		Assert.True(dial.Arrow.transform.localRotation == dial.MusicQuaternion[4]);
		Assert.False(dial.LightMS.activeSelf);
		Assert.Equal(0.3f, Src(sound.AudioSU).volume);

		Click(dial.gameObject);
		Assert.Equal(0.6f, PlayerPrefs.GetFloat("_MusicVolume"));
		// One click takes music to step 5 and saves 0.6. The tune plays at 0.36, that is 0.6 ×
		// 0.6.
		Assert.Equal(0.36f, Tune.volume, 5);
		Assert.True(dial.Arrow.transform.localRotation == dial.MusicQuaternion[5]);
		Assert.True(dial.LightMS.activeSelf);
		Assert.Same(music.Click, Sfx.clip);
		Assert.Equal(0.3f, Sfx.volume);
		Click(sound.gameObject);

		Assert.Equal(0.4f, PlayerPrefs.GetFloat("_SoundVolume"));
		Assert.Equal(3, sound.SoundPosition);
		foreach (GameObject source in new[] { sound.AudioObj, sound.AudioSU, sound.AudioSea, music.Pause_Audio })
			Assert.Equal(0.4f, Src(source).volume);
		// The sound dial sits at x -1 and its click pans to -0.8. The round tiles at x 1 pan to
		// 0.8.
		Assert.Equal(-0.8f, Sfx.panStereo);
	}

	// Steps 1..8 come round in eight clicks (8 wraps to 1); the last step shows the other arrow,
	// step 4 puts the light out.
	[Theory]
	[InlineData(5, 7, 1, 8, true, true)]
	[InlineData(6, 7, 1, 8, true, true)]
	[InlineData(5, 1, 8, 1, false, true)]
	[InlineData(6, 8, 1, 1, false, true)]
	[InlineData(6, 3, 1, 4, false, false)]
	[InlineData(6, 4, 0, 4, false, false)]
	[InlineData(5, 0, 0, 0, true, true)]
	public void TheDialsWrapAndShowTheirStep(int num, int step, int clicks, int end, bool lastArrow, bool light)
	{
		Base(1);
		string key = num == 5 ? "_MusicVolume" : "_SoundVolume";
		// Saving (step + 1) / 10 makes Start set the dial at that step. From 7, one click reaches
		// 8 and shows Arrow_b. From 8, one click wraps to 1. From 1, eight clicks come back to 1.
		// Step 4, reached or saved, puts the light out. A saved step 0 also shows Arrow_b.
		PlayerPrefs.SetFloat(key, (step + 1) / 10f);
		Settings_b dial = Setting(num);
		Host.Frame();

		for (int i = 0; i < clicks; i++) Click(dial.gameObject);

		Assert.Equal((end + 1) / 10f, PlayerPrefs.GetFloat(key));
		Assert.Equal(end, num == 5 ? dial.MusicPosition : dial.SoundPosition);
		Assert.True(dial.Arrow.transform.localRotation == dial.MusicQuaternion[end]);
		Assert.Equal(lastArrow, Shown(dial.Arrow_b));
		Assert.Equal(!lastArrow, Shown(dial.Arrow));
		Assert.Equal(light, dial.LightMS.activeSelf);
	}

	// J11
	static NameImprovements Upgrade()
	{
		NameImprovements up = Button("Upgrade", 3).AddComponent<NameImprovements>();
		// The names "Upgrade0".."Upgrade4" are indexed by language.
		up.nameImp = Enumerable.Range(0, 5).Select(i => "Upgrade" + i).ToArray();
		return Fill(up);
	}

	[Fact]
	public void HardModeTogglesAndRenamesTheUpgradesWhileOn()
	{
		Base(1);
		Settings_b hard = Setting(7);
		NameImprovements up = Upgrade();
		Host.Frame();

		Click(hard.gameObject);
		Assert.Equal(1, PlayerPrefs.GetInt("_Aerobatics"));
		Assert.False(Shown(hard.gameObject));
		Assert.True(hard.HardCor[1].activeSelf);
		Assert.Same(music.Klac, Sfx.clip);
		Host.Pointer = up.gameObject;
		Host.Frame();
		// With hard mode on, hovering writes "Stunt flying " (trailing space kept) instead of an
		// entry from nameImp.
		Assert.Equal("Stunt flying ", Scene.TextOf(up.TextImpEng[0]));
		Assert.True(Shown(up.gameObject));
		Assert.False(Shown(up.foreignLights[3]));
		Click(hard.gameObject);
		// Turning hard mode off hides the upgrade's sprite again.
		Assert.False(Shown(up.gameObject));
		Assert.Equal(0, PlayerPrefs.GetInt("_Aerobatics"));
		Assert.True(Shown(hard.gameObject));
		Click(up.gameObject);

		// With hard mode off, the click falls back to nameImp and takes entry 1 for language 1.
		Assert.Equal("Upgrade1", Scene.TextOf(up.TextImpEng[1]));
	}

	[Fact]
	public void SavedHardModeIsRestoredAndNamedInTheReserveSet()
	{
		Base(4);
		PlayerPrefs.SetInt("_Aerobatics", 1);
		Settings_b hard = Setting(7);
		NameImprovements up = Upgrade();
		// With DontLight set and "old" on the main text, the hover still shows the sprite, writes
		// the reserve text and blanks the main one.
		up.DontLight = true;
		up.TextImpEng[0].GetComponent<TextMesh>().text = "old";
		Host.Frame();
		Assert.False(Shown(hard.gameObject));

		Host.Pointer = up.gameObject;
		Host.Frame();

		Assert.Equal("Maestría superior", Scene.TextOf(up.TextImpSp[1]));
		Assert.Equal("", Scene.TextOf(up.TextImpEng[0]));
		Assert.True(Shown(up.gameObject));
	}

	// The cheat buttons change nothing: their notice fades in and goes on a key.
	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	public void CheatButtonsOnlyShowTheirNotice(int num)
	{
		Base(1);
		Settings_b cheat = Setting(num);
		// CheetError[1] is one of the blank objects Fill made for the button; the notice script
		// goes onto it.
		CheetError notice = cheat.CheetError[1].AddComponent<CheetError>();
		notice.TextObj = new[] { Scene.Text("Notice0"), Scene.Text("Notice1") };
		notice.Step = 1;
		notice.gameObject.SetActive(false);
		Host.Frame();

		Click(cheat.gameObject);
		Assert.True(notice.gameObject.activeSelf);
		Assert.False(cheat.HardCor[1].activeSelf);
		Assert.Same(music.ErrorSound, Sfx.clip);
		// Just after the click, the alpha is between 0.01 and 0.1, so the fade-in starts near
		// zero.
		Assert.InRange(notice.TextObj[1].GetComponent<TextMesh>().color.a, 0.01f, 0.1f);
		Until(() => notice.Go);
		Press(KeyCode.Space);

		Assert.False(notice.gameObject.activeSelf);
		Assert.Equal(0f, notice.TextObj[0].GetComponent<TextMesh>().color.a);
		// None of the cheat or hard-mode keys may exist afterwards.
		Assert.DoesNotContain(new[] { "_Descentless", "_Megastrike", "_Landing", "_Cheats", "_Aerobatics" }, PlayerPrefs.HasKey);
	}
}
