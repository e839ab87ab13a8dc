/*
 * Sets up the weather props once at start from the Level object's Weather and WindDirection
 * values, which are looked up in Awake so Start can use them. Weather 0 turns the Animator's On
 * flag off and shows RelaxSpaceSet. Weather 1 turns it on and shows StarBatle. Any nonzero weather
 * with wind direction 2 mirrors this object horizontally.
 */
using UnityEngine;

public class Windvane : MonoBehaviour {
    private LevelCreate levelCreate;
    public GameObject RainL;
    public GameObject RainR;
    public GameObject Lightning;
    public GameObject Drops;
    public GameObject Inei;

    public GameObject RelaxSpaceSet;
    public GameObject StarBatle;
    void Awake () {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
    }

	void Start () {
			if (levelCreate.Weather == 0)
			{
				GetComponent<Animator>().SetBool("On", false); // погода 0 (неактивно)
				if (RelaxSpaceSet)
				{
					RelaxSpaceSet.SetActive(true);
				}
			}
			if (levelCreate.Weather == 1)
			{
				GetComponent<Animator>().SetBool("On", true); // погода 1
				if (StarBatle)
				{
					StarBatle.SetActive(true);
				}
			}

			if (levelCreate.Weather != 0 && levelCreate.WindDirection == 2)
			{
				gameObject.transform.localScale = new Vector3(-1, 1, 1);
			}

			// Weather 2 with wind direction 2 turns on the right-hand rain along with Lightning,
			// Drops and Inei. Each of these references is optional.
			if (levelCreate.Weather == 2 && levelCreate.WindDirection == 2)
			{
				if (RainR)
				{
					RainR.SetActive(true);
					// Simulate advances the rain by ten seconds, so it starts out already falling
					// instead of building up from empty.
					RainR.GetComponent<ParticleSystem>().Simulate(10);
					RainR.GetComponent<ParticleSystem>().Play();
				}
				if (Lightning)
				{
					Lightning.SetActive(true);
				}
				if (Drops)
				{
					Drops.SetActive(true);
				}
				if(Inei)
				{
					Inei.SetActive(true);
				}
			}
			else if(levelCreate.Weather == 2 && levelCreate.WindDirection == 1)
			{
				// Wind direction 1 rains on the left; other wind directions with weather 2 enable nothing.
				if (RainL)
				{
					RainL.SetActive(true);
					RainL.GetComponent<ParticleSystem>().Simulate(10);
					RainL.GetComponent<ParticleSystem>().Play();
				}
				if (Lightning)
				{
					Lightning.SetActive(true);
				}
				if (Drops)
				{
					Drops.SetActive(true);
				}
				if (Inei)
				{
					Inei.SetActive(true);
				}
			}


	}
}
