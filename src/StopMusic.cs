/*
 * Winds down a level's audio: a countdown from MyTime, falling only while unpaused, fades the
 * music and, once LevelCreate.TheEnd is set, plays a parachute sound and then either shows game
 * over with game-over music or loads scene 1, depending on LevelCreate.MyPack. The component
 * disables itself when done.
 */
using UnityEngine;

public class StopMusic : MonoBehaviour
{
    public float MyTime = 100f;
    public float TimeCount = 100f;
    public LevelCreate levelCreate;
    public bool NowLevel;
    public int Step;

    void Start()
    {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
        // TimeCount starts equal to MyTime; the fade at the end lowers the volume each time MyTime
        // passes it.
        TimeCount = MyTime;
    }

    void Update()
    {
        if (!levelCreate.Pause)
        {
            MyTime -= Time.deltaTime;
            
            // Only 2 s of countdown are needed, so if TheEnd turns true later this fires on that
            // frame; pack 5 and above load scene 1 here instead of playing the parachute.
            if (Step == 0 && MyTime < 98f && levelCreate.TheEnd)
            {
                Step++;
                if (levelCreate.MyPack < 5)
                {
                    AudioSource.PlayClipAtPoint(gameObject.GetComponent<MusicGame>().parashut, transform.position, 1f * PlayerPrefs.GetFloat("_SoundVolume"));
                }
                else
                {
                    Application.LoadLevel(1);
                    Step = 0;
                    MyTime = 100f;
                    TimeCount = 100f;
                    gameObject.GetComponent<StopMusic>().enabled = false;
                }
            }

            // After 2 s the MegaBoom source's clip is cleared once.
            if (MyTime < 98f && gameObject.GetComponent<MusicGame>().MegaBoom_Audio.GetComponent<AudioSource>().clip != null)
                gameObject.GetComponent<MusicGame>().MegaBoom_Audio.GetComponent<AudioSource>().clip = null;

            // Six seconds in, at the end of the level, shows game over (packs below 5) and
            // switches to the game-over music at half the stored music volume.
            if (MyTime < 94f && levelCreate.TheEnd)
            {
                Step = 0;
                MyTime = 100f;
                TimeCount = 100f;
                // Pack exactly 5 loads scene 1; packs above 5 get only the music change.
                if (levelCreate.MyPack < 5)
                {
                    GameObject.Find("Level").GetComponent<LevelCreate>().GameOver.SetActive(true);
                }
                else if (levelCreate.MyPack == 5)
                {
                    Application.LoadLevel(1);
                }
                AudioSource music = gameObject.GetComponent<AudioSource>();
                music.clip = null;
                music.clip = gameObject.GetComponent<MusicGame>().musicGameOver;
                music.volume = 0.5f * PlayerPrefs.GetFloat("_MusicVolume");
                music.Play();
                gameObject.GetComponent<StopMusic>().enabled = false;
            }

            // Each time MyTime drops below TimeCount the volume falls 0.1 and TimeCount 0.25,
            // about 0.4 per second; from volume 1 the music reaches 0 after 2.5 s.
            if (MyTime < TimeCount)
            {
                TimeCount -= 0.25f;
                gameObject.GetComponent<AudioSource>().volume -= 0.1f;
            }
        }
    }
}
