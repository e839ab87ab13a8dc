/*
 * Sequences the opening logo with three flags handled in Update. On raises the sprite's alpha to 1
 * and switches to Diff. Diff waits until DiffTime drops below EndDiffTime, then enables Main and
 * both clouds and switches to Off. Off lowers alpha, starts the sea sound and Music once alpha
 * falls under 0.7, and deactivates the logo below 0. Alpha moves by Speed per step, with one step
 * each time MyTime passes TimeCount, which then drops by 0.03; Speed 0.05 gives 20 steps, about
 * 0.6 s per fade.
 */
using UnityEngine;

public class LogoDisap : MonoBehaviour {
	
	
	public float Speed = 0.05f;
	public float MyTime = 100; 
	public float DiffTime = 100; 
	public float EndDiffTime = 98; 
	public float TimeCount = 100; 
	
	public float See = 1;
	
	public SpriteRenderer _sprite;
	
	public bool Off;
	public bool On;
	public bool Diff;
	
	public bool OpenMusic;
	public GameObject Main;
	public GameObject[] Cloud;
	
	public bool NowMusic;
	
	public GameObject SeaSound;
	
	void Awake()
	{
	SeaSound.SetActive(false);
	}
	

	// Use this for initialization
	void Start () {
	
	SeaSound.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("_SoundVolume");;
	SeaSound.SetActive(false);
	GameObject.Find("Music").GetComponent<AudioSource>().Pause();
	
	}
	
	// Update is called once per frame
	void Update () {
		 // Any key skips the sequence. It enables the scene objects and sea sound, marks the game
		 // as begun, and turns off FirstPlain after enabling its objects and logo. It then
		 // deactivates this object so the skip runs once.
		 if(Input.anyKeyDown) 
		{
		Main.SetActive(true); 
		Cloud[0].SetActive(true); 
		Cloud[1].SetActive(true); 
		SeaSound.SetActive(true); 
		// Music starts here only if the fade-out had not already started it.
		if(!NowMusic)
		{
		GameObject.Find("Music").GetComponent<AudioSource>().Play();
		GameObject.Find("Music").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("_MusicVolume");
		}
		Main.GetComponent<Main>().TheGameHasBegun = true;
		Main.GetComponent<FirstPlain>().MyObject[0].SetActive(true); 
		Main.GetComponent<FirstPlain>().MyObject[1].SetActive(true); 
		Main.GetComponent<FirstPlain>().MyObject[2].SetActive(true); 
		Main.GetComponent<FirstPlain>().MyObject[3].SetActive(true); 
		Main.GetComponent<FirstPlain>().Logo.SetActive(true); 
		Main.GetComponent<FirstPlain>().enabled = false; 
		
		gameObject.SetActive(false); 
		} 

		
		
		if(Diff)
		{
		DiffTime -= Time.deltaTime;
		if(DiffTime<EndDiffTime)
			{
			Diff = false;
			Off = true;
			Main.SetActive(true); 
			Cloud[0].SetActive(true); 
			Cloud[1].SetActive(true); 
			}
		}
		
		
		
		if(Off)
		{
		Color myColor = _sprite.color;
		MyTime -= Time.deltaTime;
	
		if(MyTime<TimeCount)
		{
		TimeCount -= 0.03f;
		
			See -= Speed;
			
		myColor.a = See;
		_sprite.color = myColor;
		
		if(See<0.7f && !OpenMusic)
		{
		SeaSound.SetActive(true); 
		OpenMusic = true;
		GameObject.Find("Music").GetComponent<AudioSource>().Play();
		GameObject.Find("Music").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("_MusicVolume");
		NowMusic = true;
		}
			
			if(See<0)
			{
			gameObject.SetActive(false);
			MyTime = 100;
			myColor.a = 0;
			_sprite.color = myColor;
			See = 0;
			Off = false;
		
			}
		}
		}
		
		
		if(On)
		{
		Color myColor = _sprite.color;
		MyTime -= Time.deltaTime;
		
		if(MyTime<TimeCount)
		{
		TimeCount -= 0.03f;
		
		See += Speed;
		
		myColor.a = See;
		_sprite.color = myColor;
		if(See>=1 )
			{
			Diff = true;
			MyTime = 100;
			myColor.a = 1f;
			_sprite.color = myColor;
			See = 1f;
			On = false;
			}
		}
		}
		
	}
}
