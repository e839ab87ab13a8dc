/*
 * Moves a boss back and forth along x, turning when it passes Right while heading right (Change
 * false) or Left while heading left (Change true). On each turn it draws a new random bound for
 * the side it just left. Each unpaused frame it eases toward a point NowVector units ahead with
 * Lerp. For Boss2 it also switches which of three smoke emitters is lit to match the direction,
 * and Start seeds that from LevelCreate.WindDirection. BossLastShoot rewrites Left, Right and
 * Change to steer the boss.
 */
using UnityEngine;

public class B1_body : MonoBehaviour
{
	public GameObject SmokeL;
	public GameObject SmokeR;
	public GameObject Smoke;
	/// <summary>
	/// Signed x step; the sign is the direction. It stays 1 until the first turn, then takes
	/// ±SpeedBoss.
	/// </summary>
	public float NowVector = 1f;
	public float Left = -25f;
	public float Right = 25f;
	public float LeftLimit = -25f;
	public float RightLimit = 25f;
	public bool Boss2;
	public bool Boss3;
	public float LeftMin;
	public float LeftMax;
	public float RightMin;
	public float RightMax;
	public float SpeedBoss;
	public bool Boss2Dontstop;
	public Vector3 pos;
	public float speed;
	public float speedPos;
	public bool Change;
	LevelCreate levelCreate;

	void Awake()
	{
		// Requires a scene object named "Level"; Start and Update read its WindDirection and
		// Pause.
		levelCreate = GameObject.Find ("Level").GetComponent <LevelCreate> ();
	}

	void Start ()
	{
		if (Boss2)
		{
			if (levelCreate.WindDirection == 0 )
			{
				Smoke.GetComponent<ParticleSystem> ().emissionRate = 10;
			}
			else if (levelCreate.WindDirection == 1)
			{
				SmokeL.GetComponent<ParticleSystem> ().emissionRate = 10;
			}
			else if (levelCreate.WindDirection == 2)
			{
				SmokeR.GetComponent<ParticleSystem> ().emissionRate = 10;
			}

			// Without Boss2Dontstop, a Boss2 body disables itself here, so it never moves and
			// B1_wheel stops spinning.
			if (!Boss2Dontstop)
			{
				gameObject.GetComponent <B1_body>().enabled = false;
			}
		}
	}
	
	void Update ()
	{
		if (!levelCreate.Pause)
		{
			if (gameObject.GetComponent<AudioSource> () && !gameObject.GetComponent<AudioSource> ().enabled)
			{
				gameObject.GetComponent <AudioSource>().enabled = true;
			}

			if (!Boss3)
			{
				if (!Change)
				{
					if (gameObject.transform.position.x > Right)
					{
						if (Boss2)
						{
							Smoke.GetComponent<ParticleSystem> ().emissionRate = 0; 
							SmokeL.GetComponent<ParticleSystem> ().emissionRate = 0; 
							SmokeR.GetComponent<ParticleSystem> ().emissionRate = 10; 
						}
						NowVector = -1 * SpeedBoss;
						Change = true;
						Right= Random.Range(RightMin, RightMax);;
					}
				}

				if (Change)
				{
					if (gameObject.transform.position.x < Left)
					{
						if (Boss2)
						{
							Smoke.GetComponent<ParticleSystem> ().emissionRate = 0; 
							SmokeL.GetComponent<ParticleSystem> ().emissionRate = 10; 
							SmokeR.GetComponent<ParticleSystem> ().emissionRate = 0; 
						}
						NowVector = 1 * SpeedBoss;
						Change = false;
						Left = Random.Range(LeftMin, LeftMax);;
					}
				}
					
				// Lerp covers deltaTime*speed of the gap each frame, e.g. speed 2, deltaTime 0.02,
				// NowVector 3 gives a move of 0.04*3 = 0.12 units.
				pos = new Vector3 (transform.position.x + NowVector,transform.position.y,transform.position.z);
				transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime * speed);	
			}
		}
	}
}
