/*
 * Deactivates this object once MyTime has fallen below EndTime, counting only unpaused time, so
 * the defaults give 10 seconds.
 */
using UnityEngine;

public class MyTimer : MonoBehaviour
{
   private LevelCreate levelCreate;
   public bool Bomb;
   public bool Bonus;
   [Tooltip("Начало времени")]
   public float MyTime = 100;	
	[Tooltip("Время, по окончанию которого данный объект выключится")]	
   public float EndTime = 90;	

    void Awake()
    {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
    }

	void Update () {
    if(!levelCreate.Pause)
    {
    MyTime -= Time.deltaTime;
    
        if (MyTime < EndTime)
		{
			if (Bomb)
			{
				// A bomb or bonus object also clears the clip of its echo source in
				// LevelCreate.AudioEcho, but only when that source is not playing, so a sound
				// still in progress keeps its clip.
				if (!levelCreate.AudioEcho[0].GetComponent<AudioSource>().isPlaying)
				{
					levelCreate.AudioEcho[0].GetComponent<AudioSource>().clip = null;
				}
			}
			else	if (Bonus)
			{
				if (!levelCreate.AudioEcho[1].GetComponent<AudioSource>().isPlaying)
				{
					levelCreate.AudioEcho[1].GetComponent<AudioSource>().clip = null;
				}
			}
			gameObject.SetActive(false);
		}
	  
	  }
	  
}
}
