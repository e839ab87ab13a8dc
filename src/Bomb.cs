/*
 * A dropped bomb reacts to whatever trigger it touches, choosing by tag between a boss kill, a
 * ground miss, opening a bonus box, hitting a general, or hitting a building wall. Almost all
 * shared state lives on the LevelCreate component that Awake finds by name, including hit and wall
 * counters, bonus and general thresholds, per-column arrays for roofs and fire, and the audio
 * sources. Awake must run before Start, Update and the trigger handlers, because they all read
 * those references. Start chooses the blast sound and physics settings from level flags, and
 * Update freezes or releases the bomb according to the level's pause and bonus flags. A hit on a
 * wall either puts fire in place of the next segment of that wall's chain or, at the chain's root,
 * empties the column and may spawn a general.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bomb : MonoBehaviour
{
    /// <summary>
    /// Start fills this from the bomb's own Animator. ReversFall reads it, so ReversFall only works
    /// once Start has run.
    /// </summary>
    public Animator anim;
    /// <summary>
    /// Update sets this while a bonus is running and NowBonusReload is on. When the bonus ends, the
    /// bomb destroys itself instead of falling again.
    /// </summary>
    public bool reload;
    public GameObject PrefFire;
    /// <summary>
    /// Each hit clears BombDown on this ship's Aircraft, as long as the magazine is not reloading.
    /// It is also handed to the bonus boxes and generals spawned here.
    /// </summary>
    public GameObject MyShip;
    /// <summary>
    /// The code reaches LevelCreate through this field only to clear License. Every other access
    /// goes through levelCreate, which Awake finds by the object name "Level".
    /// </summary>
    public GameObject Level;
    /// <summary>
    /// Nothing here assigns this, so it must be set from outside. Update switches its constraints
    /// between FreezeAll and None.
    /// </summary>
    public Rigidbody2D rigidbody2d;
    LevelCreate levelCreate;
    Bomb_Magazine bomb_Magazine;
    Posts posts;
    Posts nameAchiv;
    Posts bodyAchiv;
    GamePrefabs gamePrefabs;
    /// <summary>
    /// Start picks this from the level type. A wall hit that reveals a bonus or a general replaces
    /// it with that find's clip for the rest of this bomb's life.
    /// </summary>
    public AudioClip SoundBomb; //Звук бомбы.
    /// <summary>
    /// Becomes true once a find's jingle has played on Found_Audio. The wall branches then skip the
    /// usual explosion sound on AudioEcho[0].
    /// </summary>
    public bool DontSound; //DONT TOUCH!

    /// <summary>
    /// OpenNewStar is called only on the first general hit of a level, guarded by StarGeneral.
    /// </summary>
    Stars stars;

    //Проверка повышения этажа находящейся части в постройке.
    //ВНИМАНИЕ ФУНКЦИЯ НЕ РАБОТАЕТ В БОНУС УРОВНЕ !!
    void UpBomb(GameObject Obj,int numberFloor)
    {
        // In aerobatics mode, and never on bonus levels, hitting a wall below the top of its house
        // knocks out every floor from the hit floor up to the top in one go. Worked example:
        // WallThisHouse 6 and MyFloor 2 give All 5 and col 3, so WallThisHouse drops to 3 and the
        // loop handles i = 2, 3 and 4. The caller then takes one more off WallThisHouse for the
        // hit itself.
        if(!levelCreate.bonusLevel)
        { 
            if(levelCreate.Aerobatics)
            {
                // количество этажей. Найденный этаж - Максимальный этаж постройки.
                int MyFloor = Obj.GetComponent<HouseWall>().MyFloor;
                // All is one less than the house's remaining wall count. It acts as the exclusive
                // upper bound of the floors that get removed.
                int All = levelCreate.Houses[Obj.GetComponent<HouseWall>().NumberRange].GetComponent<House>().WallThisHouse - 1;
                Debug.Log("MyFloor"+MyFloor);
                Debug.Log("All" + All);
                if(All > MyFloor)
                { 
                    int col =All - MyFloor;
                    
                    levelCreate.Houses[Obj.GetComponent<HouseWall>().NumberRange].GetComponent<House>().WallThisHouse -= col;
                    // The house has lost its upper floors, so the roof kept for this column is
                    // hidden. The check skips columns that have no roof entry.
                    if (levelCreate.NowRoofs[Obj.GetComponent<HouseWall>().NumberRange])
                    {
                        levelCreate.NowRoofs[Obj.GetComponent<HouseWall>().NumberRange].SetActive(false);
                    }
                    for(int i = MyFloor;i < All;i++)
                    {
                        
                        
                        {
                            Debug.Log("Crash");
                            // AllHouses goes up for every floor in the range, including roof and
                            // root parts that the next check then leaves in place.
                            levelCreate.AllHouses++;
                            //уничтожение частей и выпадение взрывов
                            if(!levelCreate.Houses[Obj.GetComponent<HouseWall>().NumberRange].GetComponent<House>().Houses[i].GetComponent<HouseWall>().Roof && !levelCreate.Houses[Obj.GetComponent<HouseWall>().NumberRange].GetComponent<House>().Houses[i].GetComponent<HouseWall>().root)
                            { 
                                GameObject Exploin = Instantiate(levelCreate.Boom, levelCreate.Houses[Obj.GetComponent<HouseWall>().NumberRange].GetComponent<House>().Houses[i].transform.position, levelCreate.Houses[Obj.GetComponent<HouseWall>().NumberRange].GetComponent<House>().Houses[i].transform.rotation) as GameObject;
                                Exploin.transform.parent = levelCreate.MainHouses.transform;
                                Exploin.GetComponent<MyTimer>().Bomb = true;
                                Exploin.GetComponent<MyTimer>().EndTime = 98;
                                levelCreate.Houses[Obj.GetComponent<HouseWall>().NumberRange].GetComponent<House>().Houses[i].SetActive(false);
                                levelCreate.Number_of_wall--;
                            }
                        }
                    }
                    
                }
            }
        }
    }

    //Выбор бонуса для Бонус-объекта
    int CheckBonus(int _bonus)
    {
        // Finds a free bonus number in 1..10, starting at the given one. It marks Bonuses at each
        // index it checks and, if that slot is already taken, moves one step forward, with 11
        // wrapping to 1. Seven such checks are written out, so at most seven slots are examined
        // before the fallback. Example: start 9, with 9 and 10 taken and 1 free. The 9 is taken,
        // so it moves to 10. The 10 is taken, so 11 wraps to 1. Slot 1 is then marked and
        // returned. Bonuses must have at least 11 entries, because index 10 is read.
        if (levelCreate.Bonuses[_bonus])
        {
            _bonus += 1;
            if (_bonus == 11)
            {
                _bonus = 1;
            }
        }
        else
        {
            levelCreate.Bonuses[_bonus] = true;
            return _bonus;
        }
        // Each block below repeats the same check on the index the previous block advanced to.
        if (levelCreate.Bonuses[_bonus])
        {
            _bonus += 1;
            if (_bonus == 11)
            {
                _bonus = 1;
            }
        }
        else
        {
            levelCreate.Bonuses[_bonus] = true;
            return _bonus;
        }
        if (levelCreate.Bonuses[_bonus])
        {
            _bonus += 1;
            if (_bonus == 11)
            {
                _bonus = 1;
            }
        }
        else
        {
            levelCreate.Bonuses[_bonus] = true;
            return _bonus;
        }
        if (levelCreate.Bonuses[_bonus])
        {
            _bonus += 1;
            if (_bonus == 11)
            {
                _bonus = 1;
            }
        }
        else
        {
            levelCreate.Bonuses[_bonus] = true;
            return _bonus;
        }
        if (levelCreate.Bonuses[_bonus])
        {
            _bonus += 1;
            if (_bonus == 11)
            {
                _bonus = 1;
            }
        }
        else
        {
            levelCreate.Bonuses[_bonus] = true;
            return _bonus;
        }
        if (levelCreate.Bonuses[_bonus])
        {
            _bonus += 1;
            if (_bonus == 11)
            {
                _bonus = 1;
            }
        }
        else
        {
            levelCreate.Bonuses[_bonus] = true;
            return _bonus;
        }
        if (levelCreate.Bonuses[_bonus])
        {
            _bonus += 1;
            if (_bonus == 11)
            {
                _bonus = 1;
            }
        }
        else
        {
            levelCreate.Bonuses[_bonus] = true;
            return _bonus;
        }
        // Fallback after seven tries: the slot is reused even if already marked.
        levelCreate.Bonuses[_bonus] = true;
        return _bonus;

    }



    // Use this for initialization
    void Awake()
    {
        // Each lookup goes through GameObject.Find by name. If an object is missing, Find returns
        // null and the GetComponent call on it throws.
        gamePrefabs = GameObject.Find("Prefabs").GetComponent<GamePrefabs>();
        //Поиск LevelCreate.
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
        bomb_Magazine = GameObject.Find("Bomb_Magazine").GetComponent<Bomb_Magazine>();
        
        //Поиск углей.
        stars = GameObject.Find("Stars").GetComponent<Stars>();

        posts = GameObject.Find("Posts").GetComponent<Posts>();
        nameAchiv = GameObject.Find("NameAchiv").GetComponent<Posts>();
        bodyAchiv = GameObject.Find("BodyAchiv").GetComponent<Posts>();
    }

    // Активация взрыва от попадания бомбы.
    void ActiveBomb(Collider2D other)
    {
        // Called from both trigger callbacks and dispatched on the other collider's tag. Every
        // matched branch ends by deactivating this bomb, which stops the stay callback from
        // processing the same target again. The boss test is a separate if, while the other tags
        // form one else-if chain starting at Ground.
        if (other.tag == "Boss") //Если нашли босса.
        {
           
            // Only packs 2, 3 and 4 copy the boss name from NameBossChtulhu into B1_destroy before
            // it is destroyed. Other packs leave ThisBoss unchanged.
            if (levelCreate.MyPack == 2 || levelCreate.MyPack == 3 || levelCreate.MyPack == 4)
            {
                levelCreate.BossBody.GetComponent<B1_destroy>().ThisBoss = other.gameObject.GetComponent<NameBossChtulhu>().Name;
            }
                levelCreate.BossBody.GetComponent<B1_destroy>().DestroyThisBoss(); //уничтожаем со взрывом.
            // The first CountHit argument is false only for a ground miss, and only wall hits pass
            // true as the second argument.
            levelCreate.CountHit(true, false);
            levelCreate.NowBomb = false; //очищаем пометку выпадения бомбы.

            levelCreate.AudioEcho[0].GetComponent<AudioSource>().clip = SoundBomb;
            levelCreate.AudioEcho[0].GetComponent<AudioSource>().Play();

            // The sound is panned by which side of AimCentrPref the bomb is on. For example, a
            // bomb at x = -1 with the aim at x = 0 gives -0.8, the left side. The pan is set after
            // Play, on a source that is already playing.
            if (gameObject.transform.position.x < levelCreate.AimCentrPref.transform.position.x)
            {
                levelCreate.AudioEcho[0].GetComponent<AudioSource>().panStereo = -0.8f;
            }
            else
            {
                levelCreate.AudioEcho[0].GetComponent<AudioSource>().panStereo = 0.8f;
            }
            this.gameObject.SetActive(false);
        }

        //Если нажали на землю.
        if (other.tag == "Ground")
        {
            // Every branch except the boss branch clears License.
            Level.GetComponent<LevelCreate>().License = false; //увеличиваем патроны для кнопок

            //Проверка доступности следующей бомбы - может быть бронебойной!
            if (bomb_Magazine.Reloading == false)
            {
                MyShip.GetComponent<Aircraft>().BombDown = false;
            }
            GameObject Exploin;
            // The ground blast uses the bomb's x and z but a fixed height of -4.5, wherever the
            // trigger fired.
            Vector3 GroundPos = new Vector3(gameObject.transform.position.x, -4.5f, gameObject.transform.position.z);
            // A hit on Barrier_a puts the blast at the barrier's own position. Below, it is also
            // excluded from the miss score and the hit count.
            if(other.name == "Barrier_a")
            {
                Exploin = Instantiate(levelCreate.Boom, other.gameObject.transform.position, other.gameObject.transform.rotation) as GameObject;
            }
            else
            {
                Exploin = Instantiate(levelCreate.Boom, GroundPos, gameObject.transform.rotation) as GameObject;
            }
            // Only this branch checks MainHouses before parenting. The other branches parent to it
            // without a check.
            if(levelCreate.MainHouses)
            {
                Exploin.transform.parent = levelCreate.MainHouses.transform;
            }
            if(other.name != "Barrier_a")
            {
                // A ground hit scores 0 and counts as a hit with both flags false.
                levelCreate.NewScore("Ground", 0);
                levelCreate.CountHit(false, false);
            }
            
            levelCreate.NowBomb = false;
            // Every blast spawned in this class gets the same MyTimer setup: Bomb true and EndTime
            // 98.
            Exploin.GetComponent<MyTimer>().Bomb = true;
            Exploin.GetComponent<MyTimer>().EndTime = 98;

            levelCreate.AudioEcho[0].GetComponent<AudioSource>().clip = SoundBomb;
            levelCreate.AudioEcho[0].GetComponent<AudioSource>().Play();

            if (gameObject.transform.position.x < levelCreate.AimCentrPref.transform.position.x)
            {
                levelCreate.AudioEcho[0].GetComponent<AudioSource>().panStereo = -0.8f;
            }
            else
            {
                levelCreate.AudioEcho[0].GetComponent<AudioSource>().panStereo = 0.8f;
            }
            this.gameObject.SetActive(false);
        }
        //Найден бонус предмет.
        else if (other.tag == "BonusBox")
        {
            //начисляем бонусные очки
            //Глобал прибавка очков.
            levelCreate.NewScore("Wall", 5);

            // GetInt returns 0 when the key is missing, so the Surprise achievement fires until
            // some other code stores a non-zero value. The achievement text is chosen by the
            // _MyLang index.
            if (PlayerPrefs.GetInt("Surprise") == 0)
            {
                levelCreate.ActiveAchiv(levelCreate.A_Surprise[PlayerPrefs.GetInt("_MyLang")], "Surprise");
            }


            levelCreate.NowBonus = false; //очищаем пометку.
            levelCreate.timeToBox = false; //Убираем информацию о бонусе.
            // Clears the bonus-box countdown state and sets its timer back to 2.
            levelCreate.TimeToBox = 2;
            other.gameObject.GetComponent<Bonus_box_timer>().enabled = false; //отключаем таймер
            other.gameObject.GetComponent<Animator>().enabled = false; //отключаем анимацию
            other.gameObject.transform.localScale = new Vector3(1, 1, 1); //сбрасываем увеличение модели бонуса.

            levelCreate.NowBonus = false; //очищаем пометку.

            // Every bomb's Update reads Bonus_go. While it stays true, all bombs freeze their
            // rigidbody and animator.
            levelCreate.Bonus_go = true; //позволяем запуск бонуса.
            // The integer Random.Range excludes the upper bound, so this gives 1..10. CheckBonus
            // then moves it on to a slot that is not yet used.
            int _bonus = UnityEngine.Random.Range(1, 11);
           
            _bonus = CheckBonus(_bonus);//Выбор уникального бонуса

            // BonusSprites is indexed by the same 1..10 number that is stored in NumBonus.
            other.gameObject.GetComponent<SpriteRenderer>().sprite = levelCreate.BonusSprites[_bonus]; //ставим картинку к бонусу
            other.gameObject.GetComponent<BonusBox>().NumBonus = _bonus; //бонус №_bonus
            other.gameObject.GetComponent<BonusBox>().Go = true; //запускаем таймер
            other.gameObject.GetComponent<BonusBox>().Go = true; //запускаем сценарий извлечения бонуса

            MyShip.GetComponent<Animator>().enabled = false; //отключаем анимацию самолета

            if (bomb_Magazine.Reloading == false) //Проверка доступности следующей бомбы - могут быть бронебойные!
            {
                MyShip.GetComponent<Aircraft>().BombDown = false;
            }


            Level.GetComponent<LevelCreate>().License = false; //увеличиваем патроны для кнопок

            // Two effects are spawned on the box, the normal Boom and BooomBonusBox. Only the Boom
            // gets the timer setup.
            GameObject Exploin1 = Instantiate(levelCreate.Boom, other.gameObject.transform.position, other.gameObject.transform.rotation) as GameObject; //запускаем взрыв.
            Exploin1.transform.parent = levelCreate.MainHouses.transform;

            GameObject Box_Boom = Instantiate(levelCreate.BooomBonusBox,//Запускаем взрыв BoomBonus
                other.gameObject.transform.position, other.gameObject.transform.rotation) as GameObject;
            Box_Boom.transform.parent = levelCreate.MainHouses.transform;

            Exploin1.GetComponent<MyTimer>().Bomb = true; //запускаем таймер на удаление бонуса и взрыва
            Exploin1.GetComponent<MyTimer>().EndTime = 98;
            levelCreate.CountHit(true, false);
            levelCreate.NowBomb = false; //очищаем пометку выпадения бомбы.

            // AudioEcho[2] is panned here but is not given a clip or played in this branch.
            if (gameObject.transform.position.x < levelCreate.AimCentrPref.transform.position.x)
            {
                levelCreate.AudioEcho[2].GetComponent<AudioSource>().panStereo = -0.8f;
            }
            else
            {
                levelCreate.AudioEcho[2].GetComponent<AudioSource>().panStereo = 0.8f;
            }
            DontSound = true;

            levelCreate.MusicObject.GetComponent<MusicGame>().Found_Audio.GetComponent<AudioSource>().clip = levelCreate.MusicObject.GetComponent<MusicGame>().bonus_A;
            // The volume is the stored _SoundVolume. GetFloat returns 0 when that key is missing,
            // which makes the jingle silent.
            levelCreate.MusicObject.GetComponent<MusicGame>().Found_Audio.GetComponent<AudioSource>().volume = 1.0f * PlayerPrefs.GetFloat("_SoundVolume");
            levelCreate.MusicObject.GetComponent<MusicGame>().Found_Audio.GetComponent<AudioSource>().Play();

            if (gameObject.transform.position.x < levelCreate.AimCentrPref.transform.position.x)
            {
                levelCreate.MusicObject.GetComponent<MusicGame>().Found_Audio.GetComponent<AudioSource>().panStereo = -0.8f;
            }
            else
            {
                levelCreate.MusicObject.GetComponent<MusicGame>().Found_Audio.GetComponent<AudioSource>().panStereo = 0.8f;
            }

            if (!DontSound)
            {
                levelCreate.AudioEcho[0].GetComponent<AudioSource>().clip = levelCreate.MusicObject.GetComponent<MusicGame>().bonus_A;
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
            this.gameObject.SetActive(false);
        }
        //Генерала нашли!
        else if (other.tag == "General")
        {
            
            //Глобал прибавка очков.
            levelCreate.NewScore("Wall", 5);

            // StarGeneral makes sure only the first general hit in a level opens a star.
            if (levelCreate.StarGeneral == false)
            {
                levelCreate.StarGeneral = true;
                //Открываем уголь.
                stars.OpenNewStar();
            }




            levelCreate.timeToGeneral = false; //скрываем время, нашли.
            // Clears the general countdown state and sets its timer back to 2.
            levelCreate.TimeToGeneral = 2;


            //Проверка доступности следующей бомбы - могут быть бронебойные!
            if (bomb_Magazine.Reloading == false)
            {
                MyShip.GetComponent<Aircraft>().BombDown = false;
            }

            Level.GetComponent<LevelCreate>().License = false; //увеличиваем патроны для кнопок

            GameObject Exploin = Instantiate(levelCreate.Boom, other.gameObject.transform.position, other.gameObject.transform.rotation) as GameObject; //запускаем взрыв.
            Exploin.transform.parent = levelCreate.MainHouses.transform;
            Exploin.GetComponent<MyTimer>().Bomb = true;//запускаем таймер на удаление генерала.
            Exploin.GetComponent<MyTimer>().EndTime = 98;
            // Unlike walls, which are deactivated, the general object is destroyed outright.
            Destroy(other.gameObject); //удаляем генерала.

            levelCreate.CountHit(true, false);

            levelCreate.NowBomb = false; //очищаем пометку выпадения бомбы.

            levelCreate.AudioEcho[0].GetComponent<AudioSource>().clip = SoundBomb;
            levelCreate.AudioEcho[0].GetComponent<AudioSource>().Play();

            if (gameObject.transform.position.x < levelCreate.AimCentrPref.transform.position.x)
            {
                levelCreate.AudioEcho[0].GetComponent<AudioSource>().panStereo = -0.8f;
            }
            else
            {
                levelCreate.AudioEcho[0].GetComponent<AudioSource>().panStereo = 0.8f;
            }

            this.gameObject.SetActive(false);
        }
        //Проверка на попадание в стену.
        else if (other.tag == "Wall")
        {
            //Глобал прибавка очков.

            levelCreate.NewScore("Wall", 5);


            // UpBomb runs first, so in aerobatics mode the higher floors are already gone before
            // this wall is processed.
            UpBomb(other.gameObject,other.gameObject.GetComponent<HouseWall>().MyFloor);



            //проверка на пожар
            //Отключения дыма при разрушении.
            if (other.gameObject.GetComponent<Smoke>())
            {
                // The smoke stops emitting, gets its timer enabled and is unparented, so it can
                // fade out on its own after the wall is deactivated.
                other.gameObject.GetComponent<Smoke>().NowSmoke.GetComponent<ParticleSystem>().emissionRate = 0;
                other.gameObject.GetComponent<Smoke>().NowSmoke.GetComponent<MyTimer>().enabled = true;
                other.gameObject.GetComponent<Smoke>().NowSmoke.transform.parent = null;
            }

            // The house's wall count drops by one for every wall hit, roof and root included.
            levelCreate.Houses[other.gameObject.GetComponent<HouseWall>().NumberRange].GetComponent<House>().WallThisHouse--;

            //проверка на крышу постройки
            if (!other.gameObject.GetComponent<HouseWall>().Roof && !other.gameObject.GetComponent<HouseWall>().root)
            {

                //Проверка, можно ли добавлять бонус на данном фале игры?!

                if (!levelCreate.Aerobatics && levelCreate.MyPack != 5)
                {
                    //Проверка на упавший бонус.

                    if (levelCreate.Number_of_wall <= levelCreate.GoodBonus && levelCreate.GoodBonus != 0 || levelCreate.Number_of_wall <= levelCreate.BadBonus && levelCreate.BadBonus != 0)
                    {
                        // GoodBonus and BadBonus are thresholds on Number_of_wall, the number of
                        // walls left. Once the walls left fall to a non-zero threshold, a box is
                        // spawned, unless one is already out (NowBonus). In that case the
                        // threshold drops by one, keeping pace with Number_of_wall, which also
                        // drops below, so the box appears on the first hit after the current box
                        // is cleared. Example: 8 walls left, GoodBonus 10 and no box out gives
                        // GoodBonus 0 and a new box.
                        if (levelCreate.Number_of_wall <= levelCreate.GoodBonus && levelCreate.GoodBonus != 0 && levelCreate.NowBonus)
                        {
                            levelCreate.GoodBonus -= 1;
                        }
                        else if (levelCreate.Number_of_wall <= levelCreate.BadBonus && levelCreate.BadBonus != 0 && levelCreate.NowBonus)
                        { 
                            levelCreate.BadBonus -= 1;
                        }
                        else
                        {
                            // Every threshold that has been reached is zeroed, so one box uses up
                            // both of them.
                            if (levelCreate.Number_of_wall <= levelCreate.GoodBonus)
                            {
                                levelCreate.GoodBonus = 0;
                            }
                            if (levelCreate.Number_of_wall <= levelCreate.BadBonus)
                            {
                                levelCreate.BadBonus = 0;
                            }

                            // NowBonus blocks new boxes until the box is hit by a bomb, which
                            // clears it.
                            levelCreate.NowBonus = true;
                            levelCreate.TotalNumberRange[other.gameObject.GetComponent<HouseWall>().NumberRange] = other.gameObject;
                            levelCreate.ActivePosts(posts.BonusFound[PlayerPrefs.GetInt("_MyLang")], "Falling");
                            
                            // From here on this bomb uses the bonus-found clip. DontSound keeps
                            // the explosion sound on AudioEcho[0] from also playing.
                            SoundBomb = levelCreate.MusicObject.GetComponent<MusicGame>().Bonus_found;
                            DontSound = true;
                            levelCreate.MusicObject.GetComponent<MusicGame>().Found_Audio.GetComponent<AudioSource>().clip = levelCreate.MusicObject.GetComponent<MusicGame>().Bonus_found;
                            levelCreate.MusicObject.GetComponent<MusicGame>().Found_Audio.GetComponent<AudioSource>().volume = 1.0f * PlayerPrefs.GetFloat("_SoundVolume"); ;
                            levelCreate.MusicObject.GetComponent<MusicGame>().Found_Audio.GetComponent<AudioSource>().Play();

                            if (gameObject.transform.position.x < levelCreate.AimCentrPref.transform.position.x)
                            {
                                levelCreate.MusicObject.GetComponent<MusicGame>().Found_Audio.GetComponent<AudioSource>().panStereo = -0.8f;
                            }
                            else
                            {
                                levelCreate.MusicObject.GetComponent<MusicGame>().Found_Audio.GetComponent<AudioSource>().panStereo = 0.8f;
                            }

                            GameObject Ship_Box1 = Instantiate(levelCreate.BonusBox, other.gameObject.GetComponent<HouseWall>().transform.position, other.gameObject.GetComponent<HouseWall>().transform.rotation) as GameObject;
                            // The box records the wall's column index. BonusB always holds the
                            // most recently spawned box.
                            Ship_Box1.GetComponent<BonusBox>().PositionBox = other.gameObject.GetComponent<HouseWall>().NumberRange;
                            Ship_Box1.transform.parent = levelCreate.MainHouses.transform;
                            Ship_Box1.GetComponent<BonusBox>().MyShip = MyShip;
                            Ship_Box1.GetComponent<BonusBox>().Ship = MyShip.GetComponent<Aircraft>().Ship;
                            levelCreate.BonusB = Ship_Box1;

                            levelCreate.timeToBox = true; //информация о бонусе.


                            // The box type comes from the GoodBonus flag of the next wall in the
                            // chain. Both flags on that wall are then cleared, so they are read
                            // only once.
                            if (other.gameObject.GetComponent<HouseWall>().Next.GetComponent<HouseWall>().GoodBonus)
                            {
                                Ship_Box1.GetComponent<BonusBox>().TipeOfBonus = true;
                            }
                            other.gameObject.GetComponent<HouseWall>().Next.GetComponent<HouseWall>().BadBonus = false;
                            other.gameObject.GetComponent<HouseWall>().Next.GetComponent<HouseWall>().GoodBonus = false;

                        }
                    }
                } //уменьшаем кол-во этажей в части.

                // Only ordinary walls, not roof or root parts, reduce the level's remaining wall
                // count.
                levelCreate.Number_of_wall--;
            }
            //Проверка на firewall (горящая стена)
            if (!other.gameObject.GetComponent<HouseWall>().root)
            {

               


                // When a non-root wall is hit, a fire object takes the place of the next segment.
                // It copies that segment's position and column, sits one floor below the hit wall
                // on normal levels, and links back to the hit wall through First and to the
                // replaced segment through HiddenWall. Both the hit wall and that next segment are
                // then deactivated.
                levelCreate.TotalNumberRange[other.gameObject.GetComponent<HouseWall>().NumberRange] = other.gameObject;
                GameObject Target_Fire = Instantiate(levelCreate.PrefFire,
                    other.gameObject.GetComponent<HouseWall>().Next.transform.position, other.gameObject.GetComponent<HouseWall>().Next.transform.rotation) as GameObject; //запускаем огонь.
                Target_Fire.transform.parent = levelCreate.MainHouses.transform;

                Target_Fire.GetComponent<HouseWall>().First = other.gameObject;
                Target_Fire.GetComponent<HouseWall>().Create = true; //позволяем построить огонь.
                if (!levelCreate.bonusLevel)
                {
                    // On bonus levels MyFloor keeps whatever the fire prefab holds.
                    Target_Fire.GetComponent<HouseWall>().MyFloor = other.gameObject.GetComponent<HouseWall>().MyFloor - 1; //на один этаж вниз
                }
                Target_Fire.GetComponent<HouseWall>().NumberRange = other.gameObject.GetComponent<HouseWall>().NumberRange;
                Target_Fire.GetComponent<HouseWall>().HiddenWall = other.gameObject.GetComponent<HouseWall>().Next;

                // This writes the fire into the replaced segment's AllHouses at the fire's floor.
                // That index must fall inside the array, so the hit wall's floor needs to be at
                // least 1.
                if (!levelCreate.bonusLevel)
                {
                    (Target_Fire.GetComponent<HouseWall>().HiddenWall.GetComponent<HouseWall>().AllHouses[Target_Fire.GetComponent<HouseWall>().MyFloor]) = Target_Fire;
                }


                // NowFlame, TotalNumberRange and NowRoofs for this column all point to the new
                // fire, replacing the hit wall set a few lines earlier.
                levelCreate.NowFlame[Target_Fire.GetComponent<HouseWall>().NumberRange] = Target_Fire;



                levelCreate.TotalNumberRange[Target_Fire.GetComponent<HouseWall>().NumberRange] = Target_Fire;


                // The fire continues to the segment after the one it replaced. If there is none,
                // the fire becomes the root, and the next hit on it takes the root branch.
                if (other.gameObject.GetComponent<HouseWall>().Next.GetComponent<HouseWall>().Next != null)
                {
                    Target_Fire.GetComponent<HouseWall>().Next = other.gameObject.GetComponent<HouseWall>().Next.GetComponent<HouseWall>().Next;
                    
                }
                else
                {
                    Target_Fire.GetComponent<HouseWall>().root = true;
                }

                



                levelCreate.NowRoofs[other.gameObject.GetComponent<HouseWall>().NumberRange] = Target_Fire;
                // Deactivating leaves the components readable, so the lines below still use the
                // hit wall's Next position for the blast.
                other.gameObject.GetComponent<HouseWall>().Next.SetActive(false);
                other.gameObject.SetActive(false);

                //Проверка доступности следующей бомбы - могут быть бронебойные!
                if (bomb_Magazine.Reloading == false)
                {
                    MyShip.GetComponent<Aircraft>().BombDown = false;
                }

                Level.GetComponent<LevelCreate>().License = false; //увеличиваем патроны для кнопок

                GameObject Exploin = Instantiate(levelCreate.Boom, other.gameObject.GetComponent<HouseWall>().Next.transform.position, other.gameObject.GetComponent<HouseWall>().Next.transform.rotation) as GameObject; //запускаем взрыв.
                Exploin.transform.parent = levelCreate.MainHouses.transform;
                Exploin.GetComponent<MyTimer>().Bomb = true;
                Exploin.GetComponent<MyTimer>().EndTime = 98;

                // Wall and root hits are the only ones counted with both CountHit flags true.
                levelCreate.CountHit(true, true);


                levelCreate.NowBomb = false; //очищаем пометку выпадения бомбы.
                // Stays true when this bomb already played a found jingle, so the two sounds do
                // not overlap.
                if (!DontSound)
                {
                    levelCreate.AudioEcho[0].GetComponent<AudioSource>().clip = SoundBomb;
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
                this.gameObject.SetActive(false);
            }
            //верхушка связки.
            else if (other.gameObject.GetComponent<HouseWall>().root)
            {
                // Each root hit counts TotalNumGeneral down. When it reaches NumGeneral outside
                // pack 5, a general is spawned and the counter jumps to 100, lifting it back above
                // the threshold for later root hits. Example: 3 with NumGeneral 1 gives nothing on
                // the first root hit (2) and a general on the second (1).
                levelCreate.TotalNumGeneral--;
                if (levelCreate.MyPack != 5 && levelCreate.TotalNumGeneral <= levelCreate.NumGeneral)
                {
                    SoundBomb = levelCreate.MusicObject.GetComponent<MusicGame>().General_found;
                    levelCreate.ActivePosts(posts.GeneralSpotted[PlayerPrefs.GetInt("_MyLang")], "Zooming_AM");
                    DontSound = true;
                    levelCreate.MusicObject.GetComponent<MusicGame>().Found_Audio.GetComponent<AudioSource>().clip = levelCreate.MusicObject.GetComponent<MusicGame>().General_found;
                    levelCreate.MusicObject.GetComponent<MusicGame>().Found_Audio.GetComponent<AudioSource>().volume = 1.0f * PlayerPrefs.GetFloat("_SoundVolume");
                    levelCreate.MusicObject.GetComponent<MusicGame>().Found_Audio.GetComponent<AudioSource>().Play();

                    if (gameObject.transform.position.x < levelCreate.AimCentrPref.transform.position.x)
                    {
                        levelCreate.MusicObject.GetComponent<MusicGame>().Found_Audio.GetComponent<AudioSource>().panStereo = -0.8f;
                    }
                    else
                    {
                        levelCreate.MusicObject.GetComponent<MusicGame>().Found_Audio.GetComponent<AudioSource>().panStereo = 0.8f;
                    }

                    GameObject General1 = Instantiate(levelCreate.General, other.gameObject.GetComponent<HouseWall>().transform.position, other.gameObject.GetComponent<HouseWall>().transform.rotation) as GameObject;
                    General1.transform.parent = levelCreate.MainHouses.transform;
                    
                    //получаем динамические ссылки на все генералы
                    levelCreate.Gen = General1.GetComponent<SubmitGO>().Next;

                    levelCreate.timeToGeneral = true; //информация о том,что нашли генерала.
                    General1.GetComponent<SubmitGO>().Next.GetComponent<General>().Ship = MyShip;
                    levelCreate.TotalNumGeneral = 100;
                }
                


                other.gameObject.SetActive(false); // удаляем объект корня
                // Clearing the root empties the column, so its roof, fire and range entries are
                // all set to null.
                levelCreate.NowRoofs[other.gameObject.GetComponent<HouseWall>().NumberRange] = null;
                levelCreate.TotalNumberRange[other.gameObject.GetComponent<HouseWall>().NumberRange] = null;
                levelCreate.NowFlame[other.gameObject.GetComponent<HouseWall>().NumberRange] = null;

                //Проверка доступности следующей бомбы - могут быть бронебойные!
                if (bomb_Magazine.Reloading == false)
                {
                    MyShip.GetComponent<Aircraft>().BombDown = false;
                }

                Level.GetComponent<LevelCreate>().License = false; //увеличиваем патроны для кнопок

                // The root blast is placed at the root's own position. Non-root hits use the
                // replaced segment's position instead.
                GameObject Exploin = Instantiate(levelCreate.Boom, other.gameObject.GetComponent<HouseWall>().transform.position, other.gameObject.GetComponent<HouseWall>().transform.rotation) as GameObject; //запускаем взрыв.
                Exploin.transform.parent = levelCreate.MainHouses.transform;



                levelCreate.CountHit(true, true);


                levelCreate.NowBomb = false; //очищаем пометку выпадения бомбы.

                Exploin.GetComponent<MyTimer>().Bomb = true;
                Exploin.GetComponent<MyTimer>().EndTime = 98;
                if (!DontSound)
                {
                    levelCreate.AudioEcho[0].GetComponent<AudioSource>().clip = SoundBomb;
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
                this.gameObject.SetActive(false);
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        // Wind applies only in aerobatics mode on non-bonus levels, and only when WindDirection is
        // positive. If BombVelocity was disabled until this enable, its Start runs later, after
        // WindForce has been set on the next line.
        if (levelCreate.Aerobatics && !levelCreate.bonusLevel)
        {
            if (levelCreate.WindDirection > 0)
            {
                gameObject.GetComponent<BombVelocity>().enabled = true;
                gameObject.GetComponent<BombVelocity>().WindForce = levelCreate.WindForce;
            }
        }

        if(!levelCreate.bonusLevel)
        {
            SoundBomb = levelCreate.MusicObject.GetComponent<MusicGame>().BombBoom;
        }
        else
        {
            SoundBomb = levelCreate.MusicObject.GetComponent<MusicGame>().Chaika_boom;
        }
        

        // A superior shell animates 2.5 times faster and falls with a gravity scale of 4.
        if(levelCreate.Superior_shell)
        {
            gameObject.GetComponent<Animator>().speed = 2.5f;
            gameObject.GetComponent<Rigidbody2D>().gravityScale = 4.0f;
        }

        anim = GetComponent<Animator>();
        // A negative x scale means the bomb is mirrored, so it plays the reversed fall through the
        // Reverse animator flag.
        if (transform.localScale.x < 0)
        {
            ReversFall();
        }
    }



    //Генерация колизии на указанном слое
    void OnTriggerEnter2D(Collider2D other)
    {
        ActiveBomb(other);
        
    }
    /// <summary>
    /// Overlapping contacts reach ActiveBomb on every physics step. Matched tags deactivate the
    /// bomb on the first pass, and other tags fall through without any effect.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        ActiveBomb(other);
    }
    //Мы хотим повернуть бомбу если самолет полетит в обратную сторону.
    public void ReversFall()
    {
        anim.SetBool("Reverse", true);
    }

    
    // Update is called once per frame
    void Update()
    {
        // Bonus_go has priority and freezes the bomb whatever the pause state. Pausing freezes it
        // only while its animator is still enabled, and once both flags are off it resumes.
        if (levelCreate.Bonus_go == true)
        {
            if(levelCreate.NowBonusReload)
            {
                reload = true;
            }

            gameObject.GetComponent<Animator>().enabled = false;
            rigidbody2d.constraints = RigidbodyConstraints2D.FreezeAll;
        }
        else if (gameObject.GetComponent<Animator>().enabled == true && levelCreate.Pause)
        {
            gameObject.GetComponent<Animator>().enabled = false;
            rigidbody2d.constraints = RigidbodyConstraints2D.FreezeAll;
        }
        else if (levelCreate.Bonus_go == false && !levelCreate.Pause)
        {
            
            if(reload)
            {
                // Destroy takes effect at the end of the frame, so the two lines after it still
                // run this frame.
                Destroy(gameObject);
            }
            rigidbody2d.constraints = RigidbodyConstraints2D.None;
            gameObject.GetComponent<Animator>().enabled = true;
        }
        else if (gameObject.GetComponent<Animator>().enabled == false && !levelCreate.Pause)
        {
            rigidbody2d.constraints = RigidbodyConstraints2D.None;
            gameObject.GetComponent<Animator>().enabled = true;
        }
    }
}
