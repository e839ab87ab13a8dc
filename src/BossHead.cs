/*
 * Waits until the aircraft's bossStep equals MyNum, then sets all three ColorGun animators to Step
 * 4 and sets KillShip on the head's BossLastShoot.
 */
using UnityEngine;

public class BossHead : MonoBehaviour {

	public GameObject Air;
	public int MyNum;
	public GameObject Head;

	public GameObject[] ColorGun;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if (Air.GetComponent<Aircraft> ().bossStep == MyNum) {
			ColorGun [0].GetComponent<Animator> ().SetInteger ("Step",4);
			ColorGun [1].GetComponent<Animator> ().SetInteger ("Step",4);
			ColorGun [2].GetComponent<Animator> ().SetInteger ("Step",4);
			Head.GetComponent<BossLastShoot> ().KillShip = true;

			// Turning itself off makes this trigger fire only once.
			this.gameObject.GetComponent<BossHead> ().enabled = false;

		}
	}
}
