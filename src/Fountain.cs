/*
 * When EndFountain is set, tells the Whale to leave, stops the fountain animation and clears the
 * flag so this runs once.
 */
using UnityEngine;

public class Fountain : MonoBehaviour {
    public GameObject Whale;
    public bool EndFountain;
    // Update is called once per frame
    void Update () {
        if (EndFountain) {
            Whale.GetComponent<Whale> ().Leave = true;
            this.gameObject.GetComponent<Animator> ().SetBool ("Fountain", false);
            EndFountain = false;
        }
    }
}
