using System.Linq;
using UnityEngine;
using Xunit;

// J2: the splash logo and the menu's intro loop of ship and carrier.
public partial class MenuTests
{
	// The splash over the hidden menu ("Main" with Main and FirstPlain, two clouds, the sea sound).
	static LogoDisap Splash()
	{
		Base(1);
		Db();
		Main main = Hidden("Main", typeof(Main), typeof(FirstPlain)).GetComponent<Main>();
		FirstPlain intro = main.GetComponent<FirstPlain>();
		intro.enabled = false;
		intro.MyObject = new[] { Hidden("Object0"), Hidden("Object1"), Hidden("Object2"), Hidden("Object3") };
		intro.Logo = Hidden("MenuLogo");
		LogoDisap logo = Scene.Make("Logo", typeof(SpriteRenderer), typeof(LogoDisap)).GetComponent<LogoDisap>();
		logo._sprite = logo.GetComponent<SpriteRenderer>();
		logo._sprite.color = new Color(1, 1, 1, 0);
		logo.See = 0; logo.On = true; logo.Main = main.gameObject;
		logo.Cloud = new[] { Hidden("Cloud0"), Hidden("Cloud1") };
		logo.SeaSound = Scene.Make("Sea", typeof(AudioSource));
		return logo;
	}

	[Fact]
	public void TheLogoFadesInHoldsAndFadesOutIntoTheMenuAndItsMusic()
	{
		LogoDisap logo = Splash();
				Host.Frame();
		Assert.False(Tune.isPlaying);
		Assert.False(logo.SeaSound.activeSelf);

		Until(() => logo._sprite.color.a >= 1);
		float shown = Time.time;
		Until(() => logo.Main.activeSelf);
		Assert.InRange(Time.time - shown, 1.95f, 2.05f);
		Assert.True(logo.Cloud[1].activeSelf);
		Assert.False(Tune.isPlaying);
		Until(() => !logo.gameObject.activeSelf);

		Assert.Equal(0f, logo._sprite.color.a);
		Assert.True(Tune.isPlaying);
		Assert.Same(music.musicMenu, Tune.clip);
		Assert.Equal(0.5f, Tune.volume);
		Assert.True(logo.SeaSound.activeSelf);
		Assert.Equal(0.25f, Src(logo.SeaSound).volume);
	}

	[Fact]
	public void AnyKeySkipsTheLogoAndStartsTheMenu()
	{
		LogoDisap logo = Splash();
		FirstPlain intro = logo.Main.GetComponent<FirstPlain>();
		Scene.Frames(5);

		Press(KeyCode.Space);

		Assert.False(logo.gameObject.activeSelf);
		Assert.True(logo.Main.activeSelf && logo.Cloud[0].activeSelf && logo.SeaSound.activeSelf);
		Assert.True(Tune.isPlaying);
		Assert.All(intro.MyObject, o => Assert.True(o.activeSelf));
		Assert.True(intro.Logo.activeSelf);
		Assert.True(logo.Main.GetComponent<Main>().TheGameHasBegun);
		Assert.False(intro.enabled);
	}

	[Fact]
	public void AKeyDuringTheFadeOutLeavesTheStartedMusicPlaying()
	{
		LogoDisap logo = Splash();
		Until(() => Tune.isPlaying);
		Scene.Frames(3);
		float time = Tune.time;

		Press(KeyCode.Space);

		Assert.False(logo.gameObject.activeSelf);
		Assert.True(Tune.time > time);
	}

	// The loop: Main's timer sends the ship down to the carrier (take-off sound), the carrier
	// climbs and gives the ship back over the city, it patrols, lands (landing sound) and hands
	// the timer back to Main. Meanwhile FirstPlain shows the menu.
	static Main Loop(GameObject play)
	{
		Main main = Scene.Make("Main", typeof(Main), typeof(FirstPlain)).GetComponent<Main>();
		main.Go = true;
		main.ObjAnimator = new GameObject[3];
		Fill(main).Skirting.SetActive(false);
		main.Logo.SetActive(false);
		foreach (GameObject o in main.ObjAnimator) o.SetActive(false);
		FirstPlain intro = main.GetComponent<FirstPlain>();
		intro.enabled = false; intro.total = 3;
		intro.MyObject = new[] { Hidden("Object0"), Hidden("Object1"), Hidden("Object2") };
		GameObject ship = Scene.Make("Ship", typeof(Animator), typeof(Main_ship_SU), typeof(SUCity));
		ship.transform.position = new Vector3(0, 10);
		main.Ship = ship;
		Main_ship_SU su = ship.GetComponent<Main_ship_SU>();
		su.enabled = false; su.Carrier = true; su.PlayObject = play; su.Main = main.gameObject; su.AnimatorMySU = ship;
		su.speed = 10; su.speedPosY = 1;
		su.Step1 = 8; su.Step2 = 6; su.Step3 = 4; su.Step4 = 3; su.Step5 = 2; su.Step6 = 1;
		su.Big_SU = Hidden("Carrier", typeof(AudioSource), typeof(Big_SU));
		Fill(su).SuTest.transform.position = new Vector3(0, 5);
		SUCity city = ship.GetComponent<SUCity>();
		city.enabled = false; city.speed = 10; city.speedPos = 1; city.LeftX = -1; city.RightX = 1;
		Fill(city);
		Big_SU carrier = su.Big_SU.GetComponent<Big_SU>();
		carrier.Normal_SU = ship; carrier.speed = 10; carrier.speedPosY = 1; carrier.Step1 = 2;
		return main;
	}

	[Fact]
	public void TheIntroLoopFliesTheShipToTheCarrierAndBackWithItsSounds()
	{
		Base(1);
		Main main = Loop(Button("Play"));
		Main_ship_SU su = main.Ship.GetComponent<Main_ship_SU>();
		GameObject carrier = su.Big_SU;
		AudioSource engine = Src(music.MainShip_Audio);

		Until(() => main.Skirting.activeSelf);
		Until(() => engine.isPlaying);
		Assert.Same(su.Vzlet, engine.clip);
		Assert.Equal(-0.2f, engine.panStereo);
		Assert.Equal(0.25f, engine.volume);
		Until(() => carrier.activeSelf);
		Assert.False(main.Ship.activeSelf);
		Assert.True(main.Ship.transform.position == su.SuTest.transform.position);
		Until(() => main.Ship.activeSelf);
		Assert.False(carrier.activeSelf);
		Assert.Single(System.Array.FindAll(main.ObjAnimator, o => o.activeSelf));
		Assert.True(main.Logo.activeSelf && main.GetComponent<FirstPlain>().enabled);
		Assert.True(main.Ship.GetComponent<SUCity>().enabled);
		Until(() => engine.clip == su.Posadka);
		Assert.True(engine.isPlaying && engine.time == 0);
		Assert.Equal(0.2f, engine.panStereo);
		Assert.False(main.Ship.GetComponent<SUCity>().enabled);
		Until(() => main.Go);

		Assert.False(su.enabled);
		Assert.False(main.Skirting.activeSelf);
		Assert.All(main.GetComponent<FirstPlain>().MyObject, o => Assert.True(o.activeSelf));
		Assert.True(main.TheGameHasBegun);
		Assert.False(main.GetComponent<FirstPlain>().enabled);
	}

	// After a round ending on object 1, the carrier's next three trips show each object once,
	// opening with another.
	[Fact]
	public void TheCarriersNextRoundShowsEachObjectOnceNotOpeningWithTheLastOne()
	{
		Base(1);
		Main main = Loop(Button("Play"));
		main.Go = false;
		Big_SU carrier = main.Ship.GetComponent<Main_ship_SU>().Big_SU.GetComponent<Big_SU>();
		carrier.StepRand = 3; carrier.LastObj = 1; // as three trips ending on object 1 leave it
		int[] shown = new int[3];
		for (int i = 0; i < 3; i++)
		{
			carrier.gameObject.SetActive(true); // as the ship lands on it
			carrier.transform.position = new Vector3(0, 3); // climbed past Step1
			Host.Frame();
			shown[i] = carrier.RandomObj;
		}

		Assert.NotEqual(1, shown[0]);
		Assert.Equal(new[] { 0, 1, 2 }, shown.OrderBy(o => o));
	}

	// The ship's sounds play while the Play button is live or the demo notice is up.
	[Theory]
	[InlineData(true, false, true)]
	[InlineData(false, true, true)]
	[InlineData(false, false, false)]
	public void TheTakeOffSoundsOnlyOverTheLiveMainMenu(bool live, bool demo, bool sounds)
	{
		Base(1);
		GameObject play = Button("Play");
		play.GetComponent<BoxCollider2D>().enabled = live;
		Fill(play.AddComponent<Jump_b>()).Demo = demo;
		Main main = Loop(play);
		main.MyTime = 96.01f; main.Step = 1;

		Host.Frame();

		Assert.True(main.Ship.GetComponent<Main_ship_SU>().enabled);
		Assert.Equal(sounds, Src(music.MainShip_Audio).isPlaying);
	}

	// ShipUp stops its own animation once the ship is up, or once it is up itself for a ship that
	// started not far below.
	[Theory]
	[InlineData(0f, 0f, false)]
	[InlineData(-0.5f, 1f, false)]
	[InlineData(-2f, 1f, true)]
	[InlineData(-0.5f, 0.5f, true)]
	public void ShipUpStopsItsAnimationWhenTheShipIsUp(float shipY, float y, bool animating)
	{
		Host.Reset();
		ShipUp up = Scene.Make("ShipUp", typeof(Animator), typeof(ShipUp)).GetComponent<ShipUp>();
		up.transform.localPosition = new Vector3(0, y);
		up.MyShip = new GameObject("Ship");
		up.MyShip.transform.localPosition = new Vector3(0, shipY);

		Host.Frame();

		Assert.Equal(animating, up.GetComponent<Animator>().enabled);
	}
}
