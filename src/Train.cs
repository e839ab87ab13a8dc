using UnityEngine;
//-----------------08.08.2016------
public class Train : MonoBehaviour {
	public GameObject[] Wagons;
	public Sprite[] spritesWagons;
	///
	public int totalWagon;
	public int totalSprites;
	public int minWagon;
	public float MinPosition;
	public float MaxPosition;
	public bool Go;
	/// <summary>
	/// Changes the wagon. 1- number wagon
	/// </summary>
	/// <param name="randomWagon">Random wagon.</param>
	void ChangeWagon(int randomWagon){
		// The first randomWagon wagons are shown with random sprites and the rest are hidden. Only
		// the last visible wagon gets its TrainVolume turned on; every other one is turned off.
		for (int i = 0; i < totalWagon; i++) {
			Wagons [i].GetComponent<TrainVolume> ().enabled = false;
			if (i < randomWagon) {
				Wagons [i].GetComponent<SpriteRenderer> ().enabled = true;
				Wagons [i].GetComponent<SpriteRenderer> ().sprite = spritesWagons [Random.Range (0, totalSprites)];
				if (i == (randomWagon-1)) {
					Wagons [i].GetComponent<TrainVolume> ().enabled = true;
				}
			} else {
				
				Wagons [i].GetComponent<SpriteRenderer> ().enabled = false;
			}
		}
	}
	// Use this for initialization
	void Start () {
		// The int overload of Random.Range excludes the top, so the count runs from minWagon to
		// totalWagon - 1 and the last wagon is never shown.
		ChangeWagon(Random.Range(minWagon,totalWagon));	
	}
	
	// Update is called once per frame
	void Update () {
		// Go flips off past MaxPosition and back on below MinPosition. A new consist is rolled
		// only on the way back in.
		if (Go) {
			if (this.gameObject.transform.position.x > MaxPosition) {
				Go = false;
			}
		}
		if (!Go) {
			if (this.gameObject.transform.position.x < MinPosition) {
				Go = true;
				ChangeWagon(Random.Range(minWagon,totalWagon));
			}
		}
	}
}
