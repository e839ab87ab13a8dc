/*
 * Stages a final shot at the player ship once NowColorLevel equals LastColorLevel. On that frame
 * it sets LevelCreate.Bonus_go and latches KillShip. For levels 1 and 2 it steers the boss toward
 * the ship's side of Centre. For levels 3 to 5 it sets the other color guns' animator Step to 4,
 * and for levels 3 and 4 it also disables their BossLastShoot. After that, the ship coming within
 * 1 unit of Centre applies slow speeds once. Within 0.5 units it fires Missile, plays the gun
 * audio, starts Backsliding and disables this script.
 */
using UnityEngine;

public class BossLastShoot : MonoBehaviour
{
	public int NowColorLevel;
	public int LastColorLevel;
	public int NowLevel;
	public GameObject Level;
	public GameObject Missile;
	public GameObject Ship;
	public GameObject Boss;
	public GameObject Tentacle1;
	public GameObject Tentacle2;
	public GameObject Tentacle3;
	public GameObject Backsliding;
	public GameObject BackslidingBoom;
	public GameObject AudioGun;
	public GameObject[] ColorGun;
	public GameObject Air;
	public float SpeedAir;
	public float SpeedBoss;
	public float Centre;
	public bool KillShip;
	public bool SlowMotion;

	/// <summary>
	/// For levels 1 and 2 it sets both B1_body speeds. speed changes the easing at once, while
	/// SpeedBoss only takes effect at the boss's next turn.
	/// </summary>
	void ShootLevel ()
	{
		switch (NowLevel)
		{
			case 1:
				Air.GetComponent <Animator> ().speed = SpeedAir; 
				Boss.GetComponent <B1_body> ().SpeedBoss = SpeedBoss;
				Boss.GetComponent <B1_body> ().speed = SpeedBoss;
			break;

			case 2:
				Air.GetComponent <Animator> ().speed = SpeedAir; 
				Boss.GetComponent <B1_body> ().SpeedBoss = SpeedBoss;
				Boss.GetComponent <B1_body> ().speed = SpeedBoss;
				break;

			case 3:
				Air.GetComponent <Animator> ().speed = SpeedAir; 
				Tentacle1.GetComponent <Animator> ().speed = SpeedBoss; 
				Tentacle2.GetComponent <Animator> ().speed = SpeedBoss; 
				Tentacle3.GetComponent <Animator> ().speed = SpeedBoss; 
				break;

			case 4:
				Air.GetComponent <Animator> ().speed = SpeedAir; 
				break;

			case 5:
				Air.GetComponent <Animator> ().speed = SpeedAir; 
				break;
		}
	}
	
	void Update ()
	{
		if (!KillShip)
		{
			if (NowColorLevel == LastColorLevel)
			{
				Level.GetComponent <LevelCreate> ().Bonus_go = true;
				KillShip = true;

				if (NowLevel == 1)
				{
					if (Ship.transform.position.x > Centre)
					{			
						// With Change true and Left at 100, B1_body turns right on its next frame
						// and turns back once x passes 1.5, keeping the boss on the right.
						Boss.GetComponent <B1_body> ().Left = 100;
						Boss.GetComponent <B1_body> ().Right = 1.5f;
						Boss.GetComponent <B1_body> ().Change = true;
					}
					else 
					{	
						// With Right at -100, the boss turns left at once and turns back below
						// -14.
						Boss.GetComponent <B1_body> ().Left = -14;
						Boss.GetComponent <B1_body> ().Right = -100;
						Boss.GetComponent <B1_body> ().Change = false;
					}
				}
				else if (NowLevel == 2)
				{
					if (Ship.transform.position.x > Centre)
					{			
						Boss.GetComponent <B1_body> ().Left = 100;
						Boss.GetComponent <B1_body> ().Right = 18f;
						Boss.GetComponent <B1_body> ().Change = true;
					}
					else 
					{	
						Boss.GetComponent <B1_body> ().Left = 7f;
						Boss.GetComponent <B1_body> ().Right = -100;
						Boss.GetComponent <B1_body> ().Change = false;
					}
				}
				else if (NowLevel == 3)
				{
					// The comparison with gameObject keeps this gun from retiring itself.
					if (ColorGun [0] && ColorGun[0] != gameObject )
					{
						ColorGun [0].GetComponent <BossLastShoot> ().enabled = false;
						ColorGun [0].GetComponent <Animator> ().SetInteger ("Step", 4);
					}

					if (ColorGun [1] && ColorGun[1] != gameObject )
					{
						ColorGun [1].GetComponent <BossLastShoot> ().enabled = false;
						ColorGun [1].GetComponent <Animator> ().SetInteger ("Step", 4);
					}

					if (ColorGun [2] && ColorGun[2] != gameObject )
					{
						ColorGun [2].GetComponent <BossLastShoot> ().enabled = false;
						ColorGun [2].GetComponent <Animator> ().SetInteger ("Step", 4);
					}
				}
				else if (NowLevel == 4)
				{
					if (ColorGun [0] && ColorGun[0] != gameObject )
					{
						ColorGun [0].GetComponent <BossLastShoot> ().enabled = false;
						ColorGun [0].GetComponent <Animator> ().SetInteger ("Step", 4);
					}

					if (ColorGun [1] && ColorGun[1] != gameObject )
					{
						ColorGun [1].GetComponent <BossLastShoot> ().enabled = false;
						ColorGun [1].GetComponent <Animator> ().SetInteger ("Step", 4);
					}

					if (ColorGun [2] && ColorGun[2] != gameObject )
					{
						ColorGun [2].GetComponent <BossLastShoot> ().enabled = false;
						ColorGun [2].GetComponent <Animator> ().SetInteger ("Step", 4);
					}

					if (ColorGun [3] && ColorGun[3] != gameObject )
					{
						ColorGun [3].GetComponent <BossLastShoot> ().enabled = false;
						ColorGun [3].GetComponent <Animator> ().SetInteger ("Step", 4);
					}
				}
				else if (NowLevel == 5)
				{
					// At level 5 only the animators change, and slot 0 is set even when it is this
					// gun.
					if (ColorGun [0] )
					{
						ColorGun [0].GetComponent <Animator> ().SetInteger ("Step", 4);
					}

					if (ColorGun [1] && ColorGun[1] != gameObject )
					{
						ColorGun [1].GetComponent <Animator> ().SetInteger ("Step", 4);
					}

					if (ColorGun [2] && ColorGun[2] != gameObject )
					{
						ColorGun [2].GetComponent <Animator> ().SetInteger ("Step", 4);
					}

					if (ColorGun [3] && ColorGun[3] != gameObject )
					{
						ColorGun [3].GetComponent <Animator> ().SetInteger ("Step", 4);
					}
				}
			}
		}

		// The ±0.5 window, e.g. Centre 0 and ship x 0.3, fires once, because the script then
		// disables itself.
		if (KillShip)
		{
			if (Ship.transform.position.x < Centre +0.5f)
			{
				if (Ship.transform.position.x > Centre - 0.5f)
				{
					Missile.SetActive (true);
					if (AudioGun)
					{
						AudioGun.GetComponent <AudioSource> ().enabled = true;
						AudioGun.GetComponent <AudioSource> ().Play ();
					}
					if (Backsliding)
					{
						Backsliding.GetComponent <Backsliding> ().enabled = true;
						BackslidingBoom.SetActive (true);
					}
					gameObject.GetComponent <BossLastShoot> ().enabled = false;
				}
			}
		}

		// The wider ±1 window, e.g. ship x 0.8, is reached first on approach, so slow motion
		// starts before the shot.
		if (KillShip && !SlowMotion)
		{
			if (Ship.transform.position.x < Centre +1)
			{
				if (Ship.transform.position.x > Centre - 1)
				{
					SlowMotion = true;
					ShootLevel ();
				}
			}
		}
	}
}
