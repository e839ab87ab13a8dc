/*
 * Plays this object's AudioSource twice per cycle while the level is unpaused: once when
 * accumulated time passes Time1, and again when it passes TimeEnd, which also restarts the clock.
 * For example, Time1 1 and TimeEnd 3 give plays near 1, 3, 4 and 6 seconds.
 */
using UnityEngine;


public class LightSound : MonoBehaviour {
	
	public float MyTime = 0;
	public float Time1 = 0;
	public float TimeEnd = 0;
	public int Step = 0;
	
	
	private LevelCreate levelCreate;
	public GameObject PressContinue;
	
	
	// Use this for initialization
	void Start () {
	// Kept off until Update first sees the level unpaused.
	gameObject.GetComponent<AudioSource>().enabled = false;
	}
	
	void Awake () {
		levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();

	}
	
	// Update is called once per frame
	void Update () {
		if(!levelCreate.Pause){
			
			if(!gameObject.GetComponent<AudioSource>().enabled){
				gameObject.GetComponent<AudioSource>().enabled = true;		
			}
			
			MyTime += Time.deltaTime;
			
			 if(Step==0 &&  MyTime>Time1)
			{
			 gameObject.GetComponent<AudioSource>().Play();
			Step = 1;
			}
			else if(Step==1 &&  MyTime>TimeEnd)
			{
			 gameObject.GetComponent<AudioSource>().Play();
			MyTime = 0;
			Step = 0;
			}
		}
	}
}
