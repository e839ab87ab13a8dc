using UnityEngine;

public class StartAnimation : MonoBehaviour
{
    public float Speed;

    // Start is called before the first frame update
    void Start() { gameObject.GetComponent<Animator>().speed = Speed; }
}
