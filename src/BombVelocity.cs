/*
 * Gives the bomb one horizontal push of WindForce in Start; Bomb enables it and sets WindForce.
 */
using UnityEngine;
using UnityEngine.UI;

public class BombVelocity : MonoBehaviour
{

    public Rigidbody2D rb;
    public float WindForce;
    public bool Coef;
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = new Vector3(WindForce, 0, 0);
        
    }
}
