using UnityEngine;

public class Galaxy_Rotation_01 : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// Turns at ten degrees per second, negative around the up axis, regardless of frame rate.
		transform.Rotate(Vector3.up * Time.deltaTime * -10);
	}
}
