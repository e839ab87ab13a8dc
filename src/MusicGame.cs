using UnityEngine;

/// <summary>
/// Lives on the object "Music": the sources and clips that every scene plays through it. It keeps
/// itself across scene loads, since the loading screen sets musicLevel and the level reads it.
/// </summary>
public class MusicGame : MonoBehaviour {

	// Объекты с AudioSource
	public GameObject Pause_Audio;
	public GameObject Found_Audio;
	public GameObject MegaBoom_Audio;
	public GameObject MainShip_Audio;
	public GameObject Caseta_Audio;
	public GameObject Star_Audio;
	public GameObject Bonus_Audio;

	// Музыка
	public AudioClip musicMenu;
	public AudioClip musicLevel;
	public AudioClip musicGameOver;
	// LoadScrean picks one of ten.
	public AudioClip[] SmallMusic = new AudioClip[10];

	// Звуки
	public AudioClip Click;
	public AudioClip ErrorSound;
	public AudioClip Klac;
	public AudioClip BombBoom;
	public AudioClip bonus_A;
	public AudioClip Bonus_found;
	public AudioClip General_found;
	public AudioClip smallBoom;
	public AudioClip Chaika_boom;
	public AudioClip Kasseta_ready;
	public AudioClip Laser;
	public AudioClip NuclerBoom;
	public AudioClip Zaryad_kassety;
	public AudioClip magnit;
	public AudioClip napalm;
	public AudioClip parashut;
	public AudioClip reloading;
	public AudioClip stars_A;
	public AudioClip veter;
	public AudioClip zemletryas;

	void Awake () {
		DontDestroyOnLoad (gameObject);
	}
}
