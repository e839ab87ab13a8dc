using UnityEngine;

/// <summary>
/// Fades _sprite in when On is set, then optionally activates Next.
/// </summary>
public class Inei : MonoBehaviour
{
	public bool Off;
	public bool On;
	public int Step = 0;
	public int StopStepSound = 4;
	public GameObject Next;
	public int StepSound;

	public float Speed = 0.05f;
	public float See = 1;
	public float MyTime = 100;
	public float TimeCount = 100;
	public float SpeedTimeCount = 0.03f;
	public SpriteRenderer _sprite;

	private LevelCreate levelCreate;

	// Use this for initialization
	void Awake () 
	{
		levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
	}

	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!levelCreate.Pause)
		{
			if (On)
			{
				Color newColor = _sprite.color;
				MyTime -= 1*Time.deltaTime;
				// TimeCount steps down by SpeedTimeCount per raise, pacing alpha steps of Speed:
				// from 0 at 0.05 that takes 20 steps.
				if (MyTime < TimeCount)
				{
					TimeCount -= SpeedTimeCount;
					See += Speed ;
					newColor.a = See;
					_sprite.color = newColor;
					// Once opaque, alpha is clamped to 1 and the fade state reset to transparent so
					// the fade can run again.
					if (See >= 1)
					{
						levelCreate.MainHouses.GetComponent<StopAnimatorPause>().enabled = false;
						levelCreate.BackGround.GetComponent<StopAnimatorPause>().enabled = false;
						// Step 0 means no follow-up object is activated.
						if (Step != 0)
						{
							Next.SetActive(true);
						}
						MyTime = 100;
						TimeCount = 100;
						newColor.a = 1;
						_sprite.color = newColor;
						See = 0;
						On = false;
					}
				}
			}
		}
	}
}
