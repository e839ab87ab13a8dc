using UnityEngine;

public class AnimatorStop : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Disabling the Animator on start leaves the object in its current pose until something
        // enables the Animator again.
        this.gameObject.GetComponent<Animator>().enabled = false;
    }
}
