/*
 * Once Go is set and the LevelCreate on ObjectWithPause is not paused, counts MyTime down. After
 * MyTime minus EndTime seconds (4 with the defaults), it ends the level.
 */
using UnityEngine;

public class GameTimerToTheEnd : MonoBehaviour {
    public bool Go;
    public float MyTime = 100;
    public float EndTime = 96;
    public GameObject ObjectWithPause;

    public GameObject WinGame;
    public bool LastBoss;

    private LevelCreate levelCreate;
    public bool BonusLevel;
    public bool EndDemo;

    void Awake()
    {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
    }

    void Update()
    {
        if (Go == true)
        {
            if (ObjectWithPause.GetComponent<LevelCreate>().Pause == false)
            {
                MyTime -= Time.deltaTime;
                if (MyTime < EndTime)
                {
                    if (!LastBoss)
                    {
                        if (!BonusLevel)
                        {
                            // Boss levels load scene 3 without advancing the saved round; other
                            // regular levels add one to _MyRound first.
                            if (!levelCreate.Boss)
                            {
                                PlayerPrefs.SetInt("_MyRound", PlayerPrefs.GetInt("_MyRound") + 1);
                            }
                            Application.LoadLevel(3);
                        }
                        else
                        {
                            // Bonus levels go to scene 1 and also set _DemoLevel when EndDemo is
                            // set.
                            if (EndDemo)
                            {
                                PlayerPrefs.SetInt("_DemoLevel", 1);
                            }
                            Application.LoadLevel(1);
                        }
                    }
                    else
                    {
                        WinGame.SetActive(true);
                        // The last boss shows WinGame and disables this timer, so the countdown
                        // stops.
                        this.gameObject.GetComponent<GameTimerToTheEnd>().enabled = false;
                    }
                }
            }
        }
    }
}
