/*
 * While another trigger collider stays inside this one and any of the listed mouse buttons or keys
 * is held, it records that collider's x as the level's Centre and sets License. This happens only
 * for objects tagged "CoordinatesHomes" and only while the aircraft's BombDown is false.
 */
using UnityEngine;

public class Pilot : MonoBehaviour {

    [Tooltip("Уровень")]
    public GameObject Level;
    public Aircraft aircraft;

    void OnTriggerStay2D(Collider2D other)
    {
        
        // GetKey is true on every frame the key is held, so Centre keeps following the overlapping
        // collider for as long as input continues.
        if ((Input.GetKey(KeyCode.Mouse0)) || (Input.GetKey(KeyCode.Mouse1)) || (Input.GetKey(KeyCode.UpArrow)) || (Input.GetKey(KeyCode.DownArrow)) || (Input.GetKey(KeyCode.LeftArrow)) || (Input.GetKey(KeyCode.RightArrow)) || (Input.GetKey(KeyCode.Space)) || (Input.GetKey(KeyCode.LeftShift)) || (Input.GetKey(KeyCode.RightShift)) || (Input.GetKey(KeyCode.LeftControl)) || (Input.GetKey(KeyCode.RightControl)) || (Input.GetKey(KeyCode.LeftAlt)) || (Input.GetKey(KeyCode.RightAlt)) || (Input.GetKey(KeyCode.Return)))
        {
            if (other.tag == "CoordinatesHomes")
            {
                if (!aircraft.BombDown)
                {
                    Level.GetComponent<LevelCreate>().Centre = other.transform.position.x;
                    Level.GetComponent<LevelCreate>().License = true;
                }
            }
        }


    }
    // Use this for initialization
    void Awake () {
       
       
    }
	
	void Start () {
	
	}
}
