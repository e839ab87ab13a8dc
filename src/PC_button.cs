/*
 * Gives a sprite button hover feedback. Exit buttons go fully opaque on mouse enter and fade to
 * 0.35 alpha on exit. Other buttons swap to NormSpr and back to NormA. NotExitGame calls OffButton
 * directly to reset the look after a click.
 */
using UnityEngine;

public class PC_button : MonoBehaviour {
	
	public Sprite NormSpr;
	
	public bool ExitButton;
	public Sprite NormA;
	
	public void OnButton()
	{
		
		if(ExitButton)
		{
		gameObject.GetComponent<SpriteRenderer>().color = new Color(gameObject.GetComponent<SpriteRenderer>().color.r, gameObject.GetComponent<SpriteRenderer>().color.g, gameObject.GetComponent<SpriteRenderer>().color.b, 1f);
		}
		else
		{
		
		gameObject.GetComponent<SpriteRenderer>().sprite = NormSpr;
		}
	}
	
	public void OffButton()
	{		
		if(ExitButton)
		{
		gameObject.GetComponent<SpriteRenderer>().color = new Color(gameObject.GetComponent<SpriteRenderer>().color.r, gameObject.GetComponent<SpriteRenderer>().color.g, gameObject.GetComponent<SpriteRenderer>().color.b, 0.35f);
		}
		else
		{
		gameObject.GetComponent<SpriteRenderer>().sprite = NormA;
		}
	}
	
	void OnMouseEnter()
	{
		OnButton();
	}
	
	void OnMouseExit()
	{
	OffButton();
	}
	
}
