/*
 * At Start, instantiates MainScenLevel from the GamePrefabs on the object named Prefabs, at this
 * object's position and rotation.
 */
using UnityEngine;

public class CreateThisLevel : MonoBehaviour {
    private GamePrefabs gamePrefabs;

    void Awake()
    {

    }

    void Start(){
        gamePrefabs = GameObject.Find("Prefabs").GetComponent<GamePrefabs>();
        GameObject.Instantiate(gamePrefabs.MainScenLevel, gameObject.transform.position, gameObject.transform.rotation);
    }
    void Update()
    {

    }
}
