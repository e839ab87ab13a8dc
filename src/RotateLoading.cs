/*
 * Spins this object about the negative z axis at Rotat degrees per second. Unless Main is set, it
 * also writes the loading word for the saved language into both textEng and StextEng. After the
 * first second of MyTime's countdown, it appends zero to three cycling dots to both every
 * stepTimeToText seconds.
 */
using UnityEngine;

public class RotateLoading : MonoBehaviour {
	
	public GameObject textEng;
	public GameObject textEsp;
	public GameObject StextEng;
	public GameObject StextEsp;
	public int textPoint;
	public string threeDots;
	public bool Main;
	
	public float Rotat = 200f;
	 public float MyTime = 100; 
	 public float timeToTextStep = 99;
		public float stepTimeToText = 0.1f;
	
		public string[] textLoading = {"", "Loading", "", "", ""};	
	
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
			StextEng.GetComponent<TextMesh>().text = ""+textLoading[PlayerPrefs.GetInt("_MyLang")]+threeDots;
			
			timeToTextStep -= stepTimeToText;
			textPoint += 1;
			// textPoint wraps from 3 back to 0, so the dots restart after three.
			if(textPoint>3)
			{
			textPoint= 0;
			}

		}	
	
	void Start () {
		if(!Main)
		{
		textEng.GetComponent<TextMesh>().text = ""+textLoading[PlayerPrefs.GetInt("_MyLang")];
		StextEng.GetComponent<TextMesh>().text = ""+textLoading[PlayerPrefs.GetInt("_MyLang")];
		}
		
		}
	
	void Update()
	{
	MyTime -= Time.deltaTime;
		transform.Rotate(Vector3.back * Time.deltaTime * Rotat);
		if(!Main)
		{
		if(MyTime<timeToTextStep)
		{
		LoadText(textPoint);
		}
		}
	}
	
}
