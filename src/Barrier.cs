using UnityEngine;

/// <summary>
/// Jammer that switches itself off after a fixed span of unpaused time.
/// </summary>
public class Barrier : MonoBehaviour {



    //Генератор помех
    //Таймер

    [Tooltip("")]
    public float MyTime = 100f;                                                     //Таймер генератора помех.
    private LevelCreate levelCreate;                                                //Обьект управления уровнем.

    void Awake()
    {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
    }

    void Update()
    {
        if (!levelCreate.Pause)
        {
            MyTime -= Time.deltaTime;                                               //Обратный отчет таймера.
            // Starting from 100, this fires after about 10 s. Once deactivated, its Update no
            // longer runs, so nothing here brings it back.
            if (MyTime < 90f)                                                       //После 10 секунд - генератор ломается и навсегда отключается!
            {
                gameObject.SetActive(false);
            }
        }
    }
}
