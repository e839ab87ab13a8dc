/*
 * Pulses this sprite's alpha down to about 0.3 and back above 1. A left click while the pointer is
 * over it calls PTC_main.PlayRaund.
 */
using UnityEngine;

public class Play_PTC : MonoBehaviour {
	
	
	public GameObject ptc_main;
	public bool EngText;
	public bool ChengeColor;
	public float MyTime = 100; 
	public float TimeCount = 100; 
	public float Diff = 0.01f;
	public float AlfaColor = 1f;
	public float DiffColor = 0.01f; 
	
	// Use this for initialization
	void Start () {
	Diff = 0.025f;
	}
	
	
	
public void OnMouseOver () {
	   if(Input.GetKeyDown(KeyCode.Mouse0))
	   {
	   ptc_main.GetComponent<PTC_main>().PlayRaund();
	   }
	}
	
	// Update is called once per frame
	void Update () {
	MyTime -= Time.deltaTime;
	
	
	// Each step lowers TimeCount by Diff, which is 0.025 s after Start, at most once per frame.
	// With DiffColor 0.01, a fall from 1 to below 0.3 takes 71 steps, about 1.8 s.
	if(MyTime<TimeCount)
	{
	TimeCount -= Diff;
		if(!ChengeColor)
		{
		AlfaColor -= DiffColor;
			if(AlfaColor<0.3f)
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
		
	 gameObject.GetComponent<SpriteRenderer>().color = new Color(gameObject.GetComponent<SpriteRenderer>().color.r, gameObject.GetComponent<SpriteRenderer>().color.g, gameObject.GetComponent<SpriteRenderer>().color.b, AlfaColor);
	}

	
	
	}
}
