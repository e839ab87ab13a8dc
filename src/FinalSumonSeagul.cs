using UnityEngine;

public class FinalSumonSeagul : MonoBehaviour {

	public GameObject Seagull;
	public float minHeight;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The check uses local height. SetActive runs again every frame while the object stays
		// below minHeight.
		if (this.gameObject.transform.localPosition.y < minHeight) {
			Seagull.SetActive (true);
		}
	}
}
