using UnityEngine;

/// <summary>
/// Bonus box lifetime. The countdown ignores Pause, unlike the other timers.
/// </summary>
public class Bonus_box_timer : MonoBehaviour {



    //Таймер Коробки бонусной
    //Удаляет коробку после определенного времени.

    [Tooltip("")]
    public float MyTimer = 100f;                            //Временный промежуток существования.
    private LevelCreate levelCreate;                        //Обьект управления уровнем.

    void Awake()
    {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
    }
    void Start () {
	
	}
	
	void Update ()
    {
        MyTimer -= Time.deltaTime;                          //Обратный отсчет таймера.
        // From 100, this hides the box after about 15 s. NowBonus is cleared first so the level
        // knows no bonus is active.
        if (MyTimer < 85f)                                  //И выключение обьекта.
        {
            levelCreate.NowBonus = false;
            gameObject.SetActive(false);
        }
    }
}
