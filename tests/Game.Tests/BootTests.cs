/*
 * Runs the boot scene: Boot builds music, prefabs, a MainCamera-tagged camera and a
 * LoadingMainMenu whose textEng label shows the loading text. Each test calls Host.Reset, saves
 * the PlayerPrefs it needs and advances frames. In the first test, one frame loads level 1 and
 * leaves the boot object destroyed. With StartLoad set, the label and a spinner instead gain dots
 * over time and no level is loaded.
 */
using UnityEngine;
using Xunit;

// J1: the boot scene, LoadingMainMenu with its spinner and camera.
public class BootTests
{
	static LoadingMainMenu Boot()
	{
		Scene.Music();
		Scene.Prefabs();
		Scene.Make("Main Camera", typeof(Camera), typeof(CameraGameSize)).tag = "MainCamera";
		GameObject label = Scene.Text("LoadingText");
		LoadingMainMenu boot = Scene.Make("LoadingMainMenu", typeof(LoadingMainMenu)).GetComponent<LoadingMainMenu>();
		boot.textEng = label;
		return boot;
	}

	[Fact]
	public void BootShowsTheLabelAndLoadsTheMenuKeepingMusicAndPrefabs()
	{
		Host.Reset();
		// Build 19 is saved here, so the boot keeps the 0.25 sound volume, as asserted below.
		PlayerPrefs.SetInt("_MyLang", 1);
		PlayerPrefs.SetInt("_BuildNum", 19);
		PlayerPrefs.SetFloat("_SoundVolume", 0.25f);
		LoadingMainMenu boot = Boot();
		TextMesh label = boot.textEng.GetComponent<TextMesh>();

		Host.Frame();

		Assert.Equal("Loading", label.text);
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("_SoundVolume"));
		Assert.Equal(1, Host.LoadedLevel);
		Assert.False(boot);
		Assert.NotNull(GameObject.Find("Music"));
		Assert.NotNull(GameObject.Find("Prefabs"));
	}

	[Fact]
	public void LabelGainsDotsAsTimePassesWhileTheMenuLoads()
	{
		Host.Reset();
		PlayerPrefs.SetInt("_MyLang", 1);
		LoadingMainMenu boot = Boot();
		boot.StartLoad = true; // the host holds the menu's load back to watch the label
		RotateLoading spinner = Scene.Make("Spinner", typeof(RotateLoading)).GetComponent<RotateLoading>();
		spinner.textEng = Scene.Text("SpinText");
		spinner.StextEng = Scene.Text("SpinShadow");

		// The label stays "Loading" for 51 frames, then gains a dot every 5 frames. The spinner's
		// shadow text follows the label and the spinner has turned.
		Scene.Frames(50);
		Assert.Equal("Loading", Scene.TextOf(boot.textEng));
		Host.Frame();
		Assert.Equal("Loading", Scene.TextOf(boot.textEng));
		Scene.Frames(5);
		Assert.Equal("Loading.", Scene.TextOf(boot.textEng));
		Scene.Frames(5);
		Assert.Equal("Loading..", Scene.TextOf(boot.textEng));
		Assert.Equal("Loading..", Scene.TextOf(spinner.StextEng));
		Assert.NotEqual(Quaternion.identity, spinner.transform.rotation);
		Assert.True(boot.End);
		// -1 means no level was loaded: StartLoad holds the load back while End is set.
		Assert.Equal(-1, Host.LoadedLevel);
	}

	[Theory]
	[InlineData(18, 1, 1f)]
	[InlineData(0, 1, 1f)]
	[InlineData(19, 3, 0.5f)]
	public void OnlyANewBuildNumberResetsLanguageAndVolumes(int build, int language, float volume)
	{
		// Rows: only build 19 keeps the saved language 3 and the 0.5 volumes. Builds 18 and 0
		// reset them to language 1 and volume 1.
		Host.Reset();
		PlayerPrefs.SetInt("_BuildNum", build);
		PlayerPrefs.SetInt("_MyLang", 3);
		PlayerPrefs.SetFloat("_SoundVolume", 0.5f);
		PlayerPrefs.SetFloat("_MusicVolume", 0.5f);
		Boot();

		Host.Frame();

		Assert.Equal(language, PlayerPrefs.GetInt("_MyLang"));
		Assert.Equal(volume, PlayerPrefs.GetFloat("_SoundVolume"));
		Assert.Equal(volume, PlayerPrefs.GetFloat("_MusicVolume"));
	}
}
