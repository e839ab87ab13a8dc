/*
 * Moves a background object steadily right and returns it to StartPoint once its x reaches
 * LastPoint. Start disables it in weather 2 unless it is marked Comet.
 */
using UnityEngine;

public class Bird : MonoBehaviour
{

    public Vector3 pos;
    public float speed;
    public float speedPos;
    public float LastPoint;
    public Vector3 StartPoint;
    private LevelCreate levelCreate;
    public bool Comet;
    void Awake()
    {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
    }

    // Use this for initialization
    void Start()
    {
        if(levelCreate.Weather == 2 && Comet == false)
        {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (levelCreate.Pause == false)
        {
            if (transform.position.x >= LastPoint)
            {
                this.transform.position = StartPoint;
            }
            pos = new Vector3(transform.position.x + speedPos, transform.position.y, transform.position.z);
            // Lerp toward a point speedPos ahead moves speedPos × speed × deltaTime per frame, for
            // example 2 × 0.5 × 0.02 = 0.02 units.
            transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime * speed);
        }
    }
}
