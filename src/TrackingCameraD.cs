/*
 * Mirrors TrackingCamera with no pause check: follows Sheep's x plus speedPos only while the
 * camera x is at least dataPos and the target x is below dataPos2.
 */
using UnityEngine;

public class TrackingCameraD : MonoBehaviour
{
    public Vector3 pos;
    public float speed;
    public float speedPos;
    public GameObject Sheep;
    public float dataPos = 12.51f;
    public float dataPos2 = -4.75f;

    void Start()
    {
    }

    void Update()
    {
        if (transform.position.x >= dataPos)
        {
            pos = new Vector3(Sheep.transform.position.x + speedPos, transform.position.y, transform.position.z);
            if (pos.x < dataPos2)
            {
                transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime * speed);
            }
        }
    }
}
