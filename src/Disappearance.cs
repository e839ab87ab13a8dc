/*
 * Fades a sprite's alpha out (Off) or in (On) in small steps while the level is not paused. MyTime
 * counts down real time and TimeCount drops 0.03 per step, so a step happens at most once per
 * frame and no more often than about every 0.03 s. A finished fade-in sets Off, so the sprite
 * fades straight back out; a finished fade-out deactivates the object. Both endings disable the
 * StopAnimatorPause components on LevelCreate's MainHouses and BackGround and reset both timers to
 * 100.
 */
using UnityEngine;

public class Disappearance : MonoBehaviour {
    public SpriteRenderer _sprite;
    public bool Off;
    public bool On;
    private LevelCreate levelCreate;

    public float Speed = 0.05f;
    public float MyTime = 100;
    public float TimeCount = 100;
    public float See = 1;

	void Awake () {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
	}

	void Start () {
	
	}
	
	void Update () {
        if (!levelCreate.Pause)
        {
            if (Off)
            {
                Color SpriteColor = _sprite.color;

                MyTime -= Time.deltaTime;
                if (MyTime < TimeCount)
                {
                    TimeCount -= 0.03f;
                    // With Speed 0.05, See drops from 1 to below 0 after about 21 steps, roughly
                    // 0.6 s.
                    See -= Speed;
                    SpriteColor.a = See;
                    _sprite.color = SpriteColor;

                    if (See < 0)
                    {
                        levelCreate.MainHouses.GetComponent<StopAnimatorPause>().enabled = false;
                        levelCreate.BackGround.GetComponent<StopAnimatorPause>().enabled = false;

                        // The rest of this block still runs after deactivation, leaving the timers
                        // and alpha ready for the next fade.
                        this.gameObject.SetActive(false);

                        MyTime = 100;
                        TimeCount = 100;
                        SpriteColor.a = 0f;
                        _sprite.color = SpriteColor;
                        See = 0;
                        Off = false;
                    }
                }
            }

            if (On)
            {
                Color SpriteColor = _sprite.color;

                MyTime -= Time.deltaTime;
                if (MyTime < TimeCount)
                {
                    TimeCount -= 0.03f;
                    See += Speed;
                    SpriteColor.a = See;
                    _sprite.color = SpriteColor;

                    if (See >= 1)
                    {
                        levelCreate.MainHouses.GetComponent<StopAnimatorPause>().enabled = false;
                        levelCreate.BackGround.GetComponent<StopAnimatorPause>().enabled = false;

                        Off = true;

                        MyTime = 100;
                        TimeCount = 100;
                        SpriteColor.a = 1f;
                        _sprite.color = SpriteColor;
                        See = 1;
                        On = false;
                    }
                }
            }
        }
	}
}
