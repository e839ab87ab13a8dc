/*
 * Drives a boss-select button. Start chooses one of four sprites and whether the boss can be
 * entered (MayBoss), using PlayerPrefs flags and Game_DB round progress. A click either plays the
 * click sound, saves "_BossLevel" and loads scene 3, or plays the error sound when locked. Both
 * sounds are panned to the button's side. The collider is enabled in every branch, so locked
 * buttons still respond to clicks.
 */
using UnityEngine;

public class Boss_b : MonoBehaviour
{
	public Sprite[] BossSprite;
	public int BossLevel;
	public int BossRound; //Сколько должен проходить


	public int nameLevel;
	Game_DB game_DB;
	MusicGame musicGame;
	public bool MayBoss;
	public int lastLevel;

	public void OnMouseOver()
	{
		if (Input.GetKeyDown (KeyCode.Mouse0))
		{
			if (MayBoss)
			{
				musicGame.Pause_Audio.GetComponent <AudioSource>().clip = musicGame.Click;
				musicGame.Pause_Audio.GetComponent <AudioSource>().Play();
				// Buttons left of x 0 pan to -0.8, all others to 0.8.
				if (gameObject.transform.position.x < 0)
				{
					musicGame.Pause_Audio.GetComponent <AudioSource> ().panStereo = -0.8f;
				}
				else 
				{
					musicGame.Pause_Audio.GetComponent <AudioSource> ().panStereo = 0.8f;
				}
				PlayerPrefs.SetInt ("_BossLevel", BossLevel);
				// Loads build index 3, which reads the saved "_BossLevel".
				Application.LoadLevel (3);
			}
			else 
			{
				musicGame.Pause_Audio.GetComponent <AudioSource> ().clip = musicGame.ErrorSound;
				musicGame.Pause_Audio.GetComponent <AudioSource> ().Play ();
				if (gameObject.transform.position.x < 0)
				{
					musicGame.Pause_Audio.GetComponent <AudioSource> ().panStereo = -0.8f;
				}
				else 
				{
					musicGame.Pause_Audio.GetComponent <AudioSource> ().panStereo = 0.8f;
				}
			}
		}
	}


	void Awake()
	{
		musicGame = GameObject.Find ("Music").GetComponent <MusicGame> ();
		game_DB = GameObject.Find ("Game_DB").GetComponent <Game_DB> ();
	}

	void Start ()
	{
		// A "BossYes" flag of 1 takes priority and shows sprite 2.
		if (PlayerPrefs.GetInt ("BossYes" + nameLevel) == 1)
		{
			MayBoss = true;
			gameObject.GetComponent <BoxCollider2D>().enabled = true;
			gameObject.GetComponent <SpriteRenderer> ().sprite = BossSprite [2];
		}
		else if ( game_DB.NowOpenRound > BossRound)
		{
			MayBoss = true;
			gameObject.GetComponent <BoxCollider2D>().enabled = true;
			gameObject.GetComponent <SpriteRenderer> ().sprite = BossSprite [1];
		}
		else if (PlayerPrefs.GetInt ("BossYes" + nameLevel) == 1)
		{
			MayBoss = true;
			gameObject.GetComponent <BoxCollider2D>().enabled = true;
			gameObject.GetComponent <SpriteRenderer> ().sprite = BossSprite [2];
		}
		else if (game_DB.NowOpenRound == BossRound && (PlayerPrefs.GetInt ("_L" + (nameLevel)) < 1 || game_DB.dataLevels[lastLevel] < 1))
		{
			gameObject.GetComponent <BoxCollider2D>().enabled = true;
			gameObject.GetComponent <SpriteRenderer> ().sprite = BossSprite [0];
		}
		else if (PlayerPrefs.GetInt ("_L" + (nameLevel)) > 0 && game_DB.NowOpenRound == BossRound)
		{
			if (game_DB.dataLevels[lastLevel] > 0)
			{
				MayBoss = true;
				gameObject.GetComponent <BoxCollider2D>().enabled = true;
				gameObject.GetComponent <SpriteRenderer> ().sprite = BossSprite [1];
			}
		}
		else  if (PlayerPrefs.GetInt ("_L" + (nameLevel)) < 1 && game_DB.NowOpenRound < BossRound)
		{
			gameObject.GetComponent <BoxCollider2D>().enabled = true;
			gameObject.GetComponent <SpriteRenderer> ().sprite = BossSprite [3];
		}
		else
		{
			gameObject.GetComponent <BoxCollider2D>().enabled = true;
			gameObject.GetComponent <SpriteRenderer> ().sprite = BossSprite [0];
		}
	}
}
