/*
 * Fills the result screen's labels in the player's saved language, writes the level record,
 * current score, total and height bonus into pairs of shadow and main text meshes, and reports the
 * record and score to LevelCreate.NewRecord. Start reads hiScoreThisLevel, nowScore, allScore and
 * bonusForHight, so they need their final values before this component starts. After that, Update
 * fades sixteen text objects in together by raising one shared alpha each frame. Once the alpha
 * passes 1, Go is set and the fade stops.
 */
using UnityEngine;

public class HiScore : MonoBehaviour {



    //Рекорд.
    //Анимация текста.

    public GameObject[] TextObj;            // Массив объектов текста.
    /// <summary>
    /// Shared alpha for every faded text. It grows by Step per second and is never reset here, so
    /// it starts from its inspector or default value of 0.
    /// </summary>
    public float Alfa;                      // Значения для прозрачности текста
    /// <summary>
    /// Set once the fade is done. Update then skips all work, and nothing shown sets it back to
    /// false.
    /// </summary>
    public bool Go;                         // Если true, анимация текста завершена.
    /// <summary>
    /// Reset to 0 at the start of each fading frame and stepped up to 15, so TextObj must hold at
    /// least sixteen objects.
    /// </summary>
    public int NowText;                     // Переменная, которая индексируется с 0 до 15.
    private LevelCreate levelCreate;        // Обьект LevelCreate.
    /// <summary>
    /// Each of these label and value arrays is read at indices 0 and 1 in Start, so each needs two
    /// assigned objects that carry a TextMesh.
    /// </summary>
    public GameObject[] NameHiScoreThisLevel;// 0 - Тень текста 1 - Текст.
    public GameObject[] NameNowScore;        // 0 - Тень текста 1 - Текст.
    public GameObject[] NameAllScore;        // 0 - Тень текста 1 - Текст.
    public GameObject[] NameBonusForHight = new GameObject[2];  // 0 - Тень текста 1 - Текст.
    public GameObject[] HiScoreThisLevel;    // 0 - Тень текста 1 - Текст.
    public GameObject[] NowScore;            // 0 - Тень текста 1 - Текст.
    public GameObject[] AllScore;            // 0 - Тень текста 1 - Текст.
    public GameObject[] BonusForHight = new GameObject[2];      // 0 - Тень текста 1 - Текст.
    /// <summary>
    /// Five slots, one per language. The saved language index picks the slot, so only indices 0 to
    /// 4 are valid. The slots are overwritten in Start, so inspector values are replaced.
    /// </summary>
    public string[] LangHiScoreThisLevel = new string[5] { "", "", "", "", "" };// Текст на языках.
    public string[] LangNowScore = new string[5] { "", "", "", "", "" };        // Текст на языках.
    public string[] LangAllScore = new string[5] { "", "", "", "", "" };        // Текст на языках.
    public string[] LangBonusForHight = new string[5] { "", "", "", "", "" };   // Текст на языках.
    public int hiScoreThisLevel;                // Рекорд уровня.
    public int nowScore;                        // Счет в уровне.
    public int allScore;                        // Очки всего.
    /// <summary>
    /// Alpha added per second of frame time. With 0.01, going from 0 to above 1 takes a little over
    /// 100 seconds of accumulated deltaTime.
    /// </summary>
    public float Step = 0.01f;                  // Шаг анимации текста.
    /// <summary>
    /// Shown on its own line and subtracted from the displayed score. It is still part of nowScore
    /// as used for the record.
    /// </summary>
    public int bonusForHight;                   // Очки за высоту бомбардировщика
    public int OldScore;                        // Очки до
    public int NewScore;                        // Очки после

    void Start()        // Заполнение текстов на выбранном языке и вывод очков.
    {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();

        LangHiScoreThisLevel[0] = "Рекорд уровня:";
        LangHiScoreThisLevel[1] = "Hi-Score of the level:";
        LangHiScoreThisLevel[2] = "Topleistung auf diesem Level:";
        LangHiScoreThisLevel[3] = "关卡最高纪录:";
        LangHiScoreThisLevel[4] = "El récord del nivel:";

        LangNowScore[0] = "Очки:";
        LangNowScore[1] = "Score:";
        LangNowScore[2] = "Punkte:";
        LangNowScore[3] = "积点:";
        LangNowScore[4] = "Puntos:";

        LangAllScore[0] = "Всего:";
        LangAllScore[1] = "Total:";
        LangAllScore[2] = "Total:";
        LangAllScore[3] = "一共:";
        LangAllScore[4] = "Total:";

        LangBonusForHight[0] = "Бонус за высоту:";
        LangBonusForHight[1] = "Bonus for height:";
        LangBonusForHight[2] = "Bonus für die Höhe:";
        LangBonusForHight[3] = "飞行高度赢利:";
        LangBonusForHight[4] = "El bono por la altitud:";

        // PlayerPrefs.GetInt returns 0 when the "_MyLang" key is missing, so the first language
        // slot is the fallback. The shadow and main text get the same string so they stay aligned.
        NameHiScoreThisLevel[0].GetComponent<TextMesh>().text = LangHiScoreThisLevel[PlayerPrefs.GetInt("_MyLang")];
        NameHiScoreThisLevel[1].GetComponent<TextMesh>().text = LangHiScoreThisLevel[PlayerPrefs.GetInt("_MyLang")];
        NameNowScore[0].GetComponent<TextMesh>().text = LangNowScore[PlayerPrefs.GetInt("_MyLang")];
        NameNowScore[1].GetComponent<TextMesh>().text = LangNowScore[PlayerPrefs.GetInt("_MyLang")];
        NameAllScore[0].GetComponent<TextMesh>().text = LangAllScore[PlayerPrefs.GetInt("_MyLang")];
        NameAllScore[1].GetComponent<TextMesh>().text = LangAllScore[PlayerPrefs.GetInt("_MyLang")];
        NameBonusForHight[0].GetComponent<TextMesh>().text = LangBonusForHight[PlayerPrefs.GetInt("_MyLang")];
        NameBonusForHight[1].GetComponent<TextMesh>().text = LangBonusForHight[PlayerPrefs.GetInt("_MyLang")];

        // The stored record is shown first and is replaced below only when the current score
        // reaches it.
        HiScoreThisLevel[0].GetComponent<TextMesh>().text = "" + hiScoreThisLevel;
        HiScoreThisLevel[1].GetComponent<TextMesh>().text = "" + hiScoreThisLevel;
        // A tie also counts. For example, a record of 500 with a score of 650 shows 650 as the
        // record, and 500 with 500 shows 500.
        if (hiScoreThisLevel <= nowScore)
        {
            HiScoreThisLevel[0].GetComponent<TextMesh>().text = "" + nowScore;
            HiScoreThisLevel[1].GetComponent<TextMesh>().text = "" + nowScore;
        }

        // The score line is overwritten below with the score minus the height bonus.
        NowScore[0].GetComponent<TextMesh>().text = "" + nowScore;
        NowScore[1].GetComponent<TextMesh>().text = "" + nowScore;
        AllScore[0].GetComponent<TextMesh>().text = "" + allScore;
        AllScore[1].GetComponent<TextMesh>().text = "" + allScore;
        BonusForHight[0].GetComponent<TextMesh>().text = "" + bonusForHight;
        BonusForHight[1].GetComponent<TextMesh>().text = "" + bonusForHight;

        // The score line excludes the height bonus. For example, nowScore 1200 with bonusForHight
        // 200 shows 1000, and the 200 appears on the bonus line.
        NowScore[0].GetComponent<TextMesh>().text = "" + (nowScore - bonusForHight);
        NowScore[1].GetComponent<TextMesh>().text = "" + (nowScore - bonusForHight);

        AllScore[0].GetComponent<TextMesh>().text = "" + allScore;
        AllScore[1].GetComponent<TextMesh>().text = "" + allScore;

        // Receives the previous record and the full nowScore, including the bonus, not the reduced
        // value shown on screen.
        levelCreate.NewRecord(hiScoreThisLevel, nowScore);
    }

    void Update()
    {
        // Update does nothing while Go is true, so the text keeps whatever alpha was written last.
        if (!Go)
        {
            Alfa += Step * Time.deltaTime;
            NowText = 0;
            // Each text keeps its own RGB and only its alpha is replaced. All sixteen texts
            // therefore fade in step with one value.
            TextObj[NowText].GetComponent<TextMesh>().color = new Color(TextObj[NowText].GetComponent<TextMesh>().color.r, TextObj[NowText].GetComponent<TextMesh>().color.g, TextObj[NowText].GetComponent<TextMesh>().color.b, Alfa);
            NowText++;
            TextObj[NowText].GetComponent<TextMesh>().color = new Color(TextObj[NowText].GetComponent<TextMesh>().color.r, TextObj[NowText].GetComponent<TextMesh>().color.g, TextObj[NowText].GetComponent<TextMesh>().color.b, Alfa);
            NowText++;
            TextObj[NowText].GetComponent<TextMesh>().color = new Color(TextObj[NowText].GetComponent<TextMesh>().color.r, TextObj[NowText].GetComponent<TextMesh>().color.g, TextObj[NowText].GetComponent<TextMesh>().color.b, Alfa);
            NowText++;
            TextObj[NowText].GetComponent<TextMesh>().color = new Color(TextObj[NowText].GetComponent<TextMesh>().color.r, TextObj[NowText].GetComponent<TextMesh>().color.g, TextObj[NowText].GetComponent<TextMesh>().color.b, Alfa);
            NowText++;
            TextObj[NowText].GetComponent<TextMesh>().color = new Color(TextObj[NowText].GetComponent<TextMesh>().color.r, TextObj[NowText].GetComponent<TextMesh>().color.g, TextObj[NowText].GetComponent<TextMesh>().color.b, Alfa);
            NowText++;
            TextObj[NowText].GetComponent<TextMesh>().color = new Color(TextObj[NowText].GetComponent<TextMesh>().color.r, TextObj[NowText].GetComponent<TextMesh>().color.g, TextObj[NowText].GetComponent<TextMesh>().color.b, Alfa);
            NowText++;
            TextObj[NowText].GetComponent<TextMesh>().color = new Color(TextObj[NowText].GetComponent<TextMesh>().color.r, TextObj[NowText].GetComponent<TextMesh>().color.g, TextObj[NowText].GetComponent<TextMesh>().color.b, Alfa);
            NowText++;
            TextObj[NowText].GetComponent<TextMesh>().color = new Color(TextObj[NowText].GetComponent<TextMesh>().color.r, TextObj[NowText].GetComponent<TextMesh>().color.g, TextObj[NowText].GetComponent<TextMesh>().color.b, Alfa);
            NowText++;
            TextObj[NowText].GetComponent<TextMesh>().color = new Color(TextObj[NowText].GetComponent<TextMesh>().color.r, TextObj[NowText].GetComponent<TextMesh>().color.g, TextObj[NowText].GetComponent<TextMesh>().color.b, Alfa);
            NowText++;
            TextObj[NowText].GetComponent<TextMesh>().color = new Color(TextObj[NowText].GetComponent<TextMesh>().color.r, TextObj[NowText].GetComponent<TextMesh>().color.g, TextObj[NowText].GetComponent<TextMesh>().color.b, Alfa);
            NowText++;
            TextObj[NowText].GetComponent<TextMesh>().color = new Color(TextObj[NowText].GetComponent<TextMesh>().color.r, TextObj[NowText].GetComponent<TextMesh>().color.g, TextObj[NowText].GetComponent<TextMesh>().color.b, Alfa);
            NowText++;
            TextObj[NowText].GetComponent<TextMesh>().color = new Color(TextObj[NowText].GetComponent<TextMesh>().color.r, TextObj[NowText].GetComponent<TextMesh>().color.g, TextObj[NowText].GetComponent<TextMesh>().color.b, Alfa);
            NowText++;
            TextObj[NowText].GetComponent<TextMesh>().color = new Color(TextObj[NowText].GetComponent<TextMesh>().color.r, TextObj[NowText].GetComponent<TextMesh>().color.g, TextObj[NowText].GetComponent<TextMesh>().color.b, Alfa);
            NowText++;
            TextObj[NowText].GetComponent<TextMesh>().color = new Color(TextObj[NowText].GetComponent<TextMesh>().color.r, TextObj[NowText].GetComponent<TextMesh>().color.g, TextObj[NowText].GetComponent<TextMesh>().color.b, Alfa);
            NowText++;
            TextObj[NowText].GetComponent<TextMesh>().color = new Color(TextObj[NowText].GetComponent<TextMesh>().color.r, TextObj[NowText].GetComponent<TextMesh>().color.g, TextObj[NowText].GetComponent<TextMesh>().color.b, Alfa);
            NowText++;
            TextObj[NowText].GetComponent<TextMesh>().color = new Color(TextObj[NowText].GetComponent<TextMesh>().color.r, TextObj[NowText].GetComponent<TextMesh>().color.g, TextObj[NowText].GetComponent<TextMesh>().color.b, Alfa);
            // The check comes after the writes, so on the last fading frame the texts get an alpha
            // slightly above 1 before Go stops the updates.
            if (Alfa > 1f)
            {
                Go = true;
            }
        }
    }
}
