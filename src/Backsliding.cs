/*
 * Slides an object along local z from its start depth until it passes EndCoordinates, then back
 * until it passes the start, and then disables itself. Each leg eases toward a point speedPos
 * ahead with Lerp, and speedPos flips sign at the far end.
 */
using UnityEngine;

public class Backsliding : MonoBehaviour
{
	public float StartCoordinates;
	public float EndCoordinates;
	public Vector3 pos;
	public float speed;
	public float speedPos;
	public bool returnPos;

	void Start()
	{
		StartCoordinates = transform.localPosition.z;
	}

	void Update ()
	{
		// speedPos must start negative. Otherwise z never falls below EndCoordinates and the
		// return leg never begins.
		if (transform.localPosition.z > EndCoordinates && !returnPos)
		{
			pos = new Vector3 (transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + speedPos);
			transform.localPosition = Vector3.Lerp(transform.localPosition, pos, Time.deltaTime * speed);
			if (transform.localPosition.z < EndCoordinates)
			{
				returnPos = true;
				speedPos *= -1;
			}
		}

		if (returnPos )
		{
			if (transform.localPosition.z < StartCoordinates)
			{
				pos = new Vector3 (transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + speedPos);
				transform.localPosition = Vector3.Lerp(transform.localPosition, pos, Time.deltaTime * speed);
				if (transform.localPosition.z > StartCoordinates)
				{
					// The object stops just past StartCoordinates, not exactly on it.
					gameObject.GetComponent <Backsliding>().enabled = false;
				}
			}
		}
	}
}
