using UnityEngine;

/// <summary>
/// Menu controller: reads saved progress in Awake, checks the build number and shows the unlockable
/// item in Start, and performs the deferred save wipe in Update.
/// </summary>
public class Game_DB : MonoBehaviour
{
    public GameObject HardButtom;
    public GameObject FirstSniper;
    public GameObject BabaScore;
    public int NowOpenRound;
    public GameObject Main;
    public GameObject LogoDisap;
    public GameObject Music;
    public GameObject Levels;
    public GameObject LoadScrean;
    public GameObject Achievement1;
    public GameObject Achievement2;
    public GameObject Achievement3;
    public GameObject Achievement4;
    public GameObject Achievement5;
    private int lang;//чтобы сохранить язык перед очисткой памяти и потом вернуть
    public GameObject Pero;

    /// <summary>
    /// -100 is a sentinel below any saved volume, so the restore check in Update can tell whether a
    /// real value was read.
    /// </summary>
    private float MusicVolume = -100;
    private float SoundVolume = -100;

    public GameObject Boss1;
    //сюда загружаются данные о пройденных уровнях для чтения из других скриптов
    public int[] dataLevels;
    //общее целых уровней (используется при показе процента в таблице "ИГРАТЬ")
    public int totalLevels;
    //достижения
    public int Achievement;

    public int BuildNum;
    //очистка модели Save и сброс до нулей (необходимо при обновлениях игр / прочие случаи)
    public bool ClearMemory;

    /// <summary>
    /// Starts empty so the field is never null; the scene assigns the real rounds.
    /// </summary>
    public GameObject[] Rounds = new GameObject[0];

    void Awake()
    {
        if (PlayerPrefs.HasKey("_NowOpenRound"))
        {
            NowOpenRound = PlayerPrefs.GetInt("_NowOpenRound");

        }
        // Looked up by name, so Music is null when the scene has no object called "Music"; Start
        // checks for that.
        Music = GameObject.Find("Music");
        LookLevel();
    }
    //Как только игра открывается, загружаем данные о пройденных уровнях
    void LookLevel()
    {
        // Reads keys "_Level0" to "_Level24", so dataLevels must hold at least 25 entries or this
        // throws. A missing key reads as 0.
        for (int q = 0; q < 25; q++)
        {
            dataLevels[q] = PlayerPrefs.GetInt("_Level" + q);
        }
    }
    //марк чит кнопки
    void Start()
    {
        PlayerPrefs.SetInt("_Cheats", 1);
        PlayerPrefs.SetInt("_Descentless", 0);
        PlayerPrefs.SetInt("_Megastrike", 0);
        PlayerPrefs.SetInt("_Landing", 0);

        // Bump this on each release that should wipe saves. A fresh install reads "_BuildNum" as
        // 0, which never equals 19, so it is wiped as well.
        BuildNum = 19;

        //при выходе новой версии, если идет получение BuildNum с памяти другой версии
        //это приводит к очищению данных на устройстве до исходных значений + сохраняется настройки
        if (PlayerPrefs.GetInt("_BuildNum") != BuildNum)
        {
            Debug.Log("Clear Memory");
            ClearMemory = true;
            // Keeps the saved language for Update to read back and preserve; with none saved, the
            // preserved language is 1.
            PlayerPrefs.SetInt("_MyLang", PlayerPrefs.GetInt("_MyLang", 1));
        }
        //начальная инициализация
        PlayerPrefs.SetInt("_BuildNum", BuildNum);


        // The item is shown only when "_Pero" is exactly 1; any other or missing value hides it.
        if (PlayerPrefs.GetInt("_Pero") == 1)
        {
            Pero.GetComponent<SpriteRenderer>().enabled = true;
            Pero.GetComponent<BoxCollider2D>().enabled = true;
            Pero.GetComponent<NewRound_b>().OpenRaund = true;
            Pero.GetComponent<NewRound_b>().MyPen = true;
        }
        else
        {
            Pero.GetComponent<SpriteRenderer>().enabled = false;
            Pero.GetComponent<BoxCollider2D>().enabled = false;
            Pero.GetComponent<NewRound_b>().OpenRaund = false;
            Pero.GetComponent<NewRound_b>().MyPen = false;
        }

        // Music can be absent (see Awake), so menu music is started only when it was found.
        if (Music)
        {
            Music.GetComponent<AudioSource>().clip = Music.GetComponent<MusicGame>().musicMenu;
            Music.GetComponent<AudioSource>().Play();
        }
    }

    void Update()
    {

        //устранение проблем при обновлениях версий
        //будет отлавливаться если на устройстве версия ниже
        if (ClearMemory == true)
        {
            //что происходит при Build выше
            ClearMemory = false;
            // Settings are read before DeleteAll and written back afterwards; reversing the order
            // would lose them.
            SoundVolume = PlayerPrefs.GetFloat("_SoundVolume");
            MusicVolume = PlayerPrefs.GetFloat("_MusicVolume");
            lang = PlayerPrefs.GetInt("_MyLang");
            NowOpenRound = 0;
            PlayerPrefs.DeleteAll();

            // A volume still near the -100 sentinel, or a missing key (0 also passes), is handled
            // here. Only values of -1 or more are restored; anything lower falls back to full
            // volume 1.
            if (MusicVolume >= -1f)
            {
                PlayerPrefs.SetFloat("_SoundVolume", SoundVolume);
                PlayerPrefs.SetFloat("_MusicVolume", MusicVolume);
            }
            else
            {
                PlayerPrefs.SetFloat("_SoundVolume", 1);
                PlayerPrefs.SetFloat("_MusicVolume", 1);
            }

            FirstSniper.SetActive(false);
            // Only the first entry of the in-memory copy is reset; the stored keys are zeroed
            // below.
            dataLevels[0] = 0;
            HardButtom.GetComponent<SpriteRenderer>().enabled = true;
            PlayerPrefs.SetInt("_Landing", 0);
            PlayerPrefs.SetInt("_Megastrike", 0);
            PlayerPrefs.SetInt("_Descentless", 0);
            PlayerPrefs.SetInt("_Cheats", 0);
            BabaScore.GetComponent<TextMesh>().text = "";
            PlayerPrefs.SetInt("_MyLang", lang);
            PlayerPrefs.SetInt("_L1", 0);
            PlayerPrefs.SetInt("_L2", 0);
            PlayerPrefs.SetInt("_L3", 0);
            PlayerPrefs.SetInt("_L4", 0);
            PlayerPrefs.SetInt("_L5", 0);
            PlayerPrefs.SetInt("Sniper", 0);
            PlayerPrefs.SetInt("Stargazer", 0);
            PlayerPrefs.SetInt("Mechanic", 0);
            PlayerPrefs.SetInt("Surprise", 0);
            PlayerPrefs.SetInt("_NowOpenRound", 0);
            PlayerPrefs.SetInt("The_key_to_the_boss", 0);
            PlayerPrefs.SetInt("Superior_shell", 0);
            PlayerPrefs.SetInt("Flaps", 0);
            PlayerPrefs.SetInt("Tank", 0);
            PlayerPrefs.SetInt("Bomb_door", 0);
            PlayerPrefs.SetInt("_Level1", 0);
            PlayerPrefs.SetInt("_Level2", 0);
            PlayerPrefs.SetInt("_Level3", 0);
            PlayerPrefs.SetInt("_Level4", 0);
            PlayerPrefs.SetInt("_Level5", 0);
            PlayerPrefs.SetInt("_Level0", 0);
            PlayerPrefs.SetInt("_BuildNum", BuildNum);
            // Runs after "_Cheats" was set to 0 above, so the stored value ends at 1.
            PlayerPrefs.SetInt("_Cheats", 1);
            Pero.GetComponent<SpriteRenderer>().enabled = false;
            Pero.GetComponent<BoxCollider2D>().enabled = false;
            Pero.GetComponent<NewRound_b>().OpenRaund = false;
            PlayerPrefs.GetInt("_Pero", 0);
            Pero.GetComponent<NewRound_b>().MyPen = false;
        }
    }
}
