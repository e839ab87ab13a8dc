using UnityEngine;

/// <summary>
/// Lives on the object "Prefabs": the prefabs that the level's scripts instantiate, the mission art
/// and fire sprites, and the two title lines that the loading screen hands on to the level, so it
/// keeps itself across scene loads.
/// </summary>
public class GamePrefabs : MonoBehaviour {

	public GameObject Bomb;
	public GameObject Whirlwind;
	public GameObject LM;
	public GameObject Boom;
	public GameObject BoomShip;
	public GameObject BooomBonusBox;
	public GameObject NuclerBomb;
	public GameObject Engineers;
	public GameObject PrefFire;
	public GameObject MegaEngineers;
	public GameObject Barrier;
	public GameObject Ray;
	public GameObject General;
	public GameObject GeneralSpace;
	public GameObject FootprintsR;
	public GameObject FootprintsL;
	public GameObject Shadov;
	public GameObject MainScenLevel;

	// 0 - 4 области, 5 бонусный раунд
	public Sprite[] MissionSprite = new Sprite[6];
	// По MyPack
	public Sprite[] FirePack;

	// 0 - заголовок, 1 - подзаголовок (пишет LoadScrean, читает PTC_main)
	public string[] TempLevelText = new string[2];

	void Awake () {
		DontDestroyOnLoad (gameObject);
	}
}
