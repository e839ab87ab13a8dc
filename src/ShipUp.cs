using UnityEngine;

/// <summary>
/// Switches off its own animation once the ship reaches y ≥ 0, or this object is at least 0.9 up
/// and the ship's starting y was not below -0.9.
/// </summary>
public class ShipUp : MonoBehaviour
{
    public GameObject MyShip;
    public float levelup;
    // Start is called before the first frame update
    void Start()
    {
        levelup = MyShip.transform.localPosition.y;
    }

    // Update is called once per frame
    void Update()
    {
        if (MyShip.transform.localPosition.y >= 0 || (transform.localPosition.y >= 0.9f && levelup >= -0.9f))
        {
            gameObject.GetComponent<Animator>().enabled = false;
        }
    }
}
