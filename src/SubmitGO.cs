/*
 * Holds a reference to another object in Next and has no behavior of its own.
 */
using UnityEngine;
using UnityEngine.UI;


public class SubmitGO : MonoBehaviour {
    [Tooltip("Next - объект на который можно сослаться")]
    public GameObject Next;

	void Start()
    {
    }

	void Update()
    {
	}
}
