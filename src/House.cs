/*
 * Builds one house as a stack of up to nine wall clones topped by a roof, and registers its pieces
 * with the level's LevelCreate. Awake hands the clone array to the HouseWall components, hides
 * houses whose NumberRange lies outside the saved _MinHouse/_MaxHouse range, and rolls the floor
 * count and colour. BuildFloors links the clones in both directions (First upward, Next downward,
 * with the house itself at the bottom). It numbers the walls through the shared Number_of_wall
 * counter, flags bonus walls, places the roof and hides the clones above it.
 */
using UnityEngine;

public class House : MonoBehaviour
{
    private LevelCreate levelCreate;

    /// <summary>
    /// Colour group 0 to 4; group c takes sprites 5c to 5c+4 from HouseEntrance, HouseWall and
    /// HouseRoof, so each array needs 25 entries.
    /// </summary>
    [Tooltip ("Мой цвет")]
    public int MyColor;
    [Tooltip ("")]
    public bool ThisIsHouse;
    /// <summary>
    /// Floors built plus one, set by BuildFloors.
    /// </summary>
    [Tooltip("")]
    public int Residue;
    [Tooltip("")]
    public int MyNumber;
    /// <summary>
    /// Floor count rolled in Awake and NewReload; BuildFloors uses it only on a reload.
    /// </summary>
    [Tooltip("")]
    public int Total_floor;

    /// <summary>
    /// Index of this house; checked against the saved house range and used as its slot in
    /// levelCreate.NowRoofs.
    /// </summary>
    [Tooltip("")]
    public int NumberRange;
    /// <summary>
    /// Pieces counted by BuildFloors: starts at 1, then adds one per wall and one for the roof.
    /// </summary>
    [Tooltip("")]
    public int WallThisHouse;
    /// <summary>
    /// Copy of WallThisHouse taken when the roof is placed.
    /// </summary>
    [Tooltip("")]
    public int TestWallThisHouse;

    /// <summary>
    /// The nine wall clones, indexed upward from the house; BuildFloors and NewReload read indices
    /// 0 to 8.
    /// </summary>
    [Tooltip("")]
    public GameObject[] Houses = new GameObject[0];

    /// <summary>
    /// Overwritten with 1 and the saved _MaxWall before each roll.
    /// </summary>
    [Tooltip("")]
    public int MinWall = 2;
    [Tooltip("")]
    public int MaxWall = 8;

    public bool Reload;

    /// <summary>
    /// Gives the first clone and the house their shared clone array and Create flag; BuildFloors
    /// sets these itself for the higher walls, but not for Houses[0].
    /// </summary>
    void GiveAllHouses()
    {
        Houses[0].GetComponent<HouseWall>().AllHouses = Houses;
        this.gameObject.GetComponent<HouseWall>().AllHouses = Houses;
        this.gameObject.GetComponent<HouseWall>().Create = true;
        Houses[0].GetComponent<HouseWall>().Create = true;
    }

    void Awake()
    {
        // Runs before the range check, so even a hidden house passes its array on.
        GiveAllHouses();

        // Example: with _MinHouse 2 and _MaxHouse 5, houses numbered 0, 1 and 6 are deactivated
        // and never get levelCreate.
        if (NumberRange < PlayerPrefs.GetInt("_MinHouse") || NumberRange > PlayerPrefs.GetInt("_MaxHouse"))
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();

            MinWall = 1;
            MaxWall = PlayerPrefs.GetInt("_MaxWall");

            // The integer upper bound is exclusive, so _MaxWall 8 gives 1 to 7 floors; the roll is
            // added to the level-wide TotalWall.
            Total_floor = Random.Range(MinWall, MaxWall);
            levelCreate.TotalWall += Total_floor;
            MyColor = Random.Range(0, 5);

            // Only when ThisIsHouse is set does the object get an entrance sprite: MyColor 0 takes
            // HouseEntrance 0 to 4, and MyColor 4 takes 20 to 24.
            if (ThisIsHouse == true)
            {
                if (MyColor == 0)
                {
                    this.gameObject.GetComponent<SpriteRenderer>().sprite = levelCreate.HouseEntrance[Random.Range(0, 5)];
                }
                else if (MyColor == 1)
                {
                    this.gameObject.GetComponent<SpriteRenderer>().sprite = levelCreate.HouseEntrance[Random.Range(5, 10)];
                }
                else if (MyColor == 2)
                {
                    this.gameObject.GetComponent<SpriteRenderer>().sprite = levelCreate.HouseEntrance[Random.Range(10, 15)];
                }
                else if (MyColor == 3)
                {
                    this.gameObject.GetComponent<SpriteRenderer>().sprite = levelCreate.HouseEntrance[Random.Range(15, 20)];
                }
                else if (MyColor == 4)
                {
                    this.gameObject.GetComponent<SpriteRenderer>().sprite = levelCreate.HouseEntrance[Random.Range(20, 25)];
                }
            }
        }
    }

    /// <summary>
    /// Reactivates all nine clones, including those hidden above the last roof, then rerolls floors
    /// and colour as Awake does and adds the new floor count to TotalWall again. It uses the
    /// levelCreate stored in Awake.
    /// </summary>
    void NewReload()
    {
        Houses[0].SetActive(true);
        Houses[1].SetActive(true);
        Houses[2].SetActive(true);
        Houses[3].SetActive(true);
        Houses[4].SetActive(true);
        Houses[5].SetActive(true);
        Houses[6].SetActive(true);
        Houses[7].SetActive(true);
        Houses[8].SetActive(true);

        MinWall = 1;
        MaxWall = PlayerPrefs.GetInt("_MaxWall");

        Total_floor = Random.Range(MinWall, MaxWall);
        levelCreate.TotalWall += Total_floor;
        MyColor = Random.Range(0, 5);

        if (ThisIsHouse == true)
        {
            if (MyColor == 0)
            {
                this.gameObject.GetComponent<SpriteRenderer>().sprite = levelCreate.HouseEntrance[Random.Range(0, 5)];
            }
            else if (MyColor == 1)
            {
                this.gameObject.GetComponent<SpriteRenderer>().sprite = levelCreate.HouseEntrance[Random.Range(5, 10)];
            }
            else if (MyColor == 2)
            {
                this.gameObject.GetComponent<SpriteRenderer>().sprite = levelCreate.HouseEntrance[Random.Range(10, 15)];
            }
            else if (MyColor == 3)
            {
                this.gameObject.GetComponent<SpriteRenderer>().sprite = levelCreate.HouseEntrance[Random.Range(15, 20)];
            }
            else if (MyColor == 4)
            {
                this.gameObject.GetComponent<SpriteRenderer>().sprite = levelCreate.HouseEntrance[Random.Range(20, 25)];
            }
        }
    }

    /// <summary>
    /// Worked: BF 3 with Number_of_wall at 10 makes Houses[0] to [2] walls numbered 11, 12 and 13
    /// and Houses[3] the roof. It hides Houses[4] to [8], leaves WallThisHouse at 5 and Residue at
    /// 4, and adds 5 to NowAllHouses.
    /// </summary>
    public void BuildFloors(int BF)     // передается кол-во создаваемых этажей
    {
        WallThisHouse = 1;

        if (Reload == true)
        {
            NewReload();
            BF = Total_floor;
        }

        Residue = BF + 1;
        for (int a = 0; a < 9; a++)     // 9 - кол-во клонов стен  
        {
            if (a < BF)
            {
                Houses[a].GetComponent<HouseWall>().Roof = false;
                // The lowest wall also wires up the house: NowAllHouses counts both,
                // TotalNumGeneral counts the house, and the house's First points to this wall.
                if (a == 0)
                {
                    levelCreate.NowAllHouses += 2;
                    levelCreate.TotalNumGeneral++;
                    WallThisHouse++;
                    this.gameObject.GetComponent<HouseWall>().First = Houses[a];
                    this.gameObject.GetComponent<HouseWall>().HiddenWall = this.gameObject;

                    this.gameObject.GetComponent<HouseWall>().NumberRange = NumberRange;

                    // First points one clone up, so Houses[a + 1] needs BF at most 8 to stay inside the
                    // nine clones.
                    Houses[a].GetComponent<HouseWall>().First = Houses[a + 1];
                    Houses[a].GetComponent<HouseWall>().NumberRange = NumberRange;

                    levelCreate.Number_of_wall++;
                    Houses[a].GetComponent<HouseWall>().HiddenWall = Houses[a];
                    // Wall numbers come from a counter shared by every house, so each wall gets a
                    // distinct level-wide number; matching GoodBonus or BadBonus marks that wall
                    // and sets the level's GB or BB flag.
                    Houses[a].GetComponent<HouseWall>().MyNumber = levelCreate.Number_of_wall;

                    if (Houses[a].GetComponent<HouseWall>().MyNumber == levelCreate.GoodBonus)
                    {
                        Houses[a].GetComponent<HouseWall>().GoodBonus = true;
                        levelCreate.GB = true;
                    }

                    if (Houses[a].GetComponent<HouseWall>().MyNumber == levelCreate.BadBonus)
                    {
                        Houses[a].GetComponent<HouseWall>().BadBonus = true;
                        levelCreate.BB = true;
                    }

                    // Next links downward: the lowest wall points back to the house, and higher
                    // walls point to the clone below.
                    Houses[a].GetComponent<HouseWall>().Next = this.gameObject;
                }
                else
                {
                    levelCreate.NowAllHouses++;
                    WallThisHouse++;

                    levelCreate.Number_of_wall++;
                    // Houses[0] gets Create and AllHouses from GiveAllHouses, so only the higher
                    // walls set them here.
                    Houses[a].GetComponent<HouseWall>().Create = true;
                    Houses[a].GetComponent<HouseWall>().AllHouses = Houses;
                    Houses[a].GetComponent<HouseWall>().HiddenWall = Houses[a];
                    Houses[a].GetComponent<HouseWall>().MyNumber = levelCreate.Number_of_wall;

                    Houses[a].GetComponent<HouseWall>().First = Houses[a + 1];
                    Houses[a].GetComponent<HouseWall>().NumberRange = NumberRange;

                    if (Houses[a].GetComponent<HouseWall>().MyNumber == levelCreate.GoodBonus)
                    {
                        Houses[a].GetComponent<HouseWall>().GoodBonus = true;
                        levelCreate.GB = true;
                    }

                    if (Houses[a].GetComponent<HouseWall>().MyNumber == levelCreate.BadBonus)
                    {
                        Houses[a].GetComponent<HouseWall>().BadBonus = true;
                        levelCreate.BB = true;
                    }

                    Houses[a].GetComponent<HouseWall>().Next = Houses[a - 1];
                }


                // Each wall picks a random sprite from its colour's block of five.
                if (MyColor == 0)
                {
                    Houses[a].GetComponent<SpriteRenderer>().sprite = levelCreate.HouseWall[Random.Range(0, 5)];
                }


                else if (MyColor == 1)
                {
                    Houses[a].GetComponent<SpriteRenderer>().sprite = levelCreate.HouseWall[Random.Range(5, 10)];
                }

                else if (MyColor == 2)
                {
                    Houses[a].GetComponent<SpriteRenderer>().sprite = levelCreate.HouseWall[Random.Range(10, 15)];
                }

                else if (MyColor == 3)
                {
                    Houses[a].GetComponent<SpriteRenderer>().sprite = levelCreate.HouseWall[Random.Range(15, 20)];
                }

                else if (MyColor == 4)
                {
                    Houses[a].GetComponent<SpriteRenderer>().sprite = levelCreate.HouseWall[Random.Range(20, 25)];
                }
            }

            else if (a == BF)    //превращается коллайдер в крышу
            {
                // With BF 0 the roof is Houses[0] and sits directly on the house; no wall is
                // counted, so TotalNumGeneral is not incremented.
                WallThisHouse++;
                levelCreate.NowAllHouses++;
                TestWallThisHouse = WallThisHouse;

                Houses[a].GetComponent<HouseWall>().HiddenWall = Houses[a];
                Houses[a].GetComponent<HouseWall>().Next = a > 0 ? Houses[a - 1] : this.gameObject;

                Houses[a].GetComponent<HouseWall>().Create = true;

                // The roof is the level's record for this house, stored at NumberRange; every
                // colour branch below sets its NumberRange and Roof flag.
                levelCreate.NowRoofs[NumberRange] = Houses[a];


                if (MyColor == 0)
                {
                    Houses[a].GetComponent<HouseWall>().NumberRange = NumberRange;
                    Houses[a].GetComponent<HouseWall>().Roof = true;
                    Houses[a].GetComponent<SpriteRenderer>().sprite = levelCreate.HouseRoof[Random.Range(0, 5)];
                }


                else if (MyColor == 1)
                {
                    Houses[a].GetComponent<HouseWall>().NumberRange = NumberRange;
                    Houses[a].GetComponent<HouseWall>().Roof = true;
                    Houses[a].GetComponent<SpriteRenderer>().sprite = levelCreate.HouseRoof[Random.Range(5, 10)];
                }

                else if (MyColor == 2)
                {
                    Houses[a].GetComponent<HouseWall>().NumberRange = NumberRange;
                    Houses[a].GetComponent<HouseWall>().Roof = true;
                    Houses[a].GetComponent<SpriteRenderer>().sprite = levelCreate.HouseRoof[Random.Range(10, 15)];
                }

                else if (MyColor == 3)
                {
                    Houses[a].GetComponent<HouseWall>().NumberRange = NumberRange;
                    Houses[a].GetComponent<HouseWall>().Roof = true;
                    Houses[a].GetComponent<SpriteRenderer>().sprite = levelCreate.HouseRoof[Random.Range(15, 20)];
                }
                else if (MyColor == 4)
                {
                    Houses[a].GetComponent<HouseWall>().NumberRange = NumberRange;
                    Houses[a].GetComponent<HouseWall>().Roof = true;
                    Houses[a].GetComponent<SpriteRenderer>().sprite = levelCreate.HouseRoof[Random.Range(20, 25)];
                }
            }

            else if (a > BF) //стирается коллайдер
            {
                // Clones above the roof keep a downward link but stay deactivated until NewReload
                // reactivates them.
                Houses[a].GetComponent<HouseWall>().Next = Houses[a - 1];
                Houses[a].SetActive(false);
            }
        }

        // Every later call first runs NewReload, which rerolls floors and colour, and then builds
        // the rerolled floors instead of BF.
        Reload = true;
    }
}
