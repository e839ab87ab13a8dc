/*
 * Runs a staged explosion across the level's houses. Every 0.1 s it spawns LevelCreate.Boom at one
 * roof and one house, with indices taken from Houses and HousesRevers at step Count. After 12
 * steps it shows NuclerShadow on the first round only, then either starts another round or, once
 * totalCount reaches EndCount, stops both StopAnimatorPause scripts and disables itself. Once the
 * shadow is nearly opaque or fading, it also freezes both animators, hides this sprite and calls
 * BonusBox.NuclearExplosion.
 */
using UnityEngine;

public class NuclerBoom : MonoBehaviour {

	private LevelCreate levelCreate;
	public float MyTime = 100; 
	
	public int Count;
	public int[] Houses = new int[0];
	public int[] HousesRevers = new int[0];
	public int totalCount;
	public int EndCount = 1;
	public int countShadow;
	
	void Awake()
    {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
    }
	
	private void DestroyUp(int i)
	{
	// A roof with a HouseWall.Next explodes at that piece, otherwise at the roof itself. Each
	// explosion is parented to MainHouses.
	if(levelCreate.NowRoofs[i]!=null)
		{
		if(levelCreate.NowRoofs[i].GetComponent<HouseWall>().Next!=null)
		{
		GameObject g = Instantiate(levelCreate.Boom, levelCreate.NowRoofs[i].GetComponent<HouseWall>().Next.transform.position, levelCreate.NowRoofs[i].GetComponent<HouseWall>().Next.transform.rotation) as GameObject;
		g.transform.parent = levelCreate.MainHouses.transform;
		}
		else
		{
		GameObject g = Instantiate(levelCreate.Boom, levelCreate.NowRoofs[i].transform.position, levelCreate.NowRoofs[i].transform.rotation) as GameObject;
		g.transform.parent = levelCreate.MainHouses.transform;
		}
		}
		}
		
		private void DestroyDown(int i)
	{
	// Inactive houses get no explosion.
	if(levelCreate.Houses[i].activeSelf)
		{
		if(levelCreate.Houses[i].GetComponent<HouseWall>().First!=null)
		{
		GameObject g = Instantiate(levelCreate.Boom, levelCreate.Houses[i].GetComponent<HouseWall>().First.transform.position, levelCreate.Houses[i].GetComponent<HouseWall>().First.transform.rotation) as GameObject;
		g.transform.parent = levelCreate.MainHouses.transform;
		}
		else
		{
		GameObject g = Instantiate(levelCreate.Boom, levelCreate.Houses[i].transform.position, levelCreate.Houses[i].transform.rotation) as GameObject;
		g.transform.parent = levelCreate.MainHouses.transform;
		}
		}
		}
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
		if(levelCreate.NuclerShadow.activeSelf)
		{
			if(levelCreate.NuclerShadow.GetComponent<Disappearance>().See>0.9f || levelCreate.NuclerShadow.GetComponent<Disappearance>().Off)
			{
			levelCreate.MainHouses.GetComponent<StopAnimatorPause>().enabled = false;
			levelCreate.BackGround.GetComponent<StopAnimatorPause>().enabled = false;
			
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
			gameObject.GetComponent<BonusBox>().NuclearExplosion();
			
			
			
			
			levelCreate.MainHouses.GetComponent<Animator>().enabled = false;
			levelCreate.BackGround.GetComponent<Animator>().enabled = false;
			// Disabling does not end this Update, so the timer below can still fire one more step
			// this frame.
			gameObject.GetComponent<NuclerBoom>().enabled = false;
			}
		}
		
		
		
	MyTime -= Time.deltaTime;	
	
	
	// There is at most one step per frame. Both index arrays need at least 12 entries.
	if(MyTime<99.9f)
	{
		MyTime = 100; 
		
		DestroyUp(Houses[Count]);
		DestroyDown(HousesRevers[Count]);
		Count +=1;
		
		if(Count>=12)
		{
		if(countShadow==0)
			{
			levelCreate.NuclerShadow.SetActive(true);
			}
			
		// With EndCount 1 there are two rounds, 24 steps, about 2.4 s. After round one, totalCount
		// and countShadow both become 1, so the shadow appears only then and round two ends the
		// sequence.
		if(totalCount>=EndCount)
		{
		levelCreate.MainHouses.GetComponent<StopAnimatorPause>().enabled = false;
		levelCreate.BackGround.GetComponent<StopAnimatorPause>().enabled = false;
		gameObject.GetComponent<NuclerBoom>().enabled = false;
		}
		else
		{
		Count = 0;
		totalCount ++;
		countShadow ++;
		}
		}
	}
	

	
	
	}
}
