/*
 * Moves this object up and to the left every frame until its world y reaches MaxY, and then
 * deactivates it. Start first sets local z to 0 and then records the starting height.
 */
using UnityEngine;

public class PeoplesTop : MonoBehaviour {

    public int MaxSteps = 10;

    public float speed;
    public float speedPosX;
    public float speedPosY;
    public bool RightFoot;
    public GameObject[] Steps;
    public int totalSteps;
    public int totalStepsPref;
    public float startFoot;
    public float nextFoot;
    public float step;
    public Vector3 pos;
    public float MaxY;
    GamePrefabs gamePrefabs;

    void Awake()
    {
        gamePrefabs = GameObject.Find("Prefabs").GetComponent <GamePrefabs>();
    }

    // Use this for initialization
    void Start () {
        this.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y, 0);
        // World y is read after the local z reset, so nextFoot is exactly step above where the
        // object starts.
        startFoot = this.gameObject.transform.position.y;

        nextFoot = startFoot + step;


    }

	// Update is called once per frame
	void Update () {       

        

        if (this.transform.position.y < MaxY)
        {
            pos = new Vector3(this.transform.position.x - speedPosX, this.transform.position.y + speedPosY,  this.transform.position.z);
            // Lerp covers the fraction Time.deltaTime * speed of the offset. For example,
            // speedPosY 1, speed 5 and a 0.02 s frame give 0.1 up per frame, so the speed is tied
            // to frame time.
            this.transform.position =  Vector3.Lerp(this.transform.position, pos, Time.deltaTime * speed);
        }
        else
        {
            // Once the object is inactive, Update stops, so the object stays hidden until
            // something reactivates it.
            this.gameObject.SetActive(false);

        }



    }
}
