/*
 * Shows a localized continue prompt whose alpha pulses fully out and back in. Start replaces every
 * TextPTC entry, whatever the inspector held. It keeps this object only if its EngText flag suits
 * the saved language, then sets the text from the entry at that language index.
 */
using UnityEngine;

public class TEXT_PTC : MonoBehaviour {
	
	
	public bool EngText;
	public bool ChengeColor;
	public float MyTime = 100; 
	public float TimeCount = 100; 
	public float Diff = 0.01f;
	public float AlfaColor = 1f;
	public float DiffColor = 0.01f;
	
	public string[] TextPTC = {"Коснитесь для продолжения", 
			"Tap to continue", 
			"Tippen Sie, um fortzufahren", 
			"点击继续", 
			"toque para continuar"};
	
	
	// Use this for initialization
	void Start () {
	
	TextPTC[0] = "Нажмите для продолжения"; 
	TextPTC[1] = "Click to continue"; 
	TextPTC[2] = "Klicke um fortzufahren"; 
	TextPTC[3] = "点击继续"; 
	TextPTC[4] = "Haz click para continuar"; 
	
	DiffColor = 0.015f;
	// Languages 0, 1 and 3 keep only EngText objects; languages 2 and 4 keep only the others.
	if(PlayerPrefs.GetInt("_MyLang")==0 || PlayerPrefs.GetInt("_MyLang")==1 || PlayerPrefs.GetInt("_MyLang")==3)
	{
	 if(!EngText)
	{
	gameObject.SetActive(false);
	}
	}
	else if(PlayerPrefs.GetInt("_MyLang")==2 || PlayerPrefs.GetInt("_MyLang")==4) 
	{
	if(EngText)
	{
	gameObject.SetActive(false);
	}
	}
		
		gameObject.GetComponent<TextMesh>().text = TextPTC[PlayerPrefs.GetInt("_MyLang")];
	}

	// Update is called once per frame
	void Update () {
	MyTime -= Time.deltaTime;
	
	if(MyTime<TimeCount)
	{
	TimeCount -= Diff;
		if(!ChengeColor)
		{
		AlfaColor -= DiffColor;
			// With DiffColor 0.015 the fade from 1 to below 0 takes 67 steps of at least 0.01 s
			// each, so at least 0.67 s.
			if(AlfaColor<0)
			{
			ChengeColor = true;
			}
		}
		else
		{
		AlfaColor += DiffColor;
			if(AlfaColor>1f)
			{
			ChengeColor = false;
			}
		}
		
	  gameObject.GetComponent<TextMesh>().color = new Color(gameObject.GetComponent<TextMesh>().color.r, gameObject.GetComponent<TextMesh>().color.g, gameObject.GetComponent<TextMesh>().color.b, AlfaColor);
	}



	}
}
