/*
 * Handles the trigger hits of the aircraft's collider. A house wall always ends the run through
 * DestroyShip. Outside boss levels a wall hit can also collapse the floors above it, set the
 * struck floor on fire, spawn a bonus box or a General, and count down the remaining walls.
 * Hitting a General or a bonus box blows that target up and awards a star or a bonus. Nearly all
 * shared state lives on the LevelCreate found in Awake, which every other method needs. Most hit
 * paths spawn Boom effects under MainHouses, clear the bomb flags (BombDown, License, NowBomb) and
 * play a sound panned by which side of AimCentrPref the ship is on.
 */
using UnityEngine;

public class Ship : MonoBehaviour
{
    /// <summary>
    /// When true, a wall hit only destroys the ship and plays the panned mega-boom. Fire, bonus
    /// boxes and generals are skipped. Floor collapse is gated separately by levelCreate.Boss.
    /// </summary>
    public bool Boss = false;
    /// <summary>
    /// The aircraft this collider belongs to. DestroyShip deactivates it, and spawned bonus boxes
    /// and Generals get it as their ship.
    /// </summary>
    public GameObject MyShip;
    LevelCreate levelCreate;
    public GameObject GameTimerToTheEnd;
    Bomb_Magazine bomb_Magazine;
    /// <summary>
    /// Chooses BonusLevelBoomShip over BoomShip in DestroyShip. While true, SoundMegaBoom keeps its
    /// inspector value instead of being replaced by smallBoom.
    /// </summary>
    public bool BonusLevel = false;
    Stars stars;
    Posts nameAchiv;
    Posts bodyAchiv;

    public AudioClip SoundMegaBoom;

    /// <summary>
    /// Looks up scene objects by exact name. If one is missing, the GetComponent call throws here,
    /// and every later method depends on these references.
    /// </summary>
    void Awake()
    {
        stars = GameObject.Find("Stars").GetComponent<Stars>();
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
        bomb_Magazine = GameObject.Find("Bomb_Magazine").GetComponent<Bomb_Magazine>();

        nameAchiv = GameObject.Find("NameAchiv").GetComponent<Posts>();
        bodyAchiv = GameObject.Find("BodyAchiv").GetComponent<Posts>();
    }

    /// <summary>
    /// Returns the first bonus number not yet handed out, starting at _bonus and walking upward
    /// with 10 wrapping to 1, and marks it used in levelCreate.Bonuses. Example: start 9 with 9 and
    /// 10 taken probes 9, 10, wraps to 1, and returns 1 if that slot is free. Bonuses needs at
    /// least 11 entries.
    /// </summary>
    int CheckBonus(int _bonus)
    {
        if (levelCreate.Bonuses[_bonus] == false)
        { levelCreate.Bonuses[_bonus] = true; return _bonus; }
        else { _bonus++; if (_bonus == 11) { _bonus = 1; } }

        if (levelCreate.Bonuses[_bonus] == false)
        { levelCreate.Bonuses[_bonus] = true; return _bonus; }
        else { _bonus++; if (_bonus == 11) { _bonus = 1; } }

        if (levelCreate.Bonuses[_bonus] == false)
        { levelCreate.Bonuses[_bonus] = true; return _bonus; }
        else { _bonus++; if (_bonus == 11) { _bonus = 1; } }

        if (levelCreate.Bonuses[_bonus] == false)
        { levelCreate.Bonuses[_bonus] = true; return _bonus; }
        else { _bonus++; if (_bonus == 11) { _bonus = 1; } }

        if (levelCreate.Bonuses[_bonus] == false)
        { levelCreate.Bonuses[_bonus] = true; return _bonus; }
        else { _bonus++; if (_bonus == 11) { _bonus = 1; } }

        if (levelCreate.Bonuses[_bonus] == false)
        { levelCreate.Bonuses[_bonus] = true; return _bonus; }
        else { _bonus++; if (_bonus == 11) { _bonus = 1; } }

        if (levelCreate.Bonuses[_bonus] == false)
        { levelCreate.Bonuses[_bonus] = true; return _bonus; }
        else { _bonus++; if (_bonus == 11) { _bonus = 1; } }

        // Reached only after seven taken slots: the eighth candidate is marked and returned
        // without being checked.
        levelCreate.Bonuses[_bonus] = true;
        return _bonus;
    }

    /// <summary>
    /// Removes every floor above the struck wall in its house. AllFloor is the top index,
    /// WallThisHouse - 1, and the house shrinks by the number of floors above MyFloor. Example:
    /// MyFloor 2 and WallThisHouse 6 give AllFloor 5 and Sum 3. WallThisHouse becomes 3 and floors
    /// 2, 3 and 4 are visited.
    /// </summary>
    void UpBomb(GameObject Obj, int numberFloor)
    {
        // No floors collapse on bonus or aerobatics levels.
        if (!levelCreate.bonusLevel)
        {
            if (!levelCreate.Aerobatics)
            {
                int MyFloor = Obj.GetComponent<HouseWall>().MyFloor;
                int AllFloor = levelCreate.Houses[Obj.GetComponent<HouseWall>().NumberRange].GetComponent<House>().WallThisHouse - 1;
                Debug.Log("MyFloor" + MyFloor);
                Debug.Log("All" + AllFloor);
                // A hit at or above the top index leaves nothing to remove.
                if (AllFloor > MyFloor)
                {
                    int Sum = AllFloor - MyFloor;
                    levelCreate.
                     Houses[Obj.GetComponent<HouseWall>().NumberRange].GetComponent<House>().WallThisHouse  -= Sum;
                    // The house's current roof object, if one is recorded, is hidden because the
                    // floors under it are being removed.
                    if (levelCreate.
                    NowRoofs[Obj.GetComponent<HouseWall>().NumberRange] != null)
                    { levelCreate.NowRoofs[Obj.GetComponent<HouseWall>().NumberRange].SetActive(false); }
                    for (int i = MyFloor; i < AllFloor; i++)
                    {
                        Debug.Log("Crash");
                        // AllHouses counts every visited floor, including roof and root walls that
                        // stay standing.
                        levelCreate.AllHouses++;
                        // Roof and root walls are kept. Only ordinary floors get an explosion, are
                        // deactivated and lower Number_of_wall.
                        if (
                            levelCreate.Houses[Obj.GetComponent<HouseWall>().NumberRange].GetComponent<House>().Houses[i].GetComponent<HouseWall>().Roof == false &&
                            levelCreate.Houses[Obj.GetComponent<HouseWall>().NumberRange].GetComponent<House>().Houses[i].GetComponent<HouseWall>().root == false

                            )
                        {
                            GameObject Obj1 = Instantiate(
                                levelCreate.Boom,
                                levelCreate.Houses[Obj.GetComponent<HouseWall>().NumberRange].GetComponent<House>().Houses[i].transform.position,
                                levelCreate.Houses[Obj.GetComponent<HouseWall>().NumberRange].GetComponent<House>().Houses[i].transform.rotation
                                                        ) as GameObject;
                            Obj1.transform.parent = levelCreate.MainHouses.transform;
                            // Bomb true with EndTime 98 configures the explosion's MyTimer; the
                            // General and bonus box hits set the same pair.
                            Obj1.GetComponent<MyTimer>().Bomb = true;
                            Obj1.GetComponent<MyTimer>().EndTime = 98f;
                            levelCreate.Houses[Obj.GetComponent<HouseWall>().NumberRange].GetComponent<House>().Houses[i].SetActive(false);
                            levelCreate.Number_of_wall--;
                        }
                    }
                }
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Outside bonus levels the explosion sound becomes MusicGame.smallBoom. AircraftCollision
        // repeats this assignment on every hit.
        if (!BonusLevel)
        {
            SoundMegaBoom = levelCreate.MusicObject.GetComponent<MusicGame>().smallBoom;
        }
    }
    /// <summary>
    /// Dispatches on the other collider's tag: Wall, General or BonusBox; any other tag does
    /// nothing here. It runs from OnTriggerEnter2D for all tags and from OnTriggerStay2D for walls,
    /// so the wall path can repeat while the overlap lasts.
    /// </summary>
    void AircraftCollision(Collider2D other)
    {
        if (!BonusLevel)
        {
            SoundMegaBoom = levelCreate.MusicObject.GetComponent<MusicGame>().smallBoom;
        }

        //Столкновение со стенами
        if (other.tag == "Wall")
        {
            // Collapse is skipped on boss levels (levelCreate.Boss). This is independent of this
            // component's own Boss flag below.
            if (!levelCreate.Boss)
            {
                //Разрушаем этажи выше стены
                UpBomb(other.gameObject, other.gameObject.GetComponent<HouseWall>().MyFloor);
            }
            //Для level, boss = true используем другую эстетику взрыва
            if (Boss == true)
            {
                // Boss mode: the ship is destroyed and only the mega-boom plays, with no fire,
                // bonus or General handling.
                DestroyShip();
                levelCreate.MusicObject.GetComponent<MusicGame>().MegaBoom_Audio.GetComponent<AudioSource>().clip = SoundMegaBoom;
                //Используем красивый разворот взрыва

                if(gameObject.transform.position.x < levelCreate.AimCentrPref.transform.position.x)
                {
                    // Left of AimCentrPref pans to -0.8, otherwise to 0.8. The other panned
                    // explosion sounds in this method follow the same rule.
                    levelCreate.MusicObject.GetComponent<MusicGame>().MegaBoom_Audio.GetComponent<AudioSource>().panStereo = -0.8f;
                }
                else
                {
                    levelCreate.MusicObject.GetComponent<MusicGame>().MegaBoom_Audio.GetComponent<AudioSource>().panStereo = 0.8f;
                }

                levelCreate.MusicObject.GetComponent<MusicGame>().MegaBoom_Audio.GetComponent<AudioSource>().Play();
            }
            else
            {
                //Проверяем пересекли мы волнорез или нет
                if (other.gameObject.GetComponent<HouseWall>().Roof == false && other.gameObject.GetComponent<HouseWall>().root == false)
                {
                    //Create bonus box

                    if ((levelCreate.Number_of_wall <= levelCreate.GoodBonus && levelCreate.GoodBonus == 1000)
                        ||
                        (levelCreate.Number_of_wall <= levelCreate.BadBonus && levelCreate.BadBonus == 10000))
                    {
                        // The outer test passes only while GoodBonus still equals 1000 or BadBonus
                        // equals 10000 and the wall count is at or below it. If a box is already
                        // out (NowBonus), the matching counter is decremented instead, e.g. 1000
                        // to 999. It then no longer equals its value, so the outer test stops
                        // passing for it.
                        if (levelCreate.Number_of_wall <= levelCreate.GoodBonus && levelCreate.GoodBonus != 0 && levelCreate.NowBonus == true)
                        { levelCreate.GoodBonus--; }
                        else if (levelCreate.Number_of_wall <= levelCreate.BadBonus && levelCreate.BadBonus != 0 && levelCreate.NowBonus == true)
                        { levelCreate.BadBonus--; }
                        else
                        {
                            // The counters that matched are zeroed so the outer test never passes
                            // for them again. NowBonus then stays true until the ship hits the
                            // box.
                            if (levelCreate.Number_of_wall <= levelCreate.GoodBonus) { levelCreate.GoodBonus = 0; }
                            if (levelCreate.Number_of_wall <= levelCreate.BadBonus) { levelCreate.BadBonus = 0; }
                            levelCreate.NowBonus = true;
                            // This entry is overwritten by the fire object further down, because a
                            // non-roof, non-root wall also takes the root == false branch.
                            levelCreate.TotalNumberRange[other.gameObject.GetComponent<HouseWall>().NumberRange] = other.gameObject;
                            GameObject Obj = Instantiate(levelCreate.BonusBox, other.gameObject.GetComponent<HouseWall>().transform.position, other.gameObject.GetComponent<HouseWall>().transform.rotation) as GameObject;
                            Obj.transform.parent = levelCreate.MainHouses.transform;
                            Obj.GetComponent<BonusBox>().MyShip = MyShip;
                            Obj.GetComponent<BonusBox>().Ship = MyShip.GetComponent<Aircraft>().Ship;
                            levelCreate.BonusB = Obj;
                            levelCreate.timeToBox = true;
                            // The bonus kind comes from the wall above (Next): its GoodBonus flag
                            // makes this a good box. Both flags on that wall are then cleared.
                            if (other.gameObject.GetComponent<HouseWall>().Next.GetComponent<HouseWall>().GoodBonus == true)
                            {
                                Obj.GetComponent<BonusBox>().TipeOfBonus = true;
                            }
                            other.gameObject.GetComponent<HouseWall>().Next.GetComponent<HouseWall>().BadBonus = false;
                            other.gameObject.GetComponent<HouseWall>().Next.GetComponent<HouseWall>().GoodBonus = false;
                        }
                    }

                    // Every ordinary (non-roof, non-root) wall hit lowers the remaining wall
                    // count, whether or not a box appeared.
                    levelCreate.Number_of_wall--;

                }

                //Проверяем пересекли мы рут или нет
                if (other.gameObject.GetComponent<HouseWall>().root == false)
                {
                    //Создание пожара
                    levelCreate.TotalNumberRange[other.gameObject.GetComponent<HouseWall>().NumberRange] = other.gameObject;

                    // A fire object replaces the floor above the struck wall. It spawns at Next's
                    // position, records the struck wall as First and the hidden Next as
                    // HiddenWall, and becomes the range's flame, roof and TotalNumberRange entry.
                    GameObject Obj = Instantiate(levelCreate.PrefFire, other.gameObject.GetComponent<HouseWall>().Next.transform.position,
                        other.gameObject.GetComponent<HouseWall>().Next.transform.rotation) as GameObject;
                    Obj.transform.parent = levelCreate.MainHouses.transform;
                    Obj.GetComponent<HouseWall>().First = other.gameObject;
                    Obj.GetComponent<HouseWall>().NumberRange = other.gameObject.GetComponent<HouseWall>().NumberRange;
                    Obj.GetComponent<HouseWall>().HiddenWall = other.gameObject.GetComponent<HouseWall>().Next;
                    levelCreate.NowFlame[Obj.GetComponent<HouseWall>().NumberRange] = Obj;
                    levelCreate.TotalNumberRange[Obj.GetComponent<HouseWall>().NumberRange] = Obj;
                    // The fire's Next skips over the wall it hides. When that wall was the last
                    // one, the fire itself is flagged as root.
                    if (other.gameObject.GetComponent<HouseWall>().Next.GetComponent<HouseWall>().Next != null)
                    {
                        Obj.GetComponent<HouseWall>().Next = other.gameObject.GetComponent<HouseWall>().Next.GetComponent<HouseWall>().Next;
                    }
                    else
                    { Obj.GetComponent<HouseWall>().root = true; }

                    //Отдаем контроль над крышей ангара
                    levelCreate.NowRoofs[other.gameObject.GetComponent<HouseWall>().NumberRange] = Obj;

                    //Деактивация объектов
                    other.gameObject.GetComponent<HouseWall>().Next.SetActive(false);
                    // Both walls are deactivated, but their transforms stay readable, so the Boom
                    // below still spawns at Next's position.
                    other.gameObject.SetActive(false);

                    //Сброс активной бомбы
                    if (bomb_Magazine.Reloading == false)
                    {
                        MyShip.GetComponent<Aircraft>().BombDown = false;
                    }
                    levelCreate.GetComponent<LevelCreate>().License = false;
                    //Создание взрыва и удаление крыши
                    GameObject Obj1 = Instantiate(levelCreate.Boom,
                               other.gameObject.GetComponent<HouseWall>().Next.transform.position,
                               other.gameObject.GetComponent<HouseWall>().Next.transform.rotation
                       ) as GameObject;
                    Obj1.transform.parent = levelCreate.MainHouses.transform;
                    levelCreate.NowBomb = false;
                    levelCreate.MusicObject.GetComponent<MusicGame>().MegaBoom_Audio.GetComponent<AudioSource>().clip = SoundMegaBoom;
                    //Используем красивый разворот взрыва

                    if (gameObject.transform.position.x < levelCreate.AimCentrPref.transform.position.x)
                    {
                        levelCreate.MusicObject.GetComponent<MusicGame>().MegaBoom_Audio.GetComponent<AudioSource>().panStereo = -0.8f;
                    }
                    else
                    {
                        levelCreate.MusicObject.GetComponent<MusicGame>().MegaBoom_Audio.GetComponent<AudioSource>().panStereo = 0.8f;
                    }
                    levelCreate.MusicObject.GetComponent<MusicGame>().MegaBoom_Audio.GetComponent<AudioSource>().Play();
                    // Deactivating this collider's object stops further trigger events from this
                    // wall. The method still runs on to DestroyShip.
                    gameObject.SetActive(false);
                }
                //Если мы пересекли рут
                else if (other.gameObject.GetComponent<HouseWall>().root == true)
                {
                    //Создание генерала
                    levelCreate.TotalNumGeneral--;
                    // A General appears only when the decrement lands on exactly 1000, i.e. when
                    // it was 1001. Resetting to 100 afterwards means later decrements can never
                    // reach 1000 again.
                    if (levelCreate.TotalNumGeneral == 1000)
                    {

                        GameObject Obj = Instantiate(levelCreate.General, other.gameObject.GetComponent<HouseWall>().transform.position, other.gameObject.GetComponent<HouseWall>().transform.rotation) as GameObject;
                        Obj.transform.parent = levelCreate.MainHouses.transform;
                        // levelCreate.Gen stores the SubmitGO.Next object rather than the spawned
                        // root, and that object also gets the ship reference.
                        levelCreate.Gen = Obj.GetComponent<SubmitGO>().Next;
                        levelCreate.timeToGeneral = true;
                        Obj.GetComponent<SubmitGO>().Next.GetComponent<General>().Ship = MyShip;
                        levelCreate.TotalNumGeneral = 100;
                    }
                    //Деактивация объектов
                    other.gameObject.SetActive(false);

                    // The range's roof, flame and TotalNumberRange slots are nulled, so UpBomb's
                    // roof check finds nothing for this house.
                    levelCreate.NowRoofs[other.gameObject.GetComponent<HouseWall>().NumberRange] = null;
                    levelCreate.TotalNumberRange[other.gameObject.GetComponent<HouseWall>().NumberRange] = null;
                    levelCreate.NowFlame[other.gameObject.GetComponent<HouseWall>().NumberRange] = null;

                    //Сброс активной бомбы
                    if (bomb_Magazine.Reloading == false)
                    {
                        MyShip.GetComponent<Aircraft>().BombDown = false;
                    }
                    levelCreate.GetComponent<LevelCreate>().License = false;

                    //Создание взрыва и удаление крыши
                    GameObject Obj1 = Instantiate(levelCreate.Boom,
                               other.gameObject.GetComponent<HouseWall>().gameObject.transform.position,
                               other.gameObject.GetComponent<HouseWall>().gameObject.transform.rotation
                       ) as GameObject;
                    Obj1.transform.parent = levelCreate.MainHouses.transform;
                    levelCreate.NowBomb = false;
                    //Используем обычный взрыв
                    AudioSource.PlayClipAtPoint(levelCreate.MusicObject.GetComponent<MusicGame>().BombBoom, levelCreate.MusicObject.transform.position, 1 * PlayerPrefs.GetFloat("_SoundVolume"));

                    gameObject.SetActive(false);
                }

                //Само разрушение самолета (Только если это не уровень битвы с боссом)
                DestroyShip();
            }
        }

        //Действия при столкновении с генералом
        else if (other.tag == "General")
        {
            // A star is granted only for the first General hit of the level; StarGeneral blocks
            // repeats.
            if (levelCreate.StarGeneral == false)
            {
                levelCreate.StarGeneral = true;
                stars.OpenNewStar();
            }
            levelCreate.timeToGeneral = false;
            levelCreate.TimeToGeneral = 2;
            //Сброс активной бомбы
            if (bomb_Magazine.Reloading == false)
            {
                MyShip.GetComponent<Aircraft>().BombDown = false;
            }
            levelCreate.License = false;
            GameObject Obj1 = Instantiate(levelCreate.Boom,
                       other.gameObject.transform.position,
                       other.gameObject.transform.rotation
                       ) as GameObject;
            Obj1.transform.parent = levelCreate.MainHouses.transform;
            Obj1.GetComponent<MyTimer>().Bomb = true;
            Obj1.GetComponent<MyTimer>().EndTime = 98f;

            // The General is destroyed outright, unlike walls, which are only deactivated.
            Destroy(other.gameObject);

            levelCreate.NowBomb = false;
            //Используем обычный взрыв
            levelCreate.AudioEcho[0].GetComponent<AudioSource>().clip = levelCreate.MusicObject.GetComponent<MusicGame>().BombBoom;
            levelCreate.AudioEcho[0].GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
            levelCreate.AudioEcho[0].GetComponent<AudioSource>().Play();

            // The pan is set after Play and still applies to the sound already playing.
            if (gameObject.transform.position.x < levelCreate.AimCentrPref.transform.position.x)
            {
                levelCreate.AudioEcho[0].GetComponent<AudioSource>().panStereo = -0.8f;
            }
            else
            {
                levelCreate.AudioEcho[0].GetComponent<AudioSource>().panStereo = 0.8f;
            }
        }
        //Действия при столкновении с бонус боксом
        else if (other.tag == "BonusBox")
        {
            // Clearing NowBonus lets the wall path spawn another box. The box's timer and
            // animation are stopped and it is held at unit scale.
            levelCreate.NowBonus = false;
            levelCreate.timeToBox = false;
            levelCreate.TimeToBox = 2;
            other.gameObject.GetComponent<Bonus_box_timer>().enabled = false;
            other.gameObject.GetComponent<Animator>().enabled = false;
            other.gameObject.transform.localScale = new Vector3(1, 1, 1);
            levelCreate.NowBonus = false;

            levelCreate.Bonus_go = true;
            //Перемешиваем бонусы
            int NumBonus = Random.Range(1, 11);
            // Random.Range with ints excludes the upper bound, so the pick is 1 to 10 before
            // CheckBonus moves it to an unused bonus. A nonzero _testBonus preference then
            // overrides the result, although CheckBonus has already marked its own pick as used.
            NumBonus = CheckBonus(NumBonus);
            if (PlayerPrefs.HasKey("_testBonus") && PlayerPrefs.GetInt("_testBonus") != 0)
            {
                NumBonus = PlayerPrefs.GetInt("_testBonus");
            }
            //Config bonusBox
            other.gameObject.GetComponent<SpriteRenderer>().sprite = levelCreate.BonusSprites[NumBonus];
            // BonusSprites must accept every index from 1 to 10, plus any _testBonus value.
            other.gameObject.GetComponent<BonusBox>().NumBonus = NumBonus;


            other.gameObject.GetComponent<BonusBox>().Go = true;
            other.gameObject.GetComponent<BonusBox>().Go = true;

            //Отключение анимации самолета
            MyShip.GetComponent<Animator>().enabled = false;

            //Сброс активной бомбы
            if (bomb_Magazine.Reloading == false)
            {
                MyShip.GetComponent<Aircraft>().BombDown = false;
            }

            levelCreate.License = false;
            //Запуск взрыва
            GameObject Obj1 = Instantiate(levelCreate.Boom,
                       other.gameObject.transform.position,
                       other.gameObject.transform.rotation
                       ) as GameObject;
            Obj1.transform.parent = levelCreate.MainHouses.transform;
            //Запуск взрыва для бонуса
            GameObject Obj2 = Instantiate(levelCreate.BooomBonusBox,
                       other.gameObject.transform.position,
                       other.gameObject.transform.rotation
                       ) as GameObject;
            Obj2.transform.parent = levelCreate.MainHouses.transform;

            Obj1.GetComponent<MyTimer>().Bomb = true;
            Obj1.GetComponent<MyTimer>().EndTime = 98f;

            levelCreate.NowBomb = false;
            //Используем обычный взрыв

            levelCreate.AudioEcho[0].GetComponent<AudioSource>().clip = levelCreate.MusicObject.GetComponent<MusicGame>().bonus_A;
            levelCreate.AudioEcho[0].GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
            levelCreate.AudioEcho[0].GetComponent<AudioSource>().Play();

            if (gameObject.transform.position.x < levelCreate.AimCentrPref.transform.position.x)
            {
                levelCreate.AudioEcho[0].GetComponent<AudioSource>().panStereo = -0.8f;
            }
            else
            {
                levelCreate.AudioEcho[0].GetComponent<AudioSource>().panStereo = 0.8f;
            }
        }

    }

    /// <summary>
    /// Every entered collider goes through AircraftCollision first. A Text object then raises this
    /// sprite's sortingOrder to 1 until exit restores -11.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        AircraftCollision(other);

        //Change layers
        if (other.tag == "Text") { gameObject.GetComponent<SpriteRenderer>().sortingOrder = 1; }
    }
    void OnTriggerStay2D(Collider2D other)
    {
        // Only walls are re-processed on each physics step while overlapping. General and BonusBox
        // react once, on enter.
        if (other.tag == "Wall") { AircraftCollision(other); }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        //Change layers
        if (other.tag == "Text") { gameObject.GetComponent<SpriteRenderer>().sortingOrder = -11; }
    }

    /// <summary>
    /// Ends the run: enables StopMusic on the music object, shows the Glass overlay if present, and
    /// spawns the explosion for the level type. It also sets TheEnd, which ShootBoss watches, and
    /// hides MyShip.
    /// </summary>
    void DestroyShip()
    {
        levelCreate.MusicObject.GetComponent<StopMusic>().enabled = true;
        if (levelCreate.Glass != null)
        { levelCreate.Glass.GetComponent<SpriteRenderer>().enabled = true; }
        if (!BonusLevel)
        {
            Instantiate(levelCreate.BoomShip, transform.position, transform.rotation);
        }
        else
        {
            Instantiate(levelCreate.BonusLevelBoomShip, transform.position, transform.rotation);
        }
        levelCreate.TheEnd = true;
        MyShip.SetActive(false);
    }
}
