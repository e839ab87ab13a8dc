/*
 * Moves this object each frame by a fraction toward a fixed offset until its height reaches Step1,
 * then picks one of three objects without repeats and hands control to Normal_SU. RandObj keeps
 * the no-repeat state in AllObject, StepRand and LastObj, then the object returns to StartPos and
 * deactivates itself.
 */
using UnityEngine;

public class Big_SU : MonoBehaviour
{
    public Vector3 pos;
    public Vector3 StartPos;
    private int heads;
    private int tails;

    public int CountStep;
    public bool OffMusic;
    public GameObject Cofe;
    public bool Cofe_on;
    public int[] AllObject = { 0, 1, 2 };
    public int LastObj;

    public int StepRand;
      public bool FirstAttempt;
    private bool hasBeen;
    /// <summary>
    /// Picks one of the two arguments with even odds and stores it as both RandomObj and LastObj.
    /// </summary>
    private void HeadsOrTails(int heads, int tails)
    {
        if (Random.Range(0, 2) == 0)
        {
            RandomObj = heads;
            LastObj = heads;
        }
        else
        {
            RandomObj = tails;
            LastObj = tails;
        }
    }
    /// <summary>
    /// Turns the roll into a pick so each object appears once per three picks; used slots hold 4.
    /// </summary>
    private void RandObj(int rand)
    {
        bool RollUnused = false;
        int UnusedObj = 0;
        // A round of three picks is done: refill the slots, but block the last pick so a new round
        // cannot start with it.
        if (StepRand == 3)
        {
            AllObject[0] = 0;
            AllObject[1] = 1;
            AllObject[2] = 2;
            AllObject[LastObj] = 4;
            StepRand = 0;
        }
        // Example, round start with LastObj 1 and slots {0,4,2}: rand 1 matches nothing, so
        // UnusedObj ends as 2.
        for (int i =0; i < 3; i++)
        {
            if (AllObject[i] == rand)//Если его нет в списке задействованых объектов
            {
                RandomObj = rand;                                 //то задействуем его
                AllObject[i] = 4; // Записываем в массив что он задействован
                RollUnused = true;
            }
            else
                if (AllObject[i] != 4)
                UnusedObj = AllObject[i]; // запоминаем того, кто не выпал
        }
        // The roll was already used, so take the remembered free slot; slot values equal their
        // index, so it marks itself.
        if (RollUnused == false)
        {
            RandomObj = UnusedObj;
            AllObject[UnusedObj] = 4;
        }
        // The previous round's last object is blocked only for the new round's first pick.
        if (StepRand == 0 && RandomObj != LastObj)
            AllObject[LastObj] = LastObj;
        StepRand++;
        LastObj = RandomObj;
    }
    public float EndPos;
    public float speed;
    public float speedPosX;
    public float speedPosY;
    public float Step1, Step2, Step3;
    public int RandomObj;
    public GameObject Normal_SU;
    void Start()
    {
        StartPos = transform.position;
        Debug.Log(gameObject.GetComponent<AudioSource>().volume);
    }
    void Update()
    {
        //пока коробка не у земли тренируемся
        if (transform.position.y < Step1)
        {
            // Lerp with Time.deltaTime * speed covers a fraction of the offset each frame.
            pos = new Vector3(transform.position.x + speedPosX, transform.position.y + speedPosY, transform.position.z);
            transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime * speed);

            
        }
        else
        {
            // выбираем рандомный объект
            RandomObj = Random.Range(0, 3);
            RandObj(RandomObj);
            Normal_SU.GetComponent<Main_ship_SU>().Main.GetComponent<Main>().ObjAnimator[RandomObj].SetActive(true);

            transform.position = StartPos;
            transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            Normal_SU.SetActive(true);
            Normal_SU.GetComponent<SUCity>().enabled = true;
            Normal_SU.GetComponent<Main_ship_SU>().Main.GetComponent<Main>().Logo.SetActive(true);
            if (!Normal_SU.GetComponent<Main_ship_SU>().Main.GetComponent<Main>().TheGameHasBegun)
            {
                Normal_SU.GetComponent<Main_ship_SU>().Main.GetComponent<FirstPlain>().enabled = true;
            }
            Normal_SU.GetComponent<Main_ship_SU>().AnimatorMySU.GetComponent<Animator>().SetInteger("Step",2);
            // Disabling stops Update until something re-enables the object.
            gameObject.SetActive(false);

        }

    }
}
