/*
 * Runs the loading screen. On the first Update it starts loading scene index 1 asynchronously.
 * Meanwhile it animates a label built from textLoading, picked by the saved language index, with
 * zero to three trailing dots. MyTime counts down from 100 and drives both the dot timer and the
 * End flag.
 */
using UnityEngine;
using System.Collections;

public class LoadingMainMenu : MonoBehaviour {
	
	public float MyTime = 100; 
	public float timeToMusicStep = 99;
	public float stepTimeToMusic = 0.1f;
		public int musicStep;
		public bool endLoadingMusic;
	public GameObject Music;
	public GameObject textEng;
	public GameObject textEsp;
	public int textPoint;
	public string threeDots;
	
	public int prefStep;
	public bool endLoadingPref;
	
	public float Rotat;
	
	public float timeToTextStep = 99;
		public float stepTimeToText = 0.1f;
	
		public string[] textLoading = {"", "Loading", "", "", ""};
	
	public float timeToPrefStep = 99;
		public float stepTimeToPref = 0.1f;
	
	private MusicGame musicGame;
	public bool End;
	
	public int BuildNum = 1;
	public bool StartLoad;
	
	void Awake()
	{
	 textEng.GetComponent<TextMesh>().text = ""+textLoading[PlayerPrefs.GetInt("_MyLang")];

	  
	BuildNum = 19;
		
		
	// When the stored build number differs from BuildNum, the language and both volumes are reset
	// to defaults. The label above was already written with the language read before this reset.
	if(PlayerPrefs.GetInt("_BuildNum") != BuildNum)
	{
	 PlayerPrefs.SetInt("_MyLang", 1);
	 PlayerPrefs.SetFloat("_SoundVolume", 1f);
	 PlayerPrefs.SetFloat("_MusicVolume", 1f);
	  
	}

	}
	
	private void LoadText(int step)
	{
		switch(step)
		{
			case 0:
			threeDots = "";
			break;
			case 1:
			threeDots = ".";
			break;
			case 2:
			threeDots = "..";
			break;
			case 3:
			threeDots = "...";
			break;
		}
		
			textEng.GetComponent<TextMesh>().text = ""+textLoading[PlayerPrefs.GetInt("_MyLang")]+threeDots;
			
			// With the defaults, the first dot step comes after 1 s and later ones every 0.1 s.
			// textPoint cycles 0 to 3, giving none, one, two and three dots.
			timeToTextStep -= stepTimeToText;
			textPoint += 1;
			if(textPoint>3)
			{
			textPoint= 0;
			}

		}


	
	IEnumerator LoadFirstMenu()
	{
	AsyncOperation async = Application.LoadLevelAsync(1);
		yield return async;
	}
	
	
	void Update () {
		MyTime -= Time.deltaTime;
		
		if(!StartLoad)
		{
		StartLoad = true;
		Debug.Log("LoadLevel1");
		StartCoroutine(LoadFirstMenu( ));		
		}
		
		if(MyTime<timeToTextStep)
		{
		LoadText(textPoint);
		}
		
			if(MyTime<99 && !End)
		{
		End = true;
		}
	}
}
