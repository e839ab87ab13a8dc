/*
 * Turns this object to face shipTarget once a start countdown runs out, but only while Ship's x
 * lies strictly between MinX and MaxX. Before Go is set it looks straight at the target. With Go
 * it looks at target_position, which eases toward the target each frame.
 */
using UnityEngine;

public class LookAtAir : MonoBehaviour
{
public GameObject Ship; // кораблик
	
	public bool StartBoss;
	public bool Go;
	public bool DontStart;
	
	public float MyTime;
	public float MinX;
	public float MaxX;
	public float StartTime;
	public float Temp;
	
	
	public Quaternion StartQ;
	
	
	
    public Transform shipTarget; // цель камеры - игрок

   public float speed; // скорость камеры
   public Vector3 target_position; // координаты цели
   public Vector3 T;
	
	
	
	void Start()
	{
	if(DontStart)
	{
	transform.rotation = StartQ;
	}
	}
	
	void Update () 
	{	
	if(!StartBoss)
	{
	MyTime -= Time.deltaTime;
		if(MyTime<StartTime)
		{
		// Once the countdown ends, any Ship x above MinX and below 100 counts as in range.
		MaxX = 100;
		StartQ = transform.rotation;
		StartBoss = true;
		}
	}
	if(!Go && StartBoss)
	{
	if(Ship.transform.position.x>MinX)
	{
	if(Ship.transform.position.x<MaxX)
	{
       target_position = Vector3.Lerp(target_position, shipTarget.position, Time.deltaTime * speed);

        transform.LookAt(shipTarget.position, T);
	}
	}
	}
	
	if(Go)
	{
	if(Ship.transform.position.x>MinX)
	{
	if(Ship.transform.position.x<MaxX)
	{
	
		target_position = Vector3.Lerp(target_position, shipTarget.position, Time.deltaTime * speed);

        transform.LookAt(target_position, T);
	}
	}
	}

    }
}
