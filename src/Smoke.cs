/*
 * Sets up and times one fire's effects. Start takes the fire sprite from the level's pack and
 * enables the smoke emitter matching the wind direction. Weather, rain and pack then decide
 * whether the smoke and fire are hidden and whether the burn-out runs. While Go is set, Update
 * counts MyTime down from 100 and changes the particle settings below 96, 95 and 94. The fire
 * therefore shrinks about four seconds in and stops emitting after about six.
 */
using UnityEngine;

public class Smoke : MonoBehaviour
{
    LevelCreate levelCreate;
    GamePrefabs gamePrefabs;

    public GameObject MySmokeL;
    public GameObject MySmokeR;
    public GameObject MySmoke;
    public GameObject MyFire;
    public bool Rain;

    public GameObject NowSmoke;

    public float Step = 0;
    public float MyTime = 100f;
    public bool Go;
    // Start is called before the first frame update
    void Awake()
    {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
        gamePrefabs = GameObject.Find("Prefabs").GetComponent<GamePrefabs>();
    }
    void Start()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = gamePrefabs.FirePack[levelCreate.MyPack];
        if (levelCreate.WindDirection == 0)
        {
            MySmoke.SetActive(true);
            NowSmoke = MySmoke;
        }
        else if (levelCreate.WindDirection == 1)
        {
            MySmokeL.SetActive(true);
            NowSmoke = MySmokeL;
        }
        else if (levelCreate.WindDirection == 2)
        {
            MySmokeR.SetActive(true);
            NowSmoke = MySmokeR;
        }
        if (levelCreate.Weather == 2)
        {
            if (levelCreate.MyPack != 1 && levelCreate.MyPack != 2)
            { Go = true; }
        }
        if (Rain == true)
        {
            NowSmoke.SetActive(false);
            MyFire.SetActive(false);
        }
        if (levelCreate.MyPack == 5)
        {
            NowSmoke.SetActive(false);
            MyFire.SetActive(false);
        }
        // Pack 4 keeps the fire but hides the smoke and always burns out, which is why Update
        // leaves the smoke alone for that pack.
        if (levelCreate.MyPack == 4)
        {
            NowSmoke.SetActive(false);
            Go = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Go == true)
        {
            MyTime -= Time.deltaTime;
            if (Step == 0 && MyTime < 96f)
            {
                Step += 1;
                MyFire.GetComponent<ParticleSystem>().startSize = 0.5f;
                MyFire.GetComponent<ParticleSystem>().gravityModifier = -0.5f;
            }
            if (Step == 1 && MyTime < 95f)
            {
                Step += 1;
                MyFire.GetComponent<ParticleSystem>().emissionRate = 10;
                MyFire.GetComponent<ParticleSystem>().gravityModifier = 0f;
            }
            if (Step == 2 && MyTime < 94f)
            {
                Step += 1;
                MyFire.GetComponent<ParticleSystem>().emissionRate = 0;
                if (levelCreate.MyPack != 4)
                {
                    NowSmoke.GetComponent<ParticleSystem>().emissionRate = 0;
                }
            }
            // Step stays at 3, so this last check repeats every frame and only re-zeroes the smoke
            // emission.
            if (Step == 3 && MyTime < 93f)
            {
                if (levelCreate.MyPack != 4)
                {
                    NowSmoke.GetComponent<ParticleSystem>().emissionRate = 0;
                }
            }
        }
    }
}
