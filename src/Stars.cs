/*
 * Shows up to three earned stars for the level. OpenNewStar announces each star through
 * levelCreate.ActivePosts in the language stored under _MyLang and counts it in StarsOpen. It
 * plays a star sound unless NotSound is set and lights the next star object. ClosedAllStars hides
 * all three and restarts the count.
 */
using UnityEngine;

public class Stars : MonoBehaviour
{
    LevelCreate levelCreate;
    Posts posts;
    [Tooltip("Сейчас включено звезд")] public int NowStar = 0;
    [Tooltip("Объект со звездой")]public GameObject[] stars;
    public bool NotSound;
    void Awake()
    {
        posts = GameObject.Find("Posts").GetComponent<Posts>();
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
    }
    public void ClosedAllStars()
    {
        NowStar = 0;
        stars[0].SetActive(false);
        stars[1].SetActive(false);
        stars[2].SetActive(false);
    }
    public void OpenNewStar()
    {
        // The cap of 3 keeps NowStar a valid index into the three stars, and bonus levels never
        // award one.
        if (NowStar < 3 && levelCreate.bonusLevel == false)
        {
            levelCreate.ActivePosts(posts.Stars[PlayerPrefs.GetInt("_MyLang")], "Zooming2_AM");
            levelCreate.StarsOpen++;
            if (NotSound == false)
            {
                levelCreate.MusicObject.GetComponent<MusicGame>().Star_Audio.GetComponent<AudioSource>().clip = levelCreate.MusicObject.GetComponent<MusicGame>().stars_A;
                levelCreate.MusicObject.GetComponent<MusicGame>().Star_Audio.GetComponent<AudioSource>().volume = 1 * PlayerPrefs.GetFloat("_SoundVolume");
                levelCreate.MusicObject.GetComponent<MusicGame>().Star_Audio.GetComponent<AudioSource>().panStereo = 0f;
                levelCreate.MusicObject.GetComponent<MusicGame>().Star_Audio.GetComponent<AudioSource>().Play();
            }
            stars[NowStar].SetActive(true);
            NowStar += 1;
        }
    }
}
