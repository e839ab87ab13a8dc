/*
 * Handles clicks on one settings-menu button, chosen by NumButton, and restores that button's look
 * from PlayerPrefs when the scene starts. A left click over the object goes through PressButton.
 * PressButton either stores a language, shows a cheat error panel, toggles the _Aerobatics key, or
 * steps the music or sound dial to its next position. The dial steppers store the chosen Volume
 * entry, turn the arrow to the matching rotation and play a click through the MusicGame pause
 * source. Start reads the same keys back, so PlayerPrefs is the state that all button instances
 * share.
 */
using UnityEngine;

public class Settings_b : MonoBehaviour {

    // Кнопки в меню настроек
    // Синхранизация с enum Settings в ListSettings.cs

    // 1 - Логи (Languages_Game)
    // 2 - Дескантлес (Cheet)
    // 3 - Мегастрайк (Cheet)
    // 4 - Лендинг (Cheet)
    // 5 - музыка значение звука (CameraGameSize)
    // 6 - значение звука (CameraGameSize)
    // 7 - баг (Cheet)


    public int NumButton;

    // Язык игры:
    // 0 = Русский
    // 1 = Английский
    public int MyLang;

    /// <summary>
    /// Awake looks up both references by object name, so objects named Languages_Game and Music
    /// with these components must be active in the scene.
    /// </summary>
    private MusicGame musicGame;
    private Languages_Game languages_Game;

    /// <summary>
    /// Table of volume levels shared by the music and sound dials: dial position i stores
    /// Volume[i]. Start reads indexes 0 to 8 and the steppers read up to 8, so the table needs at
    /// least nine entries. The field starts empty and has to be filled in the Inspector.
    /// </summary>
    public float[] Volume = new float[0];
    public GameObject AudioObj, AudioSea, AudioSU;
    public GameObject QuestionnaireCheat;
    public GameObject[] toCheat;
    /// <summary>
    /// Cases 2, 3, 4 and 7 index these arrays by the stored _MyLang value, so that value must be a
    /// valid index here. Case 1 clears entries 0 to 4 one by one, which needs five entries in each
    /// array.
    /// </summary>
    public GameObject[] CheetError = new GameObject[5];
    public GameObject[] HardCor = new GameObject[5];
    public GameObject Arrow, Arrow_b, LightMS;
    /// <summary>
    /// Arrow rotations for dial positions 0 to 8; MusicPosition and SoundPosition index both these
    /// arrays and Volume.
    /// </summary>
    public Quaternion[] MusicQuaternion;
    public int MusicPosition;
    public Quaternion[] SoundQuaternion;
    public int SoundPosition;
    /// <summary>
    /// Case 1 turns off the sprites of the first four entries after enabling this button's own
    /// sprite.
    /// </summary>
    public GameObject[] Lang;
    /// <summary>
    /// When true, clicks on a language button (NumButton 1) do nothing.
    /// </summary>
    public bool MyLangOn;

    /// <summary>
    /// Awake runs before any Start, so Start can already call ChangeLanguageSettings on the cached
    /// reference.
    /// </summary>
    void Awake() {
        languages_Game = GameObject.Find("Languages_Game").GetComponent<Languages_Game>();
        musicGame = GameObject.Find("Music").GetComponent<MusicGame>();
    }


    /// <summary>
    /// Unity calls OnMouseOver each frame the pointer is over this object's collider. GetKeyDown is
    /// true only in the frame the left button goes down, so one click triggers one PressButton.
    /// </summary>
    public void OnMouseOver() {
        if (Input.GetKeyDown(KeyCode.Mouse0)) {
            PressButton(NumButton);
        }
    }


    // MusicStatus - метод вызываемый при регулировке значения музыки
    private void MusicStatus(int pos) {
        // Wraps the dial: at the last position 8, both pos and the field reset to 0, so the step
        // below moves to position 1. Traced: position 8 → 0 → arrow MusicQuaternion[1],
        // MusicPosition 1, volume Volume[1]. This method never leaves the dial at 0.
        if (pos == 8) {
            pos = 0;
            MusicPosition = 0;
        }
        // pos is the position before the step, so the light is hidden when the dial moves onto
        // position 4 and shown on every other step. This matches what Start does for a stored
        // position 4.
        if (pos == 3) {
            LightMS.SetActive(false);
        } else {
            LightMS.SetActive(true);
        }

        // Moving from 7 onto 8 swaps to the Arrow_b sprite; Start likewise shows Arrow_b for
        // positions 0 and 8 and Arrow elsewhere.
        if (pos == 7) {
            Arrow.GetComponent<SpriteRenderer>().enabled = false;
            Arrow_b.GetComponent<SpriteRenderer>().enabled = true;
        } else {
            Arrow_b.GetComponent<SpriteRenderer>().enabled = false;
            Arrow.GetComponent<SpriteRenderer>().enabled = true;
        }
        // The rotation is taken for the next position before MusicPosition is incremented, so the
        // arrow, the field and the stored Volume entry all end on the same new index. With
        // MusicPosition 3, the arrow rotates to MusicQuaternion[4] and Volume[4] is stored.
        Arrow.transform.localRotation = MusicQuaternion[MusicPosition+1];
        MusicPosition++;

        // сразу громкость песни не делим на 10 так как Volume уже содержит нужные значения и их не надо сжимать
        PlayerPrefs.SetFloat("_MusicVolume", Volume[MusicPosition]);
        // The music source plays at 0.6 of the stored level, while the stored value stays the raw
        // Volume entry; a stored 0.5 gives 0.3 here.
        musicGame.GetComponent<AudioSource>().volume = 0.6f * PlayerPrefs.GetFloat("_MusicVolume");
        Debug.Log(PlayerPrefs.GetFloat("_MusicVolume"));

        // The click plays through the shared pause source at the current sound level, not the
        // music level.
        musicGame.Pause_Audio.GetComponent<AudioSource>().clip = musicGame.Click;
        musicGame.Pause_Audio.GetComponent<AudioSource>().Play();
        musicGame.Pause_Audio.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("_SoundVolume");

        // Buttons left of x = 0 pan the click to the left, and all others pan it to the right.
        if (gameObject.transform.position.x < 0) {
            musicGame.Pause_Audio.GetComponent<AudioSource>().panStereo = -0.8f;
        } else {
            musicGame.Pause_Audio.GetComponent<AudioSource>().panStereo = 0.8f;
        }
    }

    // SoundStatus - метод вызываемый при регулировке значения звука
    private void SoundStatus(int pos) {
        // Same stepping as MusicStatus, applied to SoundPosition and SoundQuaternion: position 8
        // wraps, so the step lands on 1.
        if (pos == 8) {
            pos = 0;
            SoundPosition = 0;
        }
        if (pos == 3) {
            LightMS.SetActive(false);
        } else {
            LightMS.SetActive(true);
        }

        if (pos == 7) {
            Arrow.GetComponent<SpriteRenderer>().enabled = false;
            Arrow_b.GetComponent<SpriteRenderer>().enabled = true;
        } else {
            Arrow_b.GetComponent<SpriteRenderer>().enabled = false;
            Arrow.GetComponent<SpriteRenderer>().enabled = true;
        }
        Arrow.transform.localRotation = SoundQuaternion[SoundPosition + 1];
        SoundPosition++;
        // The new level is stored before the click below reads _SoundVolume, so the click already
        // sounds at the new level.
        PlayerPrefs.SetFloat("_SoundVolume", Volume[SoundPosition]);

        musicGame.Pause_Audio.GetComponent<AudioSource>().clip = musicGame.Click;
        musicGame.Pause_Audio.GetComponent<AudioSource>().Play();
        musicGame.Pause_Audio.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("_SoundVolume");

        if (gameObject.transform.position.x < 0) {
            musicGame.Pause_Audio.GetComponent<AudioSource>().panStereo = -0.8f;
        } else {
            musicGame.Pause_Audio.GetComponent<AudioSource>().panStereo = 0.8f;
        }


        // These three sources take the sound level at full scale, unlike the 0.6 factor on music;
        // Start applies the same values when it restores the dial.
        AudioObj.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
        AudioSU.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
        AudioSea.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
    }


    // PressButton(int) - вызывается при нажатии кнопки:
    // синхранизация с enum Settings в ListSettings.cs
    private void PressButton(int num) {
        // num comes from NumButton; values outside 1 to 7 match no case and do nothing.
        switch (num) {
            case 1:
                // Clears any shown error or HardCor panel for all five language slots, plays the
                // Klac sound, then stores and applies this button's language and shows this button
                // as selected.
                if (MyLangOn == false) {
                    CheetError[0].SetActive(false);
                    CheetError[1].SetActive(false);
                    CheetError[2].SetActive(false);
                    CheetError[3].SetActive(false);
                    CheetError[4].SetActive(false);
                    HardCor[0].SetActive(false);
                    HardCor[1].SetActive(false);
                    HardCor[2].SetActive(false);
                    HardCor[3].SetActive(false);
                    HardCor[4].SetActive(false);
                    musicGame.Pause_Audio.GetComponent<AudioSource>().clip = musicGame.Klac;
                    musicGame.Pause_Audio.GetComponent<AudioSource>().Play();
                    musicGame.Pause_Audio.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("_SoundVolume");

                    if (transform.position.x < 0) {
                        musicGame.Pause_Audio.GetComponent<AudioSource>().panStereo = -0.8f;
                    } else {
                        musicGame.Pause_Audio.GetComponent<AudioSource>().panStereo = 0.8f;
                    }

                    // _MyLang is written before ChangeLanguageSettings, and cases 2 to 4 and 7
                    // later use this stored value to index CheetError and HardCor.
                    PlayerPrefs.SetInt("_MyLang", MyLang);
                    Debug.Log(PlayerPrefs.GetInt("_MyLang"));
                    languages_Game.ChangeLanguageSettings(MyLang);
                    GetComponent<SpriteRenderer>().enabled = true;
                    Lang[0].GetComponent<SpriteRenderer>().enabled = false;
                    Lang[1].GetComponent<SpriteRenderer>().enabled = false;
                    Lang[2].GetComponent<SpriteRenderer>().enabled = false;
                    Lang[3].GetComponent<SpriteRenderer>().enabled = false;
                }
                break;


            // Cases 2 to 4 never change their cheat key here. Each shows the CheetError panel for
            // the current language, hides its HardCor panel and plays ErrorSound without setting
            // the volume, so the pause source keeps its last volume.
            case 2:
                Debug.Log("Descentless");
                CheetError[PlayerPrefs.GetInt("_MyLang")].SetActive(true);
                HardCor[PlayerPrefs.GetInt("_MyLang")].SetActive(false);
                musicGame.Pause_Audio.GetComponent<AudioSource>().clip = musicGame.ErrorSound;
                musicGame.Pause_Audio.GetComponent<AudioSource>().Play();

                if (transform.position.x < 0) {
                    musicGame.Pause_Audio.GetComponent<AudioSource>().panStereo = -0.8f;
                } else {
                    musicGame.Pause_Audio.GetComponent<AudioSource>().panStereo = 0.8f;
                }

                break;


            case 3:
                Debug.Log("Megastrike");
                CheetError[PlayerPrefs.GetInt("_MyLang")].SetActive(true);
                HardCor[PlayerPrefs.GetInt("_MyLang")].SetActive(false);
                musicGame.Pause_Audio.GetComponent<AudioSource>().clip = musicGame.ErrorSound;
                musicGame.Pause_Audio.GetComponent<AudioSource>().Play();

                if (transform.position.x < 0) {
                    musicGame.Pause_Audio.GetComponent<AudioSource>().panStereo = -0.8f;
                } else {
                    musicGame.Pause_Audio.GetComponent<AudioSource>().panStereo = 0.8f;
                }

                break;


            case 4:
                Debug.Log("Landing");
                CheetError[PlayerPrefs.GetInt("_MyLang")].SetActive(true);
                HardCor[PlayerPrefs.GetInt("_MyLang")].SetActive(false);
                musicGame.Pause_Audio.GetComponent<AudioSource>().clip = musicGame.ErrorSound;
                musicGame.Pause_Audio.GetComponent<AudioSource>().Play();

                if (transform.position.x < 0) {
                    musicGame.Pause_Audio.GetComponent<AudioSource>().panStereo = -0.8f;
                } else {
                    musicGame.Pause_Audio.GetComponent<AudioSource>().panStereo = 0.8f;
                }

                break;


            case 5:
                MusicStatus(MusicPosition);
                break;


            case 6:
                SoundStatus(SoundPosition);
                break;

            // Shows the HardCor panel for the current language in place of the error panel, plays
            // Klac and toggles the _Aerobatics key.
            case 7:
                CheetError[PlayerPrefs.GetInt("_MyLang")].SetActive(false);
                HardCor[PlayerPrefs.GetInt("_MyLang")].SetActive(true);
                musicGame.Pause_Audio.GetComponent<AudioSource>().clip = musicGame.Klac;
                musicGame.Pause_Audio.GetComponent<AudioSource>().Play();
                musicGame.Pause_Audio.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("_SoundVolume");

                if (transform.position.x < 0) {
                    musicGame.Pause_Audio.GetComponent<AudioSource>().panStereo = -0.8f;
                } else {
                    musicGame.Pause_Audio.GetComponent<AudioSource>().panStereo = 0.8f;
                }

                // The sprite doubles as the stored flag, and a visible sprite means off. Clicking
                // hides the sprite and stores 1; clicking again shows it and stores 0. Start hides
                // the sprite when the key is 1, keeping the two in step.
                if (GetComponent<SpriteRenderer>().enabled) {
                    GetComponent<SpriteRenderer>().enabled = false;
                    Debug.Log("On");
                    PlayerPrefs.SetInt("_Aerobatics", 1);
                } else {
                    GetComponent<SpriteRenderer>().enabled = true;
                    PlayerPrefs.SetInt("_Aerobatics", 0);
                    Debug.Log("Off");
                }
                break;
        }
    }


    /// <summary>
    /// Restores this button from PlayerPrefs; which block runs depends only on NumButton, so each
    /// instance handles just its own button.
    /// </summary>
    void Start() {
        // Проверка на первый запуск игры 
        // пример идет со стороны положительной реакции
        if (NumButton == 1) {
            // Every language button compares its MyLang with the stored one: the match is shown
            // and applies its language, and the rest are hidden.
            if (PlayerPrefs.HasKey("_MyLang")) {
                if (MyLang == PlayerPrefs.GetInt("_MyLang")) {
                    GetComponent<SpriteRenderer>().enabled = true;
                    languages_Game.ChangeLanguageSettings(MyLang);
                } else {
                    GetComponent<SpriteRenderer>().enabled = false;
                }
            } else {
                // On first run this stores 1 as the language but leaves sprites and language
                // settings as they are, so ChangeLanguageSettings is not called from here in that
                // case.
                PlayerPrefs.SetInt("_MyLang", 1);
            }
        }

        // Для упрощения банально говрю: "он включён, не делай ничего, он включён"
        if (NumButton == 2 && PlayerPrefs.GetInt("_Descentless") == 1) {
            // For cheat buttons, a hidden sprite marks a key stored as 1; a missing key reads as 0
            // and leaves the sprite visible.
            GetComponent<SpriteRenderer>().enabled = false;
        }

        if (NumButton == 3 && PlayerPrefs.GetInt("_Megastrike") == 1) {
            GetComponent<SpriteRenderer>().enabled = false;
        }

        if (NumButton == 4 && PlayerPrefs.GetInt("_Landing") == 1) {
            GetComponent<SpriteRenderer>().enabled = false;
        }

        if (NumButton == 7 && PlayerPrefs.GetInt("_Aerobatics") == 1) {
            GetComponent<SpriteRenderer>().enabled = false;
        }

        // Finds the dial position by exact float equality with each Volume entry in turn, and the
        // first equal entry wins. If the stored value matches none, MusicPosition keeps its
        // Inspector value and the arrow is not touched. Only the arrow is set here; no music
        // source volume changes.
        if (NumButton == 5) {
            if (PlayerPrefs.GetFloat("_MusicVolume") == Volume[0]) {
                MusicPosition = 0;
                Arrow.transform.localRotation = MusicQuaternion[0];
                Arrow.GetComponent<SpriteRenderer>().enabled = false;
                Arrow_b.GetComponent<SpriteRenderer>().enabled = true;

            } else if (PlayerPrefs.GetFloat("_MusicVolume") == Volume[1]) {
                MusicPosition = 1;
                Arrow.transform.localRotation = MusicQuaternion[1];
                Arrow_b.GetComponent<SpriteRenderer>().enabled = false;
                Arrow.GetComponent<SpriteRenderer>().enabled = true;

            } else if (PlayerPrefs.GetFloat("_MusicVolume") == Volume[2]) {
                MusicPosition = 2;
                Arrow.transform.localRotation = MusicQuaternion[2];
                Arrow_b.GetComponent<SpriteRenderer>().enabled = false;
                Arrow.GetComponent<SpriteRenderer>().enabled = true;

            } else if (PlayerPrefs.GetFloat("_MusicVolume") == Volume[3]) {
                MusicPosition = 3;
                Arrow.transform.localRotation = MusicQuaternion[3];
                Arrow_b.GetComponent<SpriteRenderer>().enabled = false;
                Arrow.GetComponent<SpriteRenderer>().enabled = true;

            } else if (PlayerPrefs.GetFloat("_MusicVolume") == Volume[4]) {
                MusicPosition = 4;
                Arrow.transform.localRotation = MusicQuaternion[4];
                Arrow_b.GetComponent<SpriteRenderer>().enabled = false;
                Arrow.GetComponent<SpriteRenderer>().enabled = true;
                // Position 4 is the only branch that turns LightMS off, and no branch turns it on.
                LightMS.SetActive(false);

            } else if (PlayerPrefs.GetFloat("_MusicVolume") == Volume[5]) {
                MusicPosition = 5;
                Arrow.transform.localRotation = MusicQuaternion[5];
                Arrow_b.GetComponent<SpriteRenderer>().enabled = false;
                Arrow.GetComponent<SpriteRenderer>().enabled = true;

            } else if (PlayerPrefs.GetFloat("_MusicVolume") == Volume[6]) {
                MusicPosition = 6;
                Arrow_b.GetComponent<SpriteRenderer>().enabled = false;
                Arrow.GetComponent<SpriteRenderer>().enabled = true;
                Arrow.transform.localRotation = MusicQuaternion[6];

            } else if (PlayerPrefs.GetFloat("_MusicVolume") == Volume[7]) {
                MusicPosition = 7;
                Arrow.transform.localRotation = MusicQuaternion[7];
                Arrow_b.GetComponent<SpriteRenderer>().enabled = false;
                Arrow.GetComponent<SpriteRenderer>().enabled = true;

            } else if (PlayerPrefs.GetFloat("_MusicVolume") == Volume[8]) {
                MusicPosition = 8;
                Arrow.transform.localRotation = MusicQuaternion[8];
                Arrow_b.GetComponent<SpriteRenderer>().enabled = true;
                Arrow.GetComponent<SpriteRenderer>().enabled = false;
            }
        }

        // Same lookup for sound, but each matching branch also applies the stored level to the
        // three sound sources at full scale. With no match, their volumes stay untouched.
        if (NumButton == 6) {
            if (PlayerPrefs.GetFloat("_SoundVolume") == Volume[0]) {
                AudioObj.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
                AudioSU.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
                AudioSea.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");

                SoundPosition = 0;
                Arrow.transform.localRotation = SoundQuaternion[0];
                Arrow.GetComponent<SpriteRenderer>().enabled = false;
                Arrow_b.GetComponent<SpriteRenderer>().enabled = true;

            } else if (PlayerPrefs.GetFloat("_SoundVolume") == Volume[1]) {
                AudioObj.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
                AudioSU.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
                AudioSea.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");

                SoundPosition = 1;
                Arrow.transform.localRotation = SoundQuaternion[1];
                Arrow.GetComponent<SpriteRenderer>().enabled = true;
                Arrow_b.GetComponent<SpriteRenderer>().enabled = false;

            } else if (PlayerPrefs.GetFloat("_SoundVolume") == Volume[2]) {
                AudioObj.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
                AudioSU.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
                AudioSea.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");

                SoundPosition = 2;
                Arrow.transform.localRotation = SoundQuaternion[2];
                Arrow.GetComponent<SpriteRenderer>().enabled = true;
                Arrow_b.GetComponent<SpriteRenderer>().enabled = false;

            } else if (PlayerPrefs.GetFloat("_SoundVolume") == Volume[3]) {
                AudioObj.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
                AudioSU.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
                AudioSea.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");

                SoundPosition = 3;
                Arrow.transform.localRotation = SoundQuaternion[3];
                Arrow.GetComponent<SpriteRenderer>().enabled = true;
                Arrow_b.GetComponent<SpriteRenderer>().enabled = false;

            } else if (PlayerPrefs.GetFloat("_SoundVolume") == Volume[4]) {
                AudioObj.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
                AudioSU.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
                AudioSea.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");

                SoundPosition = 4;
                Arrow.transform.localRotation = SoundQuaternion[4];
                Arrow.GetComponent<SpriteRenderer>().enabled = true;
                Arrow_b.GetComponent<SpriteRenderer>().enabled = false;
                LightMS.SetActive(false);
            
            } else if (PlayerPrefs.GetFloat("_SoundVolume") == Volume[5]) {
                AudioObj.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
                AudioSU.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
                AudioSea.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");

                SoundPosition = 5;
                Arrow.transform.localRotation = SoundQuaternion[5];
                Arrow.GetComponent<SpriteRenderer>().enabled = true;
                Arrow_b.GetComponent<SpriteRenderer>().enabled = false;

            } else if (PlayerPrefs.GetFloat("_SoundVolume") == Volume[6]) {
                AudioObj.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
                AudioSU.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
                AudioSea.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");

                SoundPosition = 6;
                Arrow.transform.localRotation = SoundQuaternion[6];
                Arrow.GetComponent<SpriteRenderer>().enabled = true;
                Arrow_b.GetComponent<SpriteRenderer>().enabled = false;

            } else if (PlayerPrefs.GetFloat("_SoundVolume") == Volume[7]) {
                AudioObj.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
                AudioSU.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
                AudioSea.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");

                SoundPosition = 7;
                Arrow.transform.localRotation = SoundQuaternion[7];
                Arrow.GetComponent<SpriteRenderer>().enabled = true;
                Arrow_b.GetComponent<SpriteRenderer>().enabled = false;

            } else if (PlayerPrefs.GetFloat("_SoundVolume") == Volume[8]) {
                AudioObj.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
                AudioSU.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
                AudioSea.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");

                SoundPosition = 8;
                Arrow.transform.localRotation = SoundQuaternion[8];
                Arrow.GetComponent<SpriteRenderer>().enabled = false;
                Arrow_b.GetComponent<SpriteRenderer>().enabled = true;
            }
        }
    }
}
