/*
 * Counts MyTime down every frame. Each time it falls below EndTime, it resets MyTime to 100, moves
 * this object to a random point in the X/Y box and plays one random particle system from Salutes.
 * On the burst where NowSal equals EndSal, it also shows either the Lang entry chosen by the saved
 * "_MyLang" index or SeagulObj.
 */
using UnityEngine;

public class Salut : MonoBehaviour {

    public float MyTime = 100;
    public float Xmin;
    public float Xmax;
    public float Ymin;
    public float Ymax;
    public GameObject[]Salutes;
    public int totalSalutes;
    public float EndTime;
    public int NowSal;
    public int EndSal;
    public GameObject[]Lang;
    public bool Seagul;
    public GameObject SeagulObj;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
        MyTime -= Time.deltaTime;
       if (MyTime < EndTime) {

            // With EndTime 99.5, for example, a burst fires about every half second of play.
            MyTime = 100;
            if (NowSal == EndSal)
            {
                if (!Seagul)
                {
                    Lang[PlayerPrefs.GetInt("_MyLang")].SetActive(true);
                }
                else
                {
                    SeagulObj.SetActive(true);
                }
            }
            this.gameObject.transform.position = new Vector3(Random.Range(Xmin, Xmax), Random.Range(Ymin, Ymax), 1);
			// The int Random.Range excludes totalSalutes, so the index stays from 0 to
			// totalSalutes-1.
			Salutes[Random.Range(0,totalSalutes)].GetComponent<ParticleSystem>().Play();
            NowSal += 1;
        }

	}
}
