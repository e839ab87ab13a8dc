/*
 * Orbits the camera about the pivot's vertical axis and draws an on-screen button that restores
 * the pose saved in Start.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {
 
	private Vector3 position;
	private Quaternion rotation;
 
	public float speed = 1;
	public Transform pivot;
 
	// Use this for initialization
	void Start ()
	{
		position = gameObject.transform.position;
		rotation = gameObject.transform.rotation;
	}
 
	// Update is called once per frame
	private void Update ()
	{
		// Turns speed degrees per frame, so the orbit rate depends on the frame rate.
		transform.RotateAround (pivot.transform.position, Vector3.up, speed);
	}

	void OnGUI ()
	{
		if (GUI.Button (new Rect (Screen.width - 110, 10, 100, 30), "Reset Camera")) {
			gameObject.transform.position = position;
			gameObject.transform.rotation = rotation;
		}
	}
}
