/*
 * Runs one bonus pickup from activation to cleanup against the level state held by the LevelCreate
 * component on the object named Level. At Start, NumBonus turns on one effect flag. FixedUpdate
 * then drives that flag through a timeline kept in MyTime, which counts down from 100 in unpaused
 * physics steps. Each effect fires its steps once at set thresholds and finishes below 96 by
 * resetting MyTime, hiding the box and clearing LevelCreate.NowBonus and Bonus_go. The public
 * DestroyLine, RecoveryLine and NuclearExplosion methods edit the per-slot LevelCreate arrays
 * (Houses, NowRoofs, NowFlame, TotalNumberRange) and the wall counters that the effects also use.
 */
using UnityEngine;

public class BonusBox : MonoBehaviour {

	/// <summary>
	/// Index into LevelCreate.Houses that NuclearExplosion uses as the spawn point for every
	/// General it creates, whichever slot it is processing.
	/// </summary>
	public int  PositionBox ;

	[Tooltip ("")]
	public bool TipeOfBonus;

	[Tooltip ("")]
	public GameObject PrefFire;

	[Tooltip ("")]
	public GameObject ShipUp;

	[Tooltip ("")]
	public GameObject ShipDown;

	/// <summary>
	/// Holds the object spawned by the running bonus (spy ray, engineer crew, whirlwind or magnet
	/// ray) so later thresholds can animate, hide or destroy it; each spawn overwrites it.
	/// </summary>
	[Tooltip ("")]
	public GameObject NowBonusObject;//отслежение текущих объектов(призраки,спутники и тп)

	[Tooltip ("")]
	public GameObject Enginn;
	/// <summary>
	/// Its local y position decides whether Whirlwind lifts the ship and which lift animation
	/// plays.
	/// </summary>
	[Tooltip ("")]
	public GameObject Ship;
	/// <summary>
	/// Prefab spawned by Napalm and Earthquake; each copy gets this box as BoxBonus, its bonus flag
	/// and its own end time.
	/// </summary>
	[Tooltip ("")]
	public GameObject SlowDestruction;



	/// <summary>
	/// Bonus number from 0 to 10, read by BonusActiv at Start; other values turn on no effect, but
	/// they are still written to PlayerPrefs while present_box is 0.
	/// </summary>
	[Tooltip ("")]
	public int NumBonus;


	//активация бонуса
	[Tooltip ("")]
	public bool SpySatelliteRun;

	/// <summary>
	/// Set by bonus 0; FixedUpdate then calls BonusActiv again with the current NumBonus and clears
	/// this flag, so a number changed after Start takes effect on the next physics step.
	/// </summary>
	[Tooltip ("")]
	public bool	Go;
	[Tooltip ("")]
	public bool SpySatellite;
	[Tooltip ("")]
	public bool Earthquake;
	[Tooltip ("Запуск звука")]
	public bool EarthquakeAudio;
	[Tooltip ("")]
	public bool NuclearBomb;
	[Tooltip ("")]
	public bool Shield;
	[Tooltip ("")]
	public bool MegaEngineers;
	[Tooltip ("")]
	public bool Napalm;
	[Tooltip ("")]
	public bool SoundNapalm;
	[Tooltip ("")]
	public bool Replay;
	[Tooltip ("")]
	public bool ReplayAudio;//запуск звука
	[Tooltip ("")]
	public bool Engineers;
	[Tooltip ("")]
	public bool Whirlwind;
	[Tooltip ("")]
	public bool WhirlwindAudio;
	[Tooltip ("")]
	public bool Magnet;
	[Tooltip ("")]
	public bool MagnetAudio;

	/// <summary>
	/// This flag, the other ..._Go, ...Audio, LM_ and SpySatelliteRun flags, and Up and Down are
	/// one-shot guards: FixedUpdate sets each one when its step runs, and nothing in this class
	/// clears them, so each step runs at most once per box unless they are reset elsewhere.
	/// </summary>
	[Tooltip ("")]
	public bool Whirlwind_pref_Up;

	[Tooltip ("")]
	public bool Whirlwind_pref_Down;
	//движение бонуса
	[Tooltip ("")]
	public bool Engineers_Go;
	[Tooltip ("")]
	public bool Napalm_Go;
	[Tooltip ("")]
	public bool Earthquake_Go;
	[Tooltip ("")]
	public bool Nuclear_Go;
	[Tooltip ("")]
	public bool NuclerShadow_Go;
	[Tooltip ("")]
	public int Test;
	[Tooltip ("")]
	public bool LM_Up;
	[Tooltip ("")]
	public bool LM_Down;

	[Tooltip ("")]
	public GameObject MyShip;

	/// <summary>
	/// Set only once the ship is actually lifted, so the Whirlwind lift check repeats every step
	/// until that happens or the bonus ends.
	/// </summary>
	[Tooltip ("")]
	public bool Up;
	[Tooltip ("")]
	public bool Down;
	/// <summary>
	/// Result of AchievBox: true only when every bonus key from 1 through 10 is marked as used.
	/// </summary>
	public bool testBonusBox;
	/// <summary>
	/// Shared level state, looked up in Awake so it is ready before Start calls BonusActiv.
	/// </summary>
	private LevelCreate levelCreate;

	/// <summary>
	/// Each active effect subtracts Time.fixedDeltaTime per unpaused step, so a bonus lasts about
	/// four seconds of unpaused time from 100 to below 96; if two effect flags were true together,
	/// the timer would fall twice as fast.
	/// </summary>
	[Tooltip ("")]
	public float MyTime=100;//начальное значение таймера жизни бонуса



	// Use this for initialization
	void Awake () {
		// Needs an object named Level that carries a LevelCreate component; the rest of the class
		// uses levelCreate without checking it.
		levelCreate=GameObject.Find("Level").GetComponent<LevelCreate> ();
	}
	void Start () {	
		BonusActiv (NumBonus);
	}

	void AchievBox(){
		// Stops at the first key not equal to 1 and leaves testBonusBox false; key 0 is never
		// read, so bonus 0 does not count toward the achievement.
		for (int i = 1; i<11;i++)
		{ if (PlayerPrefs.GetInt("_bonusActive"+i)==1)
			{																			  																															
				testBonusBox=true;
			} else{testBonusBox=false;break;} }
		if (testBonusBox) {
			// Passes the achievement text picked by the saved language index _MyLang, together
			// with the present_box key.
			levelCreate.ActiveAchiv(levelCreate.A_PresentBox[PlayerPrefs.GetInt("_MyLang")],"present_box");
		}		
	}




	void BonusActiv(int numBonus)//первоначальная активация бонуса
	{ShipUp=MyShip.GetComponent<Aircraft>().ShipUp;
		ShipDown=MyShip.GetComponent<Aircraft>().ShipDown;
		// Once present_box is nonzero, usage is no longer recorded and the achievement is not
		// checked again.
		if (PlayerPrefs.GetInt ("present_box")==0) 
		{PlayerPrefs.SetInt ("_bonusActive"+numBonus,1);		
			AchievBox();}
		// For example, NumBonus 3 sets Earthquake and 0 sets Go; there is no default branch.
		switch (numBonus)
		{case 0:			
			Go=true;
			break;
		case 1: Napalm=true;
			break;
		case 2:	Whirlwind=true;
			break;
		case 3:	Earthquake=true;
			break;
		case 4:	NuclearBomb=true;
			break;
		case 5: Shield=true;
			break;
		case 6:	Engineers=true;
			break;
		case 7:	Magnet=true;
			break;
		case 8:MegaEngineers=true;
			break;
		case 9:	Replay=true;
			break;			
		case 10:SpySatellite=true;
			break;
		}
	}

	/// <summary>
	/// Called when Replay finishes; sets LevelCreate.Reload.
	/// </summary>
	void NewReload(){levelCreate.Reload=true;
		Debug.Log("Reload");
	}



	//попадание бомбы
	public void NuclearExplosion()
	{Debug.Log("NuclearExplosion");
		// Rebuilds AllHouses from NowAllHouses and counts one hit, then processes slots 0 to 11,
		// hiding houses and roofs and clearing every slot's roof and range entries.
		levelCreate.AllHouses=levelCreate.NowAllHouses;
		levelCreate.CountHit(true,true);
		for (int i = 0;i<12;i++)
		{//попадание в дом
			// The Unity object test fails only for null or destroyed houses; a house that is
			// deactivated but still exists takes this branch.
			if (levelCreate.Houses[i])
			{//общае
				// Spawns a General only when none is pending and the TotalNumGeneral countdown is
				// under 20. The decrement is overwritten by the reset to 100, and because
				// timeToGeneral becomes true, later checks in this loop are skipped unless
				// something clears it meanwhile.
				if (!levelCreate.timeToGeneral && levelCreate.TotalNumGeneral<20){levelCreate.TotalNumGeneral--;
					Debug.Log("General 0");
					// The position comes from Houses[PositionBox], not from the current slot i.
					GameObject General= Instantiate(levelCreate.General,levelCreate.Houses[PositionBox].transform.position,levelCreate.Houses[PositionBox].transform.rotation) as GameObject;
					General.transform.parent=levelCreate.MainHouses.transform;
					levelCreate.Gen=General.GetComponent<SubmitGO>().Next;
					levelCreate.timeToGeneral=true;
					General.GetComponent<SubmitGO>().Next.GetComponent<General>().Ship=MyShip;
					levelCreate.TotalNumGeneral=100;}

				// Roof and house are hidden only when the roof still exists and is active.
				if (levelCreate.NowRoofs[i] && levelCreate.NowRoofs[i].activeSelf) {levelCreate.NowRoofs[i].SetActive(false);levelCreate.Houses[i].SetActive(false);
					//общий код

					if (!levelCreate.timeToGeneral && levelCreate.TotalNumGeneral<20){levelCreate.TotalNumGeneral--;
						Debug.Log("General 1");
						GameObject General= Instantiate(levelCreate.General,levelCreate.Houses[PositionBox].transform.position,levelCreate.Houses[PositionBox].transform.rotation) as GameObject;
						General.transform.parent=levelCreate.MainHouses.transform;
						levelCreate.Gen=General.GetComponent<SubmitGO>().Next;
						levelCreate.timeToGeneral=true;
						General.GetComponent<SubmitGO>().Next.GetComponent<General>().Ship=MyShip;
						levelCreate.TotalNumGeneral=100;}
				}}//попадание в разрушенный дом
			else{if (levelCreate.NowRoofs[i]!=null && levelCreate.NowRoofs[i]){Debug.Log("NowRoofs");
				levelCreate.NowRoofs[i].SetActive(false);
				levelCreate.NowRoofs[i]=null;
				levelCreate.TotalNumberRange[i]=null;
				levelCreate.NowRoofs[i]=null;
				levelCreate.TotalNumGeneral--;
				//общий код

				if (!levelCreate.timeToGeneral && levelCreate.TotalNumGeneral<20){
					Debug.Log("General 2");
					levelCreate.TotalNumGeneral--;}




			}}
			// Clears every slot's roof and range entries whichever branch ran; NowFlame is left as
			// it is.
			levelCreate.NowRoofs[i]=null;
			levelCreate.TotalNumberRange[i]=null;
			levelCreate.NowRoofs[i]=null;
		}//конец фора
	}//конец функции


	//Шпионский спутник
	void SpySatellite_atack()
	{levelCreate.TotalNumGeneral--;
		// Picks the slot with a roof whose house has the most walls. The strict comparison keeps
		// the lowest index on ties, and index 0 is used when no count is above zero.
		int FirstHouse=0;
		int MaxHouse=0;
		int HouseNow=0;
		for (int i = 0;i<12;i++)//проверяем их ис€ны и наличие домов на всей карте и определ€ем что у кого больше продукт вычитаемого
		{if (levelCreate.NowRoofs[i]!=null){HouseNow=levelCreate.Houses[i].GetComponent<House>().WallThisHouse;if (HouseNow>MaxHouse){MaxHouse=HouseNow;FirstHouse=i;}}
		}Debug.Log ("tempFirst = "+MaxHouse);
		Debug.Log ("tempLast = "+HouseNow);


		///выбросить луч на lives
		levelCreate.AudioEcho[1].GetComponent<AudioSource>().clip=levelCreate.MusicObject.GetComponent<MusicGame>().Laser;
		levelCreate.AudioEcho[1].GetComponent<AudioSource>().volume=PlayerPrefs.GetFloat("_SoundVolume");
		levelCreate.AudioEcho[1].GetComponent<AudioSource>().Play();
		// The ray appears at the chosen house and is kept in NowBonusObject, so FixedUpdate
		// animates it below 97 and hides it below 96.
		GameObject Ray= Instantiate(levelCreate.Ray,levelCreate.Houses[FirstHouse].transform.position,levelCreate.Houses[FirstHouse].transform.rotation) as GameObject;
		Ray.transform.parent=levelCreate.MainHouses.transform;
		NowBonusObject=Ray;
		// Example: slots 0 to 2 hold 2, 5 and 3 walls, so slot 1 is chosen; Number_of_wall drops
		// by 5, and AllHouses grows by the same 5 read from the house before it is hidden.
		levelCreate.Number_of_wall=levelCreate.Number_of_wall-MaxHouse;
		levelCreate.NowRoofs[FirstHouse].SetActive(false);
		levelCreate.AllHouses+=levelCreate.Houses[FirstHouse].GetComponent<House>().WallThisHouse;
		levelCreate.Houses[FirstHouse].SetActive(false);
		levelCreate.NowRoofs[FirstHouse]=null;
		levelCreate.TotalNumberRange[FirstHouse]=null;
		levelCreate.NowFlame[FirstHouse]=null;
	}

	//Щит (активируем защитные барьеры-защита только на определенное время)
	void Shield_B()
	{for (int i = 0;i<12;i++)
		{if (levelCreate.NowRoofs[i]!=null)
			{GameObject Barrier= Instantiate(levelCreate.Barrier,levelCreate.NowRoofs[i].transform.position,levelCreate.NowRoofs[i].transform.rotation) as GameObject;
				// One Barrier per remaining roof in slots 0 to 11, placed at the roof and parented
				// to MainHouses; nothing here removes it.
				Barrier.transform.parent=levelCreate.MainHouses.transform;}}
	}



	//поражение части участка уничтожение 1 блока части стены
	public void DestroyLine(int i)
	{if (levelCreate.NowRoofs[i]!=null)
		{levelCreate.Houses[levelCreate.NowRoofs[i].GetComponent<HouseWall>().NumberRange].GetComponent<House>().WallThisHouse--;
			if (levelCreate.NowRoofs[i].GetComponent<HouseWall>().Next)
			{
				// When a segment remains below, an explosion and a new fire appear at that
				// segment's position.
				GameObject Boom0= Instantiate(levelCreate.Boom,levelCreate.NowRoofs[i].GetComponent<HouseWall>().Next.transform.position,levelCreate.NowRoofs[i].GetComponent<HouseWall>().Next.transform.rotation) as GameObject;
				Boom0.transform.parent=levelCreate.MainHouses.transform;
				//общий код
				GameObject NewFire = Instantiate(levelCreate.PrefFire,levelCreate.NowRoofs[i].GetComponent<HouseWall>().Next.transform.position,levelCreate.NowRoofs[i].GetComponent<HouseWall>().Next.transform.rotation) as GameObject;
				NewFire.transform.parent=levelCreate.MainHouses.transform;
				// The new fire keeps the hidden roof in First and the removed segment in
				// HiddenWall so RecoveryLine can restore both; its floor is one lower, so a roof
				// on floor 3 gives a fire on floor 2.
				NewFire.GetComponent<HouseWall>().First=levelCreate.NowRoofs[i];//возможно следующий ход строчки
				NewFire.GetComponent<HouseWall>().MyFloor=levelCreate.NowRoofs[i].GetComponent<HouseWall>().MyFloor-1;
				NewFire.GetComponent<HouseWall>().NumberRange=levelCreate.NowRoofs[i].GetComponent<HouseWall>().NumberRange;
				NewFire.GetComponent<HouseWall>().HiddenWall=levelCreate.NowRoofs[i].GetComponent<HouseWall>().Next;
				NewFire.GetComponent<HouseWall>().Next=NewFire.GetComponent<HouseWall>().HiddenWall.GetComponent<HouseWall>().Next;//возможно следующий ход строчки
				levelCreate.NowFlame[NewFire.GetComponent<HouseWall>().NumberRange]=NewFire;

				// Repeats the Next link; when the removed segment had nothing below it, the fire
				// is marked root instead.
				if (levelCreate.NowRoofs[i].GetComponent<HouseWall>().Next) {if (levelCreate.NowRoofs[i].GetComponent<HouseWall>().Next.GetComponent<HouseWall>().Next!=null)
					{NewFire.GetComponent<HouseWall>().Next=levelCreate.NowRoofs[i].GetComponent<HouseWall>().Next.GetComponent<HouseWall>().Next;
					}else {NewFire.GetComponent<HouseWall>().root = true;}}

				// Segment and old roof are only deactivated, not destroyed, because the fire still
				// refers to them.
				levelCreate.NowRoofs[i].GetComponent<HouseWall>().Next.SetActive(false);
				levelCreate.NowRoofs[i].SetActive(false);

				// The fire becomes the slot's roof, so the next hit on this slot starts from it.
				levelCreate.NowRoofs[NewFire.GetComponent<HouseWall>().NumberRange]=NewFire; //возможно следующий ход строчки      
				levelCreate.Number_of_wall--;
			}else {
				// Last segment hit: the countdown drops, and only at exactly 0 (for example from
				// 1) a General spawns at Houses[i] and the countdown restarts at 100.
				levelCreate.TotalNumGeneral--;

				if (levelCreate.TotalNumGeneral==0)
				{
					GameObject General= Instantiate(levelCreate.General,levelCreate.Houses[i].transform.position,levelCreate.Houses[i].transform.rotation) as GameObject;
					General.transform.parent=levelCreate.MainHouses.transform;
					levelCreate.Gen=General.GetComponent<SubmitGO>().Next;
					levelCreate.timeToGeneral=true;
					General.GetComponent<SubmitGO>().Next.GetComponent<General>().Ship=MyShip;
					levelCreate.TotalNumGeneral=100;
				}
				// The slot is emptied in all three arrays, so later hits and RecoveryLine do
				// nothing here.
				levelCreate.NowRoofs[i].SetActive(false);
				levelCreate.NowRoofs[i]=null;
				levelCreate.TotalNumberRange[i]=null;
				levelCreate.NowFlame[i]=null;
			}
			// Counts the hit after either path.
			levelCreate.CountHit(true,true);
		}
	}



	//Восстановление разбитого участка до исходного состояния
	public void RecoveryLine(int i)
	{if (levelCreate.NowFlame[i]) {levelCreate.Houses[levelCreate.NowFlame[i].GetComponent<HouseWall>().NumberRange].GetComponent<House>().WallThisHouse++;
			// Recovery needs First, the roof hidden by the step being undone; AllHouses drops by
			// one when it is found.
			if (levelCreate.NowFlame[i].GetComponent<HouseWall>().First){levelCreate.AllHouses--;
				//общий код, а в д¤и-строчка новый код
				GameObject OldFire=levelCreate.NowFlame[i];
				// Glavn and the hidden segment are reactivated, and the replacement fire is placed
				// at Glavn's position.
				levelCreate.NowFlame[i].GetComponent<HouseWall>().First.SetActive(true);//+новая строка
				//общий код
				GameObject Glavn=levelCreate.NowFlame[i].GetComponent<HouseWall>().First;
				levelCreate.NowFlame[i].GetComponent<HouseWall>().HiddenWall.SetActive(true);
				GameObject NewFire = Instantiate(levelCreate.PrefFire,Glavn.transform.position,Glavn.transform.rotation) as GameObject;
				NewFire.transform.parent=levelCreate.MainHouses.transform;
				// Weather value 2 turns on Rain in the new fire's Smoke component.
				if (levelCreate.Weather==2){NewFire.GetComponent<Smoke>().Rain = true;} 

				// Links are copied from Glavn so the chain steps back one level; Glavn's own First
				// is null when it was the original roof, which stops any further recovery of that
				// chain.
				NewFire.GetComponent<HouseWall>().First=Glavn.GetComponent<HouseWall>().First;//возможно следующий ход строчки
				// The floor is taken from the current roof plus one, so floor 2 becomes 3.
				NewFire.GetComponent<HouseWall>().MyFloor=levelCreate.NowRoofs[i].GetComponent<HouseWall>().MyFloor+1;
				NewFire.GetComponent<HouseWall>().NumberRange=Glavn.GetComponent<HouseWall>().NumberRange;
				NewFire.GetComponent<HouseWall>().HiddenWall=Glavn.GetComponent<HouseWall>().HiddenWall;
				NewFire.GetComponent<HouseWall>().Next=Glavn.GetComponent<HouseWall>().Next;

				// Registers the fire as both flame and roof of its slot, as DestroyLine does.
				levelCreate.NowFlame[NewFire.GetComponent<HouseWall>().NumberRange]=NewFire;
				levelCreate.NowRoofs[NewFire.GetComponent<HouseWall>().NumberRange]=NewFire; //возможно следующий ход строчки      
				levelCreate.Number_of_wall++;
				// Glavn ends up inactive after being activated above, and the fire it replaced is
				// hidden.
				Glavn.SetActive(false);OldFire.SetActive(false);
			}
		}

	}



	void FixedUpdate () {
		// The box animator stops with the level pause and restarts only while a bonus is running.
		if (gameObject.GetComponent<Animator> ().enabled && levelCreate.Pause) {gameObject.GetComponent<Animator>().enabled=false;} 
		else
		{if ((levelCreate.NowBonus)&&(!gameObject.GetComponent<Animator> ().enabled)&&(!levelCreate.Pause)) {gameObject.GetComponent<Animator>().enabled=true;}
		}
		if (Go) {BonusActiv(NumBonus);Go=false;}


		//одновременная работа всех видов бонуса
		if (NuclearBomb){//бомба
			// Nuclear timeline: on the first unpaused step the collider turns off, the sound plays
			// and the bomb drops from the ship's centre point.
			if (!levelCreate.Pause) {MyTime-=Time.fixedDeltaTime;}//время
			if ((!Nuclear_Go)&&(MyTime<100)) {gameObject.GetComponent<BoxCollider2D>().enabled=false;Nuclear_Go=true;
				levelCreate.AudioEcho[1].GetComponent<AudioSource>().clip=levelCreate.MusicObject.GetComponent<MusicGame>().NuclerBoom;
				levelCreate.AudioEcho[1].GetComponent<AudioSource>().volume=PlayerPrefs.GetFloat("_SoundVolume");
				levelCreate.AudioEcho[1].GetComponent<AudioSource>().Play();
				// The bomb's MyTimer gets EndTime 94.
				GameObject Nuclear= Instantiate(levelCreate.NuclerBomb,MyShip.GetComponent<Aircraft>().CentrPref.transform.position,MyShip.GetComponent<Aircraft>().CentrPref.transform.rotation) as GameObject;Nuclear.GetComponent<MyTimer>().EndTime=94;} //падение бомбы
			// Below 99.5, MainHouses and BackGround animators start, StopAnimatorPause is enabled
			// only on MainHouses, and NuclerBoom on this object is enabled.
			if ((!NuclerShadow_Go)&&(MyTime<99.5)) {
				levelCreate.MainHouses.GetComponent<Animator>().enabled=true;
				levelCreate.BackGround.GetComponent<Animator>().enabled=true;
				levelCreate.MainHouses.GetComponent<StopAnimatorPause>().enabled=true;NuclerShadow_Go=true;
				GetComponent<NuclerBoom>().enabled=true;
			}
			//общие коды
			if (MyTime<96){levelCreate.Bonus_go=false;
				MyShip.GetComponent<Animator>().enabled=true;MyTime=100;
				levelCreate.MainHouses.GetComponent<StopAnimatorPause>().enabled=false;
				levelCreate.BackGround.GetComponent<StopAnimatorPause>().enabled=false;
				levelCreate.MainHouses.GetComponent<Animator>().enabled=false;
				levelCreate.BackGround.GetComponent<Animator>().enabled=false;
				gameObject.SetActive(false);
				levelCreate.NowBonus=false;NuclearBomb=false;}}
		//перезарядка Взрывной бомбы
		if (Replay){
			// Replay: on the first step the collider turns off, NowBonusReload is set and the
			// reload sound plays.
			if (!levelCreate.Pause) {MyTime-=Time.fixedDeltaTime;}//время
			if ((!ReplayAudio)&&(MyTime<100)) {gameObject.GetComponent<BoxCollider2D>().enabled=false;levelCreate.NowBonusReload=true;ReplayAudio=true;
				levelCreate.AudioEcho[1].GetComponent<AudioSource>().clip=levelCreate.MusicObject.GetComponent<MusicGame>().reloading;
				levelCreate.AudioEcho[1].GetComponent<AudioSource>().volume=PlayerPrefs.GetFloat("_SoundVolume");
				levelCreate.AudioEcho[1].GetComponent<AudioSource>().Play();}

			//общий код
			if (MyTime<96){NewReload();levelCreate.Bonus_go=false;
				MyShip.GetComponent<Animator>().enabled=true;MyTime=100;gameObject.SetActive(false);levelCreate.NowBonus=false;
				//Дополнительный код для Replay
				levelCreate.AudioEcho[1].GetComponent<AudioSource>().clip=null;
				Replay=false;}}
		//Шпионский спутник
		if (SpySatellite){
			// Spy satellite: the attack runs once on the first step.
			if (!levelCreate.Pause) {MyTime-=Time.fixedDeltaTime;}//время
			if ((!SpySatelliteRun)&&(MyTime<100)) {gameObject.GetComponent<BoxCollider2D>().enabled=false;SpySatelliteRun=true;
				SpySatellite_atack();
			}


			//удаление Ray до попадания
			if (MyTime<97){NowBonusObject.GetComponent<Animator>().enabled=true;}
			if (MyTime<96){NowBonusObject.SetActive(false);levelCreate.Bonus_go=false;MyShip.GetComponent<Animator>().enabled=true;
				MyTime=100;
				gameObject.SetActive(false);
				levelCreate.NowBonus=false;levelCreate.AudioEcho[1].GetComponent<AudioSource>().clip=null;
				SpySatellite=false;}}
		//Щит
		if (Shield){
			// Shield does all its work on the first step below 99, about one second of unpaused
			// time, rather than waiting for 96.
			if (!levelCreate.Pause) {MyTime-=Time.fixedDeltaTime;}//время
			//нанесение поражений по всей линии
			if (MyTime<99){
				gameObject.GetComponent<BoxCollider2D>().enabled=false;
				Shield_B();
				levelCreate.Bonus_go=false;
				MyShip.GetComponent<Animator>().enabled=true;
				MyTime=100;
				gameObject.SetActive(false);
				levelCreate.NowBonus=false;Shield =false;}}
		//Напалм (кладем пожар маленький на линию к рядом стоящим домам Активный до следующего попадания на одну линию, работает через SlowDestruction )
		if (Napalm){
			// Napalm: the sound plays on the first step; below 98 the box sprite hides and a
			// SlowDestruction copy starts with Napalm set and MyTimerEnd 98.
			if (!levelCreate.Pause) {MyTime-=Time.fixedDeltaTime;} //время
			if ((!SoundNapalm)&&(MyTime<100)) {gameObject.GetComponent<BoxCollider2D>().enabled=false;SoundNapalm=true;
				levelCreate.AudioEcho[1].GetComponent<AudioSource>().clip=levelCreate.MusicObject.GetComponent<MusicGame>().napalm;
				levelCreate.AudioEcho[1].GetComponent<AudioSource>().volume=PlayerPrefs.GetFloat("_SoundVolume");
				levelCreate.AudioEcho[1].GetComponent<AudioSource>().Play();
			}

			if ((!Napalm_Go)&&(MyTime<98)) {Napalm_Go=true;
				gameObject.GetComponent<SpriteRenderer>().enabled=false;
				//код медленного разрушения для Напалма
				GameObject Destruction= Instantiate(SlowDestruction,MyShip.GetComponent<Aircraft>().CentrPref.transform.position,MyShip.GetComponent<Aircraft>().CentrPref.transform.rotation) as GameObject;Destruction.GetComponent<SlowDestruction>().BoxBonus=gameObject;Destruction.GetComponent<SlowDestruction>().Napalm=true;Destruction.GetComponent<SlowDestruction>().MyTimerEnd=98;}
			if (MyTime<96){levelCreate.Bonus_go=false;
				MyShip.GetComponent<Animator>().enabled=true;MyTime=100;gameObject.SetActive(false);levelCreate.NowBonus=false;
				Napalm =false;}}
		//Землетрисение-активирует анимации трясения основного мира и NowBonus задний план+ активация SlowDestruction с условиями Earthquake
		if (Earthquake){if (!levelCreate.Pause) {MyTime-=Time.fixedDeltaTime;} //время
			if ((!EarthquakeAudio)&&(MyTime<100)) {gameObject.GetComponent<BoxCollider2D>().enabled=false;EarthquakeAudio=true;
				levelCreate.AudioEcho[1].GetComponent<AudioSource>().clip=levelCreate.MusicObject.GetComponent<MusicGame>().zemletryas;
				levelCreate.AudioEcho[1].GetComponent<AudioSource>().volume=PlayerPrefs.GetFloat("_SoundVolume");
				levelCreate.AudioEcho[1].GetComponent<AudioSource>().Play();
			}
			if ((!Earthquake_Go)&&(MyTime<98)) {Earthquake_Go=true;
				gameObject.GetComponent<SpriteRenderer>().enabled=false;
				//анимация землетрисения и задник планеты
				levelCreate.MainHouses.GetComponent<Animator>().enabled=true;
				levelCreate.MainHouses.GetComponent<StopAnimatorPause>().enabled=true;
				levelCreate.BackGround.GetComponent<Animator>().enabled=true;
				levelCreate.BackGround.GetComponent<StopAnimatorPause>().enabled=true;//часть
				//код медленного разрушения для Землетриясения
				GameObject Destruction= Instantiate(SlowDestruction,MyShip.GetComponent<Aircraft>().CentrPref.transform.position,MyShip.GetComponent<Aircraft>().CentrPref.transform.rotation) as GameObject;Destruction.GetComponent<SlowDestruction>().BoxBonus=gameObject;Destruction.GetComponent<SlowDestruction>().Earthquake=true;Destruction.GetComponent<SlowDestruction>().MyTimerEnd=97.5f;}
			if (MyTime<96){levelCreate.Bonus_go=false;
				MyShip.GetComponent<Animator>().enabled=true;MyTime=100;gameObject.SetActive(false);levelCreate.NowBonus=false;
				levelCreate.MainHouses.GetComponent<Animator>().enabled=false;
				levelCreate.MainHouses.GetComponent<StopAnimatorPause>().enabled=false;			
				levelCreate.BackGround.GetComponent<Animator>().enabled=false;
				levelCreate.BackGround.GetComponent<StopAnimatorPause>().enabled=false;
				Earthquake=false;}}
		//Инженеры перестраивают линию полностью(линия любого уровня повреждений становится невредимой)
		if (Engineers){
			// Engineers: the crew's Engineers component, reached through SubmitGO.Next, gets this
			// box; the sprite hides below 99.5 and the crew is destroyed below 96.
			if (!levelCreate.Pause) {MyTime-=Time.fixedDeltaTime;}//время
			if ((!Engineers_Go)&&(MyTime<100)) {gameObject.GetComponent<BoxCollider2D>().enabled=false;
				GameObject Crew= Instantiate(levelCreate.Engineers,MyShip.GetComponent<Aircraft>().CentrPref.transform.position,MyShip.GetComponent<Aircraft>().CentrPref.transform.rotation) as GameObject;
				Engineers_Go=true;
				Crew.GetComponent<SubmitGO>().Next.GetComponent<Engineers>().BonusBox=gameObject;
				NowBonusObject=Crew;
			}

			if (MyTime<99.5f){
				gameObject.GetComponent<SpriteRenderer>().enabled=false;
			}
			if (MyTime<96){levelCreate.Bonus_go=false;
				MyShip.GetComponent<Animator>().enabled=true;MyTime=100;
				Destroy(NowBonusObject);gameObject.SetActive(false);levelCreate.NowBonus=false;Engineers=false;}}




		//Инженеры перестраивают ВСЕ линии полностью(линия любого уровня повреждений становится невредимой)
		if (MegaEngineers){
			// Uses the MegaEngineers crew prefab but shares the Engineers_Go guard with Engineers;
			// this crew is not destroyed at the finish.
			if (!levelCreate.Pause) {MyTime-=Time.fixedDeltaTime;}//время
			if ((!Engineers_Go)&&(MyTime<100)) {gameObject.GetComponent<BoxCollider2D>().enabled=false;
				GameObject Crew= Instantiate(levelCreate.MegaEngineers,MyShip.GetComponent<Aircraft>().CentrPref.transform.position,MyShip.GetComponent<Aircraft>().CentrPref.transform.rotation) as GameObject;
				Engineers_Go=true;Crew.GetComponent<SubmitGO>().Next.GetComponent<Engineers>().BonusBox=gameObject;NowBonusObject=Crew;
			}

			if (MyTime<99.5f){gameObject.GetComponent<SpriteRenderer>().enabled=false;}
			if (MyTime<96){levelCreate.Bonus_go=false;
				MyShip.GetComponent<Animator>().enabled=true;MyTime=100;gameObject.SetActive(false);levelCreate.NowBonus=false;MegaEngineers=false;}}


		//Вихрь(анимация вихря под кораблем
		if (Whirlwind){
			// Whirlwind: the sound plays and the whirl prefab spawns at the ship centre, with
			// MyTimer EndTime 95 and Bonus set.
			if (!levelCreate.Pause) {MyTime-=Time.fixedDeltaTime;}//время
			if ((!Whirlwind_pref_Up)&&(MyTime<100)) {gameObject.GetComponent<BoxCollider2D>().enabled=false;
				levelCreate.AudioEcho[1].GetComponent<AudioSource>().clip=levelCreate.MusicObject.GetComponent<MusicGame>().veter;
				levelCreate.AudioEcho[1].GetComponent<AudioSource>().volume=PlayerPrefs.GetFloat("_SoundVolume");
				levelCreate.AudioEcho[1].GetComponent<AudioSource>().Play();

				GameObject Whirl = Instantiate(MyShip.GetComponent<Aircraft>().Whirlwind,MyShip.GetComponent<Aircraft>().CentrPref.transform.position,MyShip.GetComponent<Aircraft>().CentrPref.transform.rotation) as GameObject;NowBonusObject=Whirl;
				Whirl.GetComponent<MyTimer>().EndTime=95;Whirl.GetComponent<MyTimer>().Bonus=true;Whirlwind_pref_Up=true;
			}


			// Lifts the ship only when its local y is below -0.5, raising NowHeight; y above -1
			// selects Smal, otherwise Large, so -0.7 gives Smal and -1.3 gives Large.
			if ((!Up)&&(MyTime<99)) {
				if (Ship.transform.localPosition.y<-0.5f)
				{levelCreate.MyAir.GetComponent<Aircraft>().NowHeight++;ShipUp.GetComponent<Animator>().enabled=true;
					if (Ship.transform.localPosition.y>-1)
					{ShipUp.GetComponent <Animator>().SetBool ("Smal",true);
					}
					else
					{ShipUp.GetComponent <Animator>().SetBool ("Large",true);}
					Up=true;}
			}


			//работы стрелок
			if ((!Whirlwind_pref_Down)&&(MyTime<98)) {NowBonusObject.GetComponent<SubmitGO>().Next.GetComponent<Animator>().SetBool("Down", true);Whirlwind_pref_Down=true;}//уничтожение таймером

			// The finish turns the ShipUp animator off; the whirl object is not destroyed here.
			if (MyTime<96){levelCreate.Bonus_go=false;
				MyShip.GetComponent<Animator>().enabled=true;ShipUp.GetComponent<Animator>().enabled=false;
				MyTime=100;Whirlwind=false;
				gameObject.SetActive(false);levelCreate.NowBonus=false;}}


		//Магнитный луч (анимация луча под кораблем
		if (Magnet){
			// Magnet: the sound plays and the magnet ray spawns with MyTimer EndTime 95 and Bonus
			// set.
			if (!levelCreate.Pause) {MyTime-=Time.fixedDeltaTime;}//время
			if ((!LM_Up)&&(MyTime<100)) {gameObject.GetComponent<BoxCollider2D>().enabled=false;
				levelCreate.AudioEcho[1].GetComponent<AudioSource>().clip=levelCreate.MusicObject.GetComponent<MusicGame>().magnit;
				levelCreate.AudioEcho[1].GetComponent<AudioSource>().volume=PlayerPrefs.GetFloat("_SoundVolume");
				levelCreate.AudioEcho[1].GetComponent<AudioSource>().Play();


				GameObject MagnetRay = Instantiate(MyShip.GetComponent<Aircraft>().LM,MyShip.GetComponent<Aircraft>().CentrPref.transform.position,MyShip.GetComponent<Aircraft>().CentrPref.transform.rotation) as GameObject;NowBonusObject=MagnetRay;
				MagnetRay.GetComponent<MyTimer>().EndTime=95;MagnetRay.GetComponent<MyTimer>().Bonus=true;LM_Up=true;}

			// The descent animation starts unless the saved _Descentless is nonzero; Down is set
			// in both cases.
			if ((!Down)&&(MyTime<99)) {	if ((!PlayerPrefs.HasKey("_Descentless"))||(PlayerPrefs.GetInt("_Descentless")==0)){ShipDown.GetComponent<Animator>().enabled=true;}; Down=true;}

			// Below 98, NowHeight drops by one and the ray's child animator gets Down.
			if ((!LM_Down)&&(MyTime<98)) {levelCreate.MyAir.GetComponent<Aircraft>().NowHeight--;NowBonusObject.GetComponent<SubmitGO>().Next.GetComponent<Animator>().SetBool("Down", true);LM_Down=true;}//движение стрелки (магнитный луч)
			// The finish turns the ShipDown animator off and destroys the ray before the box is
			// hidden.
			if (MyTime<96){levelCreate.Bonus_go=false;
				MyShip.GetComponent<Animator>().enabled=true;ShipDown.GetComponent<Animator>().enabled=false;
				Destroy(NowBonusObject);
				MyTime=100;Magnet=false;
				gameObject.SetActive(false);levelCreate.NowBonus=false;}}

	}


}
