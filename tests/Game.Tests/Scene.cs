using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds the objects of a scene as the host would load them.</summary>
static class Scene
{
	/// <summary>A new scene object with the given components.</summary>
	public static GameObject Make(string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>An object with a TextMesh, as the labels are.</summary>
	public static GameObject Text(string name) { return Make(name, typeof(TextMesh)); }

	public static string TextOf(GameObject go) { return go.GetComponent<TextMesh>().text; }

	/// <summary>The boot scene's kept "Music" object with its sources, clips and ten small tunes.</summary>
	public static MusicGame Music()
	{
		GameObject go = Make("Music", typeof(AudioSource), typeof(MusicGame));
		MusicGame music = go.GetComponent<MusicGame>();
		foreach (System.Reflection.FieldInfo f in typeof(MusicGame).GetFields())
		{
			if (f.FieldType == typeof(GameObject))
			{
				GameObject source = Make(f.Name, typeof(AudioSource));
				source.transform.parent = go.transform;
				f.SetValue(music, source);
			}
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(music, Clip(f.Name));
		}
		for (int i = 0; i < music.SmallMusic.Length; i++) music.SmallMusic[i] = Clip("small" + i);
		return music;
	}

	/// <summary>The boot scene's kept "Prefabs" object with blank mission art.</summary>
	public static GamePrefabs Prefabs()
	{
		GamePrefabs prefabs = Make("Prefabs", typeof(GamePrefabs)).GetComponent<GamePrefabs>();
		for (int i = 0; i < prefabs.MissionSprite.Length; i++) prefabs.MissionSprite[i] = new Sprite { name = "mission" + i };
		return prefabs;
	}

	/// <summary>The level's pop-ups "Posts", "NameAchiv" and "BodyAchiv", each with its two language
	/// slots and their shadows, fading in when started as the inspector sets them.</summary>
	public static void Pops()
	{
		foreach (string name in new[] { "Posts", "NameAchiv", "BodyAchiv" })
		{
			Posts posts = Make(name, typeof(Animator), typeof(Posts)).GetComponent<Posts>();
			posts.TextPosts = new[] { Slot(posts, "T0"), Slot(posts, "T1") };
			posts.TextPosts_S = new[] { Slot(posts, "S0"), Slot(posts, "S1") };
			posts.AddColor = true;
		}
	}

	static GameObject Slot(Posts posts, string name)
	{
		GameObject slot = Text(name);
		slot.transform.parent = posts.transform;
		return slot;
	}

	/// <summary>What the code last set on the object's Animator for the parameter (null: never set).</summary>
	public static object Param(GameObject go, string name)
	{
		object value;
		return go.GetComponent<Animator>().parameters.TryGetValue(name, out value) ? value : null;
	}

	public static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	public static void Frames(int count, float deltaTime = 0.02f)
	{
		for (int i = 0; i < count; i++) Host.Frame(deltaTime);
	}
}
