/*
 * Turns on the MyObject entries one at a time. MyTime counts down from 100, and each time it drops
 * below 99.7 (about 0.3 s) it resets and activates the next entry. After total entries, it sets
 * Main.TheGameHasBegun and disables itself. AllObject skips the wait: it turns on four entries at
 * once and finishes the same way.
 */
using UnityEngine;


public class FirstPlain : MonoBehaviour {
    public int total;
    public int Step;
    public GameObject[] MyObject;
    public GameObject Logo;
    public float MyTime = 100;

    public void AllObject () {
        MyObject [0].SetActive (true);
        MyObject [1].SetActive (true);
        MyObject [2].SetActive (true);
        MyObject [3].SetActive (true);

        GameObject.Find ("Main").GetComponent<Main> ().TheGameHasBegun = true;
        this.gameObject.GetComponent<FirstPlain> ().enabled = false;
    }
    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
        MyTime -= Time.deltaTime;
        if (MyTime < 99.7f) {
            MyTime = 100;
            MyObject [Step].SetActive (true);
            Step++;
            // MyObject must hold at least total entries.
            if (Step >= total) {
                GameObject.Find ("Main").GetComponent<Main> ().TheGameHasBegun = true;
                this.gameObject.GetComponent<FirstPlain> ().enabled = false;
            }
        }
    }
}
