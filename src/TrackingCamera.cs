/*
 * Smoothly follows Sheep horizontally, offset by speedPos, while the camera x is at most dataPos
 * and the target x exceeds dataPos2; it holds still while LevelCreate.Pause is set.
 */
using UnityEngine;

public class TrackingCamera : MonoBehaviour
{
    public Vector3 pos;
    public float speed;
    public float speedPos;
    public GameObject Sheep;
    public float dataPos = 12.51f;
    public float dataPos2 = -4.75f;
    private LevelCreate levelCreate;

    private void Awake()
    {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
    }

    void Start()
    {
    }

    void Update()
    {
        if (!levelCreate.Pause)
        {
            if (transform.position.x <= dataPos)
            {
                pos = new Vector3(Sheep.transform.position.x + speedPos, transform.position.y, transform.position.z);
                if (pos.x > dataPos2)
                {
                    // Each frame covers deltaTime × speed of the remaining gap; speed 2 at 0.02 s
                    // closes 4% of it.
                    transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime * speed);
                }
            }
        }
    }
}
