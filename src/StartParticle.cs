using UnityEngine;

public class StartParticle : MonoBehaviour
{
    public float startTime;
    // Start is called before the first frame update
    void Start()
    {
        // Pre-simulates startTime seconds so the effect begins already running, then keeps
        // playing.
        gameObject.GetComponent<ParticleSystem>().Simulate(startTime);
        gameObject.GetComponent<ParticleSystem>().Play();
    }
}
