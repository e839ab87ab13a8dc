/*
 * Shows menu and settings labels in the chosen language. Each label slot has two objects, a
 * primary and a reserve, and only one of them is active. ChangeLanguageSettings writes the
 * translated text into the slot's object for that language, then calls ChangeLanguage.
 * ChangeLanguage switches which of the two objects is visible and mirrors its text into a MyShadow
 * shadow. The string arrays are indexed by language number.
 */
using UnityEngine;
using UnityEngine.UI;

public class Languages_Game : MonoBehaviour {

    /// <summary>
    /// Primary label objects, one per slot; ChangeLanguageSettings sets slots 0 to 6, so at least
    /// seven entries are needed.
    /// </summary>
    public GameObject[] LanguagesSettings;
    /// <summary>
    /// Reserve label objects, indexed like LanguagesSettings; the two arrays must line up slot for
    /// slot.
    /// </summary>
    public GameObject[] LanguagesSettingsReserve;
    public int TotalObject;
    //для 0, 1 языков
    //[Exit] = Exit[1]:"Exit (ESC)" Exit[0]:"Выход (ESC)"
    //[ExitReset] = ExitReset[1]:"Exit" ExitReset[0]:"Выход"
    public string[] Exit;
    public string[] ExitReset;
    //[Descentless] = Descentless[1]:"Descentless" Descentless[0]:"Безопасная посадка "
    public string[] Descentless;
    //[Megastrike] = Megastrike[1]: "Megastrike" Megastrike[0]: "Мегаудар "
    public string[] Megastrike;
    //[TakeoffLanding] = TakeoffLanding[1]: "Takeoff Landing" TakeoffLanding[0]: "Очки за посадку "
    public string[] TakeoffLanding;
    //[Cheats] = Cheats[1]:"Cheats" Cheats[0]:"Читы"
    public string[] Cheats;
    //конкатенция строк
    public GameObject Questionnaire;
    public string[] YouACheaterHead;
    public string[] YouACheaterBody;
    public string[] CheaterSure;
    public string[] ResetProgress;//для языка старт
    public string[] ResetProgressText;
    //Язык в настройках
    public string[] Authors;
    //Язык в настройках
    public string[] Languages;
    //достижения
    public string[] Achievements;

    void Start()
    {
        // The questionnaire starts hidden whatever its state in the scene.
        Questionnaire.SetActive(false);
        // Start overwrites entries 0 to 4, so ResetProgress needs at least five elements; index 0
        // is Russian, 1 English, 2 German, 3 Chinese and 4 Spanish.
        ResetProgress[0] = "Сбросить\nпрогресс игры";
        ResetProgress[1] = "Reset game\nprogress";
        ResetProgress[2] = "Den spielfortschritt\nzurücksetzen";
        ResetProgress[3] = "删除游戏的成就";
        ResetProgress[4] = "Restablecer el\nprogreso del juego";
    }

    public void ChangeLanguage(int numObj, int lang)
    {
        // Languages 2 and 4 show the reserve object and hide the primary; every other number does
        // the reverse, so one object of the slot stays active.
        if (lang == 2 || lang == 4)
        {
            LanguagesSettingsReserve[numObj].SetActive(true);
            LanguagesSettings[numObj].SetActive(false);
            // The shadow copy happens only when the object has a MyShadow component, and it copies
            // the text already set, so callers set the text first.
            if (LanguagesSettingsReserve[numObj].GetComponent<MyShadow>())
            {
                LanguagesSettingsReserve[numObj].GetComponent<MyShadow>().Shadow.GetComponent<TextMesh>().text = LanguagesSettingsReserve[numObj].GetComponent<TextMesh>().text;
            }
        }
        else
        {
            LanguagesSettings[numObj].SetActive(true);
            LanguagesSettingsReserve[numObj].SetActive(false);
            if (LanguagesSettings[numObj].GetComponent<MyShadow>())
            {
                LanguagesSettings[numObj].GetComponent<MyShadow>().Shadow.GetComponent<TextMesh>().text = LanguagesSettings[numObj].GetComponent<TextMesh>().text;
            }
        }
    }

    public void ChangeLanguageSettings(int lang)
    {//Язык для настроек меню
        // Languages 0, 1, 3 and 5 get their text on the primary objects, others on the reserve
        // objects; for lang 2, Megastrike[2] goes into LanguagesSettingsReserve[1] and
        // ChangeLanguage(1, 2) then shows that reserve object.
        if (lang == 0 || lang == 1 || lang == 3 || lang == 5)
        {
            // Every string array used here needs an entry at index lang.
            LanguagesSettings[0].GetComponent<TextMesh>().text = TakeoffLanding[lang];
            // Each text is set before its ChangeLanguage call, so the shadow receives the new text
            // rather than the previous one.
            ChangeLanguage(0, lang);
            LanguagesSettings[1].GetComponent<TextMesh>().text = Megastrike[lang];
            ChangeLanguage(1, lang);
            LanguagesSettings[2].GetComponent<TextMesh>().text = Descentless[lang];
            ChangeLanguage(2, lang);
            LanguagesSettings[3].GetComponent<TextMesh>().text = Cheats[lang];
            ChangeLanguage(3, lang);
            LanguagesSettings[4].GetComponent<TextMesh>().text = Authors[lang];
            ChangeLanguage(4, lang);
            LanguagesSettings[5].GetComponent<TextMesh>().text = Languages[lang];
            ChangeLanguage(5, lang);
            LanguagesSettings[6].GetComponent<TextMesh>().text = Achievements[lang];
            ChangeLanguage(6, lang);
        }
        else
        {
            LanguagesSettingsReserve[0].GetComponent<TextMesh>().text = TakeoffLanding[lang];
            ChangeLanguage(0, lang);
            LanguagesSettingsReserve[1].GetComponent<TextMesh>().text = Megastrike[lang];
            ChangeLanguage(1, lang);
            LanguagesSettingsReserve[2].GetComponent<TextMesh>().text = Descentless[lang];
            ChangeLanguage(2, lang);
            LanguagesSettingsReserve[3].GetComponent<TextMesh>().text = Cheats[lang];
            ChangeLanguage(3, lang);
            LanguagesSettingsReserve[4].GetComponent<TextMesh>().text = Authors[lang];
            ChangeLanguage(4, lang);
            LanguagesSettingsReserve[5].GetComponent<TextMesh>().text = Languages[lang];
            ChangeLanguage(5, lang);
            LanguagesSettingsReserve[6].GetComponent<TextMesh>().text = Achievements[lang];
            ChangeLanguage(6, lang);
        }
    }
}
