using UnityEngine;

/// <summary>
/// Bomb magazine: one sprite per bomb, switched off as bombs drop and back on one at a time while
/// reloading. A boss magazine never reloads; when it runs dry its pilot is hidden and it stops
/// dropping.
/// </summary>
public class Bomb_Magazine : MonoBehaviour
{


    //Бомба - Магазин
    //В магазине есть спрайты бомб, которые включаются и выключаются
    //При сбросе - выключается последняя бомба, при перезагрузке - наоборот.
    //Когда сброшены все бомбы, начинается перезарядка (у босса - отлёт).

    public bool BossMagazin;                                                        //Если true, то это магазин босса.
    /// <summary>
    /// While true, ThrowBomb does nothing at all. A boss magazine sets it once it is empty, so a
    /// boss never reloads.
    /// </summary>
    public bool Dammy;                                                              
    public GameObject Air;                                                          //Обьект с аниматором
    public GameObject Pilot;                                                        //Обьект пилота босса

    [Tooltip("Количество бомб считая от нуля")]
    public int NumMagazine = 9;                                                     //Количество бомб считая от нуля
    [Tooltip("Объект на котором висит спрайт бомбы")]
    public GameObject[] Magazinne;                                                  //Спрайты бомб
    [Tooltip("Если true, то идет перезарядка")]
    public bool Reloading;                                                          //Состояние перезарядки
    private LevelCreate levelCreate;                                                //Обьект управления уровнем
    private Aircraft aircraft;                                                      //Обьявление переменных
    public int MaxBossBomb = 2;                                                     //Макимальное количество бомб для босса
    public int maxBombs = 10;                                                       //Максимальный запас бомб
    [Tooltip("Время таймера, которое уменьшается при перезагрузки, позволяя контролировать время перезагрузки")]
    public float MyTimer = 100f;                                                    //Время перезагрузки.

    /// <summary>
    /// Refills the magazine at once and stops any reload. This assumes Magazinne holds at least ten
    /// entries, indexes 0 to 9.
    /// </summary>
    public void AllBomb()                                                           //Метод, возвращает все бомбы.
    {                                                                              

        Reloading = false;
        // NumMagazine is the index of the last bomb still shown, so 9 means all ten are loaded.
        NumMagazine = 9;                                                            //Последнюю бомбу на место    
        MyTimer = 100f;                                                             //Сброс таймера 

        Magazinne[0].SetActive(true);                                               //Включить все спрайты бомб в магазине.
        Magazinne[1].SetActive(true);
        Magazinne[2].SetActive(true);
        Magazinne[3].SetActive(true);
        Magazinne[4].SetActive(true);
        Magazinne[5].SetActive(true);
        Magazinne[6].SetActive(true);
        Magazinne[7].SetActive(true);
        Magazinne[8].SetActive(true);
        Magazinne[9].SetActive(true);
    }
    /// <summary>
    /// switchBomb false drops one bomb and true reloads one. The same index is used to toggle the
    /// sprite before it is moved, so the two directions stay symmetric.
    /// </summary>
    public void ThrowBomb(bool switchBomb)                                          //Метод сброса(перезагрузки) бомб.
    {                                                                              

        if (!Dammy)
        {
            // The reload click is muted on bonus levels, the same as the "ready" sound in Update.
            if (switchBomb && !levelCreate.bonusLevel)                              //Если это перезагрузка, то воспроизводится звук нового магазина.
            {
                levelCreate.MusicObject.GetComponent<MusicGame>().Caseta_Audio.GetComponent<AudioSource>().clip = levelCreate.MusicObject.GetComponent<MusicGame>().Zaryad_kassety;
                levelCreate.MusicObject.GetComponent<MusicGame>().Caseta_Audio.GetComponent<AudioSource>().Play();
            }

            // Precondition: NumMagazine must be a valid index into Magazinne here. Dropping hides
            // the current top bomb, and reloading shows the slot just past it.
            Magazinne[NumMagazine].SetActive(switchBomb);                           //Если false - отключается спрайт
            if (switchBomb)                                                         //Если true - включается спрайт.
            {
                NumMagazine++;                                                      //Признак перезагрузки, для проверки.
            }
            else
            {
                NumMagazine--;                                                      //Признак сбрасывания бомб.
            }
            // The index reaches -1 only after the bomb at index 0 has been dropped.
            if (NumMagazine < 0)                                                    //Если сброшены все бомбы - включается перезагрузка.
            {
                if (!BossMagazin)                                                   //Если это не босс, то происходит перезагрузка.
                {
                    Reloading = true;
                }
                if (BossMagazin)                                                    //Если это босс, то пилот выключается и босс больше не стреляет.
                {
                    Dammy = true;
                    Pilot.SetActive(false);
                    // An even lap count is forced to 1 so the boss aircraft's lap count is odd
                    // once it is out of bombs.
                    if(Air.GetComponent<Aircraft>().CountCircle % 2 == 0)           //Если счетчик кругов четный,
                    {                                                               
                        Air.GetComponent<Aircraft>().CountCircle = 1;               //то он устанавливается в 1.
                    }
                }
                // This moves the index back to 0 so it never stays negative. A reload then starts
                // by showing slot 0 again.
                NumMagazine++;                                                      //Указаить,что бомб по-прежнему нет.
            }
        }
    }
    void Awake()                                                                    //инициализация.
    {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
        aircraft = GameObject.Find("Air").GetComponent<Aircraft>();
    }
    /// <summary>
    /// A boss gets half of MaxBossBomb, or all of it with Bomb_door. With the default of 2, that is
    /// 1 bomb or 2. Integer division means an odd MaxBossBomb rounds down.
    /// </summary>
    void Start()
    {
        if (BossMagazin)                                                            //Если это босс, то указать нужное количество бомб.
        {
            maxBombs = MaxBossBomb / 2;
            if (levelCreate.Bomb_door)
            {
                maxBombs = MaxBossBomb;
            }
        }
    }
    void Update()
    {
        if (!levelCreate.Pause && Reloading)                                        //Если нет паузы и перезарядка то работает таймер.
        {
            MyTimer -= Time.deltaTime;                                              //Время обратного отсчета таймера
            // NumMagazine counts up past the last slot during a reload. At maxBombs (10 by
            // default) it is clamped back to index 9 and the reload ends.
            if (NumMagazine >= maxBombs)                                            //Если бомбы заполнены, то выключаемся.
            {
                NumMagazine = maxBombs - 1;                                         //до 9, где 10 бомб 
                MyTimer = 100f;                                                     //Секунды на отсчет перезарядки.
                Reloading = false;
                if (!levelCreate.bonusLevel)                                        //Если бонусный уровень, то звуки не выходят.
                {
                    levelCreate.MusicObject.GetComponent<MusicGame>().Caseta_Audio.GetComponent<AudioSource>().clip = levelCreate.MusicObject.GetComponent<MusicGame>().Kasseta_ready;
                    levelCreate.MusicObject.GetComponent<MusicGame>().Caseta_Audio.GetComponent<AudioSource>().Play();
                }
            }
            else
            {
                // MyTimer starts at 100, so a bomb comes back after about 0.2 s of unpaused time.
                // Bomb_door restarts the timer at 99.8, so each later bomb comes back on the very
                // next frame.
                if (MyTimer < 99.8f)                                                //Интервал перезарядки одной бомбы.
                {                                                                  
                    MyTimer = 100f;
                    if (levelCreate.Bomb_door)
                        MyTimer = 99.8f;
                    ThrowBomb(true);                                                //Одна бомба перезагружается.
                }
            }
        }
    }
}
