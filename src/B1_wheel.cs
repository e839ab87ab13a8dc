/*
 * Spins a wheel with its boss. While the game is unpaused and the B1_body on NowVector is enabled,
 * it rotates at a rate scaled by that body's signed NowVector, so the spin reverses when the boss
 * turns.
 */
using UnityEngine;

public class B1_wheel : MonoBehaviour
{
	public float speedRot = 1;
	public Quaternion rot;
	LevelCreate levelCreate;
	public GameObject NowVector;

	void Awake()
	{
		levelCreate = GameObject.Find ("Level").GetComponent <LevelCreate> ();
	}

	void Update ()
	{
		if (!levelCreate.Pause)
		{
			if (NowVector.GetComponent <B1_body>().enabled)
			{
				transform.Rotate (Vector3.back * NowVector.GetComponent <B1_body> ().NowVector * speedRot * Time.deltaTime * 100);
			}
		}
	}
}
