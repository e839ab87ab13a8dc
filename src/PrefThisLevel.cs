using UnityEngine;

/// <summary>
/// Unparents its listed objects into the scene root and then removes itself, keeping the objects.
/// </summary>
public class PrefThisLevel : MonoBehaviour {

    public GameObject[] AllObject;
    public int totalObj;

    void ReleaseLevel(int total)
    {
        // Only the first total entries are released, so totalObj must not exceed the array length.
        for (int i=0; i < total;i++)
        {
             AllObject[i].transform.parent = null;
        }
    }

	// Use this for initialization
	void Start () {
        ReleaseLevel(totalObj);
        Destroy(this.gameObject);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
