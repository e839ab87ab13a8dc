/*
 * Tests the game's sound scripts by building scenes in code, stepping frames through Host and
 * reading AudioSource state. The cases check: engine pan that follows the plane, thunder timed by
 * LightSound, a saved "_SoundVolume" applied once by GetAutoSound or MyVolume, ClearSound dropping
 * a played clip, and the train sound rising or fading. Each test starts with Host.Reset so that
 * PlayerPrefs and scene objects do not carry over between cases.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// J31: the engine sound panned by position, timed sounds, the saved volume applied; and the train's
// sound fading with its wagons (J30).
public class SoundTests
{
	// "Level" after its Awake (it finds these objects); its Start and Update build the round (J16):
	// disabled here, only its state is read.
	static LevelCreate Level()
	{
		foreach (string name in new[] { "NameAchiv", "BodyAchiv", "Posts", "Stars", "Bomb_Magazine" }) new GameObject(name);
		Scene.Prefabs();
		LevelCreate level = Scene.Make("Level", typeof(LevelCreate)).GetComponent<LevelCreate>();
		level.enabled = false;
		// One frame runs Awake on the disabled level, so the tests can then set its Pause and
		// Takeoff flags directly.
		Host.Frame();
		return level;
	}

	static AudioSource Source(string name, params System.Type[] scripts)
	{
		GameObject go = Scene.Make(name, typeof(AudioSource));
		foreach (System.Type t in scripts) go.AddComponent(t);
		return go.GetComponent<AudioSource>();
	}

	static SoundAiroControll Engine(AudioSource sound)
	{
		SoundAiroControll air = Scene.Make("Air", typeof(SoundAiroControll)).GetComponent<SoundAiroControll>();
		air.AirSound = sound.gameObject;
		// The expected pans in these tests are x divided by 9.8, held within ±0.8. For example, x
		// = 4.9 gives 0.5.
		air.MinX = -9.8f;
		return air;
	}

	// Plays frames and counts those that end with the source playing (its clip lasts one frame).
	static int Plays(AudioSource source, int frames)
	{
		int plays = 0;
		for (int i = 0; i < frames; i++)
		{
			// Frames of 0.1 s are longer than the 0.05 s thunder clip, so a play is seen in one
			// frame at most.
			Host.Frame(0.1f);
			if (source.isPlaying) plays++;
		}
		return plays;
	}

	[Fact]
	public void EnginePansWithThePlaneThunderSoundsTwiceACycleAndSavedVolumeIsApplied()
	{
		Host.Reset();
		PlayerPrefs.SetFloat("_SoundVolume", 0.5f);
		LevelCreate level = Level();
		level.Pause = true;
		AudioSource engine = Source("AirSound", typeof(GetAutoSound));
		engine.GetComponent<GetAutoSound>().MyVolume = 0.8f;
		engine.clip = Scene.Clip("Engine");
		engine.loop = true;
		SoundAiroControll air = Engine(engine);
		air.enabled = false; // the take-off (StartLevel) turns it on
		AudioSource thunder = Source("Lightning", typeof(LightSound));
		thunder.clip = new AudioClip { name = "Thunder", length = 0.05f };
		LightSound light = thunder.GetComponent<LightSound>();
		light.Time1 = 0.45f; light.TimeEnd = 0.95f;
		AudioSource boom = Source("Boom", typeof(MyVolume));
		AudioSource shot = Source("Shot", typeof(ClearSound));
		ParticleSystem sparks = Scene.Make("Sparks", typeof(ParticleSystem), typeof(StartParticle)).GetComponent<ParticleSystem>();
		sparks.GetComponent<StartParticle>().startTime = 3;

		// While paused, LightSound plays nothing and ends disabled, but the other scripts still
		// run their setup.
		Assert.Equal(0, Plays(thunder, 10));
		Assert.False(thunder.enabled);
		// The engine volume is the saved 0.5 times MyVolume 0.8, which gives 0.4. GetAutoSound
		// then disables itself.
		Assert.Equal(0.4f, engine.volume, 5);
		Assert.True(engine.isPlaying);
		Assert.False(engine.GetComponent<GetAutoSound>().enabled);
		// MyVolume writes the saved value as it is, with no factor, and then disables itself.
		Assert.Equal(0.5f, boom.volume);
		Assert.False(boom.GetComponent<MyVolume>().enabled);
		Assert.True(sparks.isPlaying);
		// The particle system is expected to be playing and already advanced to its startTime of 3
		// s, even with the level paused.
		Assert.Equal(3f, sparks.time);

		level.Pause = false;
		air.enabled = true;
		air.transform.position = new Vector3(4.9f, 0, 0);
		shot.clip = new AudioClip { name = "Shot", length = 0.25f };
		shot.Play(); // as a bomb's hit plays it
		// Twenty frames make 2 s of play, in which thunder is expected to sound 4 times.
		Assert.Equal(4, Plays(thunder, 20));
		Assert.True(thunder.enabled);
		Assert.Equal(0.5f, engine.panStereo, 5);
		Assert.Equal(0.4f, engine.volume, 5); // no train: the volume stays
		// ClearSound is expected to clear the clip once the 0.25 s shot has finished.
		Assert.Null(shot.clip);

		level.Pause = true;
		Assert.Equal(0, Plays(thunder, 20));
		air.transform.position = new Vector3(-9.8f, 0, 0);
		Host.Frame();
		// Pan still tracks position while paused. At MinX the pan reaches its -0.8 limit.
		Assert.Equal(-0.8f, engine.panStereo, 5);
	}

	[Theory]
	[InlineData(-9.8f, -0.8f, false)]
	[InlineData(0f, 0f, true)]
	[InlineData(4.9f, 0.5f, true)]
	[InlineData(9.8f, 0.8f, false)]
	[InlineData(30f, 0.8f, false)]
	public void TrainEnginePansWithinPointEightAndFadesOutsideTheTrainsSpan(float x, float pan, bool inside)
	{
		Host.Reset();
		AudioSource sound = Source("TrainSound");
		sound.volume = 0.6f;
		SoundAiroControll air = Engine(sound);
		air.Train = true;
		air.MinTrain = -5; air.MaxTrain = 5;
		// The first frame records 0.6 as the train sound's level. The lowered and disabled source
		// then shows what the script restores.
		Host.Frame();
		sound.volume = 0.3f;
		sound.enabled = false;
		air.transform.position = new Vector3(x, 0, 0);

		Scene.Frames(10);

		Assert.Equal(pan, sound.panStereo, 5);
		// Inside the -5..5 span the source returns to 0.6 and is enabled. Outside it, ten frames
		// each take 0.02/3, so 0.3 falls to about 0.2333.
		Assert.Equal(inside ? 0.6f : 0.3f - 10 * 0.02f / 3, sound.volume, 4);
		Assert.Equal(inside, sound.enabled);
	}

	[Theory]
	[InlineData(true, false, 1f, 0.5f, 0.4f)]
	[InlineData(true, false, 1f, -1f, 0f)]
	[InlineData(true, true, 0.05f, 0.5f, 0f)]
	[InlineData(true, true, 1f, 0.5f, 0.4f)]
	[InlineData(false, false, 0.7f, 0.5f, 0.5f)]
	[InlineData(false, false, 0.7f, -1f, 0.7f)]
	public void SavedSoundVolumeIsAppliedOnceAndAMutedMasterStaysMuted(bool auto, bool master, float start, float saved, float volume)
	{
		Host.Reset();
		// A negative saved value means no key is stored. In that case GetAutoSound yields 0, while
		// MyVolume leaves the start volume of 0.7.
		if (saved >= 0) PlayerPrefs.SetFloat("_SoundVolume", saved);
		AudioSource source = Source("Sound", auto ? typeof(GetAutoSound) : typeof(MyVolume));
		source.volume = start;
		source.clip = new AudioClip { name = "Sound", length = 1 };
		if (auto)
		{
			// A master flag with a near-silent start volume of 0.05 stays at 0. With a start
			// volume of 1 it gets 0.5 × 0.8.
			source.GetComponent<GetAutoSound>().Big_Su = master;
			source.GetComponent<GetAutoSound>().MyVolume = 0.8f;
		}

		Host.Frame();
		// The pref changes after the first frame, and the volume is expected not to follow it.
		PlayerPrefs.SetFloat("_SoundVolume", 1f);
		Host.Frame();

		Assert.Equal(volume, source.volume, 5);
		Assert.Equal(auto, source.isPlaying);
	}

	[Theory]
	[InlineData(true, -20f, -10f, 1)]
	[InlineData(true, 0f, -10f, -1)]
	[InlineData(false, -20f, -10f, -1)]
	[InlineData(false, 0f, 10f, 1)]
	[InlineData(false, 0f, 1f, 0)]
	public void TrainSoundRisesAtTakeOffAndFadesByTheLastWagonsPlaceToTheMark(bool takeoff, float ship, float wagon, int change)
	{
		Host.Reset();
		LevelCreate level = Level();
		level.Takeoff = takeoff;
		AudioSource sound = Source("TrainAudio");
		sound.volume = 0.5f;
		TrainVolume volume = Scene.Make("Wagon", typeof(TrainVolume)).GetComponent<TrainVolume>();
		volume.transform.position = new Vector3(wagon, 0, 0);
		volume.AudioTrain = sound.gameObject;
		volume.MarkPosition = Scene.Make("Mark");
		volume.distanceFromMark = 2;
		volume.Ship = Scene.Make("Ship");
		volume.Ship.transform.position = new Vector3(ship, 0, 0);
		Host.Frame();
		// Ten frames then add or remove 0.01/3 each, which moves 0.3 by about ±0.0333. A wagon at
		// 1, within distanceFromMark 2 of the mark at the origin, leaves the volume unchanged.
		sound.volume = 0.3f;

		Scene.Frames(10);

		Assert.Equal(0.3f + change * 10 * 0.01f / 3, sound.volume, 4);
	}
}
