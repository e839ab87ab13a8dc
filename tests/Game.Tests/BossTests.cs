/*
 * Plays the five boss fights and the parts they share. Level builds the scene the boss scripts
 * look up by name: music, a bomb prefab, stars, a magazine, a LevelCreate in boss mode, the plane,
 * pilot, ship, Terra, a target zone, a background and an idle PTC controller. Starter puts a
 * StartLevel type on the start object, and Destroyer puts a B1_destroy on the boss. Set writes
 * public fields by name through reflection. Lap and Drop stand for a lap of the plane and for one
 * bomb aimed at a boss part. The tests then advance frames and check patrols, colour stages, hits
 * and endings.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// J28: the five boss fights, from the fast start of StartLevel..StartLevel5 to the boss's end.
public class BossTests
{
	// The level scene that the boss scripts find: "Level", "Air", "Prefabs", "Music" and the rest.
	sealed class Fight
	{
		/// <summary>
		/// The LevelCreate in boss mode that the boss scripts report to.
		/// </summary>
		public LevelCreate Level;
		public Aircraft Air;
		public GameObject Ship, Background, Starter;
		/// <summary>
		/// Terra ends a lap, Pilot holds the drop key, and Zone is the target area that Drop moves
		/// under the pilot.
		/// </summary>
		public Collider2D Terra, Pilot, Zone;
	}

	static GameObject[] Objects(string name, int count, params Type[] components)
	{
		// Objects are named name0, name1 and so on, each with the same components.
		GameObject[] all = new GameObject[count];
		for (int i = 0; i < count; i++) all[i] = Scene.Make(name + i, components);
		return all;
	}

	static void Set(object target, params object[] pairs)
	{
		// pairs alternates a field name and its value, so its length must be even. A name that is
		// not a public field of the target makes GetField return null and SetValue throw. A value
		// of the wrong type makes SetValue throw as well.
		for (int i = 0; i < pairs.Length; i += 2)
			target.GetType().GetField((string)pairs[i]).SetValue(target, pairs[i + 1]);
	}

	/// <summary>
	/// pack becomes MyPack, and the boss tests pass the boss number minus one. body may be null in
	/// tests that use no boss body.
	/// </summary>
	static Fight Level(int pack, GameObject body)
	{
		Fight f = new Fight();
		MusicGame music = Scene.Music();
		music.gameObject.AddComponent<StopMusic>();
		// The four music sources get GetAutoSound, and the music object itself gets StopMusic.
		foreach (GameObject s in new[] { music.Caseta_Audio, music.MainShip_Audio, music.Found_Audio, music.MegaBoom_Audio })
			s.AddComponent<GetAutoSound>();
		GameObject bomb = Host.Prefab("Bomb");
		bomb.AddComponent<SpriteRenderer>();
		bomb.AddComponent<Animator>();
		bomb.AddComponent<BoxCollider2D>();
		// The Bomb script is given the Rigidbody2D added in the same line. The prefab is then
		// stored on Prefabs, and Drop later finds its clones as "Bomb(Clone)".
		bomb.AddComponent<Bomb>().rigidbody2d = bomb.AddComponent<Rigidbody2D>();
		Scene.Prefabs().Bomb = bomb;
		Scene.Make("Main Camera");
		Scene.Pops();
		// Three star icons and ten magazine shells, for the scripts that light stars and count
		// bombs.
		Scene.Make("Stars", typeof(Stars)).GetComponent<Stars>().stars = Objects("Star", 3);
		Bomb_Magazine magazine = Scene.Make("Bomb_Magazine", typeof(Bomb_Magazine)).GetComponent<Bomb_Magazine>();
		magazine.Magazinne = Objects("Shell", 10);
		f.Level = Scene.Make("Level", typeof(LevelCreate)).GetComponent<LevelCreate>();
		// Boss mode, the boss body and four echo sources. Echo 3 becomes the plane's engine sound
		// just below.
		Set(f.Level, "MyPack", pack, "Boss", true, "BossBody", body, "AimCentrPref", new GameObject("Aim"),
			"AudioEcho", Objects("Echo", 4, typeof(AudioSource)));
		f.Ship = Scene.Make("Ship", typeof(Animator), typeof(BoxCollider2D));
		GameObject air = Scene.Make("Air", typeof(Animator), typeof(BoxCollider2D), typeof(Aircraft), typeof(SoundAiroControll));
		f.Air = air.GetComponent<Aircraft>();
		// StepDown is the plane's height step for laps in boss fights.
		Set(f.Air, "Boss", true, "Level", f.Level.gameObject, "Ship", f.Ship, "StepDown", 0.5f);
		air.GetComponent<SoundAiroControll>().AirSound = f.Level.AudioEcho[3];
		// The engine-sound script is switched off, so only the boss scripts use the echo sources
		// here.
		air.GetComponent<SoundAiroControll>().enabled = false;
		f.Terra = Scene.Make("Terra", typeof(BoxCollider2D)).GetComponent<Collider2D>();
		GameObject pilot = Scene.Make("Pilot", typeof(BoxCollider2D), typeof(Pilot));
		Set(pilot.GetComponent<Pilot>(), "Level", f.Level.gameObject, "aircraft", f.Air);
		f.Pilot = pilot.GetComponent<Collider2D>();
		f.Zone = Scene.Make("Zone", typeof(BoxCollider2D)).GetComponent<Collider2D>();
		// The tag marks the zone as a bomb target for the pilot. Drop moves this single zone to
		// each target's x.
		f.Zone.tag = "CoordinatesHomes";
		f.Background = Scene.Make("Background", typeof(Animator));
		// The background animator starts off, so the tests can see the boss's ending turn it on.
		f.Background.GetComponent<Animator>().enabled = false;
		// The pre-round screen is already clicked away (J17): its controller is there, idle.
		GameObject ptc = Scene.Make("PTC", typeof(PTC_main));
		ptc.GetComponent<PTC_main>().enabled = false;
		// The start object gets an Animator only; each test adds its own StartLevel type through
		// Starter.
		f.Starter = Scene.Make("StartLevel", typeof(Animator));
		return f;
	}

	// StartLevelN on the level's start object, with the ship's parts it hands control to.
	static T Starter<T>(Fight f) where T : MonoBehaviour, new()
	{
		T start = f.Starter.AddComponent<T>();
		// These fields are set by name on every StartLevel type, so each type used must declare
		// all of them as public fields, or Set throws.
		Set(start, "MyShip", f.Air.gameObject, "ShipMain", f.Ship, "Pilot", f.Pilot.gameObject,
			"Magazin", GameObject.Find("Bomb_Magazine"), "Bird", new GameObject("Bird"),
			"Birdflock", Objects("Flock", 3), "TotalBirdflock", 3, "Letim", Scene.Clip("letim"));
		// Only the start types that declare PTC_controller get it; GetField returns null for the
		// others.
		FieldInfo ptc = typeof(T).GetField("PTC_controller");
		if (ptc != null) ptc.SetValue(start, GameObject.Find("PTC"));
		return start;
	}

	// A "Terra" contact: the plane ends a lap.
	static void Lap(Fight f)
	{
		// Contact starts in one frame and ends in the next. One call is therefore one whole lap,
		// and each lap in these tests raises the colour stage at most once.
		Host.Touch(f.Air.GetComponent<Collider2D>(), f.Terra);
		Host.Frame();
		Host.Part(f.Air.GetComponent<Collider2D>(), f.Terra);
		Host.Frame();
	}

	// The pilot holds a key over a target zone at x; the plane drops a bomb there, which falls onto
	// the part (as physics would) in the next frame.
	static void Drop(Fight f, float x, GameObject part)
	{
		// The zone only moves along x. The assert below checks that the bomb was cloned at that
		// same x.
		f.Zone.transform.position = new Vector3(x, 0, 0);
		Host.Touch(f.Pilot, f.Zone);
		Host.Press(KeyCode.Space);
		// Space is held for two frames while the pilot touches the zone, and one bomb is cloned.
		Scene.Frames(2);
		Host.Release(KeyCode.Space);
		Host.Part(f.Pilot, f.Zone);
		GameObject bomb = GameObject.Find("Bomb(Clone)");
		Assert.Equal(x, bomb.transform.position.x);
		// The bomb is then touched to the part by hand. After one frame it must have gone
		// inactive.
		Host.Touch(bomb.GetComponent<Collider2D>(), part.GetComponent<Collider2D>());
		Host.Frame();
		Assert.False(bomb.activeSelf);
	}

	// A gun turret that LookAtAir turns toward the plane.
	static GameObject Turret(Fight f, string name)
	{
		GameObject turret = Scene.Make(name, typeof(LookAtAir));
		// MinX -100 and MaxX 100 keep every ship position used here inside the turret's tracking
		// range.
		Set(turret.GetComponent<LookAtAir>(), "Ship", f.Ship, "shipTarget", f.Ship.transform, "speed", 50f, "MinX", -100f, "MaxX", 100f);
		return turret;
	}

	static GameObject Part(string name, int number, params Type[] components)
	{
		GameObject part = Scene.Make(name, components);
		part.AddComponent<BoxCollider2D>();
		// Name is the part's index. B1_destroy reports it as ThisBoss: in Boss 4 the hit on guns[3
		// - hit] gives ThisBoss 3 - hit.
		part.AddComponent<NameBossChtulhu>().Name = number;
		part.tag = "Boss";
		return part;
	}

	// The boss's ending as B1_destroy plays it: explosions, then MegaBoom and the death sound.
	static B1_destroy Destroyer(Fight f, GameObject body, int level, int booms)
	{
		// booms sets both EndBoom and how many Booms exist. Seven Expl objects are made, because
		// Boss 5 uses Expl[6].
		B1_destroy d = body.AddComponent<B1_destroy>();
		Set(d, "Level", level, "MyShip", f.Air.gameObject, "Background", f.Background, "TimeCount", 99.95f,
			"EndBoom", booms, "Booms", Objects("Boom", booms), "MegaBoom", new GameObject("MegaBoom"),
			"SoundBoom", Scene.Make("SoundBoom", typeof(AudioSource)), "DeathBossSound", Scene.Clip("death"),
			"Expl", Objects("Expl", 7));
		// Every explosion starts hidden, so the tests can watch each one appear.
		foreach (GameObject o in d.Booms) o.SetActive(false);
		foreach (GameObject o in d.Expl) o.SetActive(false);
		d.MegaBoom.SetActive(false);
		return d;
	}

	[Fact]
	public void Boss1PatrolsAimsAndFallsToOneHit()
	{
		Host.Reset();
		// Boss 1's body is itself the target: it is tagged Boss and has a collider, so one bomb
		// ends the fight.
		GameObject body = Scene.Make("Boss1", typeof(B1_body), typeof(AudioSource), typeof(BoxCollider2D));
		body.tag = "Boss";
		Fight f = Level(0, body);
		B1_body patrol = body.GetComponent<B1_body>();
		// Turn points start at 1 and -1. Min and Max are both 3 and -3, so after a turn the next
		// point is 3 or -3 exactly.
		Set(patrol, "speed", 5f, "SpeedBoss", 1f, "Right", 1f, "RightMin", 3f, "RightMax", 3f, "Left", -1f, "LeftMin", -3f, "LeftMax", -3f);
		// Patrol and engine sound start off. The test checks that StartLevel switches them on in
		// the first frame.
		patrol.enabled = false;
		body.GetComponent<AudioSource>().enabled = false;
		B1_destroy end = Destroyer(f, body, 1, 3);
		GameObject turret = Turret(f, "Gun");
		// Worked aim: from the turret at (0, -3) to the ship at (8, 4) the offset is (8, 7),
		// length sqrt(113) ≈ 10.63. Its forward axis points along (0.753, 0.659), which the ranges
		// below allow.
		turret.transform.position = new Vector3(0, -3, 0);
		end.B1_Gun1 = turret;
		GameObject gun = Scene.Make("ColorGun", typeof(Animator), typeof(BossLastShoot));
		GameObject missile = Scene.Make("Missile", typeof(ShootBoss));
		Set(missile.GetComponent<ShootBoss>(), "Ship", f.Ship, "speed", 5f, "SoundShoot", Scene.Clip("shoot"));
		missile.SetActive(false);
		BossLastShoot shot = gun.GetComponent<BossLastShoot>();
		// The gun starts at colour stage 1 and reaches its last stage at 3. Its Animator's Step
		// parameter follows the stage.
		Set(shot, "NowLevel", 1, "LastColorLevel", 3, "Level", f.Level.gameObject, "Missile", missile, "Ship", f.Ship,
			"Boss", body, "Air", f.Air.gameObject, "SpeedAir", 0.3f, "SpeedBoss", 0.5f, "Centre", 0f,
			"AudioGun", Scene.Make("AudioGun", typeof(AudioSource)));
		f.Air.BossObj1 = gun;
		StartLevel start = Starter<StartLevel>(f);
		Set(start, "thisBoss", true, "Boss", turret, "BossBody", body, "Gun1", gun, "Gun2", Scene.Make("Gun2", typeof(Animator)));
		f.Ship.transform.position = new Vector3(8, 4, 0);

		Host.Frame();
		// The first frame of StartLevel enables the patrol, plays its sound and sets FastStart.
		Assert.True(patrol.enabled);
		Assert.True(body.GetComponent<AudioSource>().isPlaying);
		Assert.True(f.Level.FastStart);

		// Patrol: right to 1, turn, left to -1, turn; later turn points come from the Min/Max.
		for (int i = 0; i < 40 && !patrol.Change; i++) Host.Frame();
		Assert.True(patrol.Change);
		Assert.InRange(body.transform.position.x, 0.8f, 1f);
		Assert.Equal(3f, patrol.Right);
		for (int i = 0; i < 60 && patrol.Change; i++) Host.Frame();
		Assert.False(patrol.Change);
		Assert.InRange(body.transform.position.x, -1f, -0.8f);
		Assert.Equal(-3f, patrol.Left);

		// The turret faces the plane.
		Vector3 look = turret.transform.rotation * new Vector3(0, 0, 1);
		Assert.InRange(look.x, 0.75f, 0.76f);
		Assert.InRange(look.y, 0.65f, 0.66f);

		// A lap raises the colour stage; a bomb on the boss ends it.
		Lap(f);
		// One lap moves the gun from stage 1 to stage 2, and the Step parameter follows.
		Assert.Equal(2, shot.NowColorLevel);
		Assert.Equal(2, Scene.Param(gun, "Step"));
		// The hit stops the patrol and the turret, shows Expl[0], freezes the plane's animator,
		// starts the background shaking, plays the death clip and saves _Pero as 1.
		Drop(f, body.transform.position.x, body);
		Assert.False(patrol.enabled);
		Assert.False(turret.GetComponent<LookAtAir>().enabled);
		Assert.True(end.Expl[0].activeSelf);
		Assert.Equal(1, f.Air.bossStep);
		Assert.False(f.Air.GetComponent<Animator>().enabled);
		Assert.True(f.Background.GetComponent<Animator>().enabled);
		Assert.Equal("death", end.SoundBoom.GetComponent<AudioSource>().clip.name);
		Assert.Equal(1, PlayerPrefs.GetInt("_Pero"));
		// EndBoom is 3: Booms[0] appears after 2 frames and Booms[2] after 4. On the fifth frame
		// the star opens, MegaBoom shows at Expl[0], the body is destroyed, and the plane and
		// background animators are back to their resting states.
		Scene.Frames(2);
		Assert.True(end.Booms[0].activeSelf);
		Assert.False(end.Booms[1].activeSelf);
		Scene.Frames(2);
		Assert.True(end.Booms[2].activeSelf);
		Assert.False(f.Level.StarAllLevel);
		Host.Frame();
		Assert.True(f.Level.StarAllLevel);
		Assert.True(end.MegaBoom.activeSelf);
		Assert.Equal(end.Expl[0].transform.position, end.MegaBoom.transform.position);
		Assert.False(body);
		Assert.True(f.Air.GetComponent<Animator>().enabled);
		Assert.False(f.Background.GetComponent<Animator>().enabled);
	}

	[Fact]
	public void Boss2SmokesWithTheWindTurnsItsWheelsAndFallsWhenBothGunsAreHit()
	{
		Host.Reset();
		// Wind direction 1 makes SmokeL smoke while the boss stands still. Only that one of the
		// three smoke objects emits, at rate 10.
		PlayerPrefs.SetInt("_windDirection", 1);
		GameObject body = Scene.Make("Boss2", typeof(Animator), typeof(B1_body), typeof(AudioSource));
		Fight f = Level(1, body);
		B1_body patrol = body.GetComponent<B1_body>();
		GameObject[] smoke = Objects("Smoke", 3, typeof(ParticleSystem));
		Set(patrol, "Boss2", true, "Smoke", smoke[0], "SmokeL", smoke[1], "SmokeR", smoke[2], "speed", 5f, "SpeedBoss", 1f,
			"Right", 0.5f, "RightMin", 3f, "RightMax", 3f, "Left", -0.5f, "LeftMin", -3f, "LeftMax", -3f);
		GameObject wheel = Scene.Make("Wheel", typeof(B1_wheel));
		wheel.transform.parent = body.transform;
		// NowVector is the boss the wheel follows. The wheel turns while that boss moves and
		// stands still when it stops.
		wheel.GetComponent<B1_wheel>().NowVector = body;
		B1_destroy end = Destroyer(f, body, 2, 1);
		GameObject[] guns = { Part("Gun1", 0, typeof(Animator), typeof(SpriteRenderer), typeof(BossLastShoot)),
			Part("Gun2", 1, typeof(Animator), typeof(BossLastShoot)) };
		// Gun2's collider starts off, so only Gun1 can be hit at first.
		guns[1].GetComponent<Collider2D>().enabled = false;
		GameObject[] turrets = { Turret(f, "Turret1"), Turret(f, "Turret2") };
		Set(end, "B2_Gun1", guns[0], "B2_Gun2", guns[1], "B2_Gun_destroy", new Sprite(), "B2_GunShoot1", turrets[0], "B2_GunShoot2", turrets[1]);
		// LastColorLevel 9 keeps both guns short of their last stage in this fight.
		foreach (GameObject g in guns) Set(g.GetComponent<BossLastShoot>(), "LastColorLevel", 9);
		f.Air.BossObj1 = guns[0];
		StartLevel2 start = Starter<StartLevel2>(f);
		Set(start, "Boss", true, "Boss_body", body, "Gun1", turrets[0], "Gun2", turrets[1], "Gun_color", guns[0]);

		Host.Frame();
		Assert.True(patrol.enabled);
		Assert.Equal(1, Scene.Param(guns[0], "Step"));
		Assert.Equal(new Vector3(1, 0, 0), turrets[0].GetComponent<LookAtAir>().T);
		// The turrets aim along +x at the start, and only SmokeL emits.
		Assert.Equal(new float[] { 0, 10, 0 }, Smoke(smoke));

		// The wheel turns as the boss moves; the smoke trails: SmokeR after the turn at Right, SmokeL at Left.
		Quaternion turn = wheel.transform.rotation;
		Host.Frame();
		Assert.True(turn != wheel.transform.rotation);
		// At the turn point Right = 0.5, SmokeR takes over the smoke. Back at Left = -0.5, SmokeL
		// takes it again.
		for (int i = 0; i < 20 && !patrol.Change; i++) Host.Frame();
		Assert.Equal(new float[] { 0, 0, 10 }, Smoke(smoke));
		for (int i = 0; i < 40 && patrol.Change; i++) Host.Frame();
		Assert.Equal(new float[] { 0, 10, 0 }, Smoke(smoke));

		// First hit: Gun1 breaks and Gun2 takes over the colour stages.
		Drop(f, 0, guns[0]);
		Assert.Equal(1, end.ThisBoss);
		Assert.Same(end.B2_Gun_destroy, guns[0].GetComponent<SpriteRenderer>().sprite);
		Assert.False(guns[0].GetComponent<Collider2D>().enabled);
		Assert.True(guns[1].GetComponent<Collider2D>().enabled);
		Assert.Same(guns[1], f.Air.BossObj1);
		Assert.False(end.GoTimeToDestroy);
		// After this lap Gun2 is at stage 2 and Gun1's animator Step is 4.
		Lap(f);
		Assert.Equal(2, guns[1].GetComponent<BossLastShoot>().NowColorLevel);
		Assert.Equal(4, Scene.Param(guns[0], "Step"));

		// Second hit: the boss stops, its wheels with it, and it blows up.
		Drop(f, 0, guns[1]);
		Assert.False(patrol.enabled);
		Assert.False(guns[1]);
		turn = wheel.transform.rotation;
		Host.Frame();
		Assert.True(turn == wheel.transform.rotation);
		// EndBoom is 1, so two more frames bring the star, MegaBoom and the body's removal.
		Scene.Frames(2);
		Assert.True(f.Level.StarAllLevel);
		Assert.True(end.MegaBoom.activeSelf);
		Assert.False(body);
	}

	// Colour guns or tentacles that TentaclesChtulhu moves through their stages, lap by lap.
	static GameObject[] Tentacles(Fight f, int count, int level)
	{
		GameObject[] all = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			// Each part is named by its index, with its collider and TentaclesChtulhu off until
			// the boss script wakes them.
			all[i] = Part("Tentacle" + i, i, typeof(Animator), typeof(BossLastShoot), typeof(TentaclesChtulhu));
			all[i].GetComponent<Collider2D>().enabled = false;
			all[i].GetComponent<TentaclesChtulhu>().Air = f.Air.gameObject;
			all[i].GetComponent<TentaclesChtulhu>().enabled = false;
			// Every part gets the same ColorGun array, which also holds the part itself. NowLevel
			// is the boss number and LastColorLevel 9 is out of reach.
			Set(all[i].GetComponent<BossLastShoot>(), "NowLevel", level, "LastColorLevel", 9, "ColorGun", all);
		}
		return all;
	}

	[Fact]
	public void Boss3TentaclesWakeInTurnAndTheThirdHitStartsTheFall()
	{
		Host.Reset();
		// StopAnimatorPause is on the body together with B1_body. The test asserts the body still
		// stands at the origin after three frames.
		GameObject body = Scene.Make("Chtulhu", typeof(Animator), typeof(StopAnimatorPause), typeof(B1_body), typeof(AudioSource));
		Fight f = Level(2, body);
		body.GetComponent<B1_body>().Boss3 = true;
		body.GetComponent<AudioSource>().enabled = false;
		// Twelve booms: the fall waits for the tenth one before the ChtulhuFail clip starts.
		B1_destroy end = Destroyer(f, body, 3, 12);
		GameObject[] tentacles = Tentacles(f, 3, 3);
		// The eye starts hidden, with its script off. The hits turn its animator on and set its
		// Open parameter.
		GameObject eye = Scene.Make("Eye", typeof(Animator), typeof(SpriteRenderer), typeof(EyeChtulhu));
		eye.GetComponent<SpriteRenderer>().enabled = false;
		eye.GetComponent<EyeChtulhu>().enabled = false;
		Set(eye.GetComponent<EyeChtulhu>(), "Audioobject", Scene.Make("Cry", typeof(AudioSource)),
			"SoundCry", new[] { Scene.Clip("cry0"), Scene.Clip("cry1"), Scene.Clip("cry2"), Scene.Clip("cry3") });
		GameObject fall = Scene.Make("ChtulhuFail", typeof(Animator));
		fall.SetActive(false);
		Set(end, "B3_Guns", tentacles, "EyeChtulhu", eye, "ChtulhuFail", fall);
		StartLevel3 start = Starter<StartLevel3>(f);
		Set(start, "Boss", true, "Gun1", Turret(f, "Gun1"), "Gun2", Turret(f, "Gun2"), "Gun3", Turret(f, "Gun3"),
			"ColorGun1", tentacles[0], "ColorGun2", tentacles[1], "ColorGun3", tentacles[2]);

		Scene.Frames(3);
		// StartLevel3 leaves the turret range as Turret set it.
		Assert.Equal(100, start.Gun1.GetComponent<LookAtAir>().MaxX);
		// The boss stays in place, its sound on.
		Assert.Equal(new Vector3(0, 0, 0), body.transform.position);
		Assert.True(body.GetComponent<AudioSource>().enabled);

		// The tentacles start one stage apart: one is out at once, each lap brings out the next.
		Func<GameObject[]> open = () => Array.FindAll(tentacles, t => t.GetComponent<Collider2D>().enabled);
		// After StartLevel3 only one tentacle's collider is on, and that tentacle is at stage 1.
		// Each lap opens one more, so two laps give stages 1, 2 and 3 across the three tentacles.
		GameObject first = Assert.Single(open());
		Assert.Equal(1, first.GetComponent<BossLastShoot>().NowColorLevel);
		Lap(f);
		Assert.Equal(2, open().Length);
		Lap(f);
		Assert.Equal(3, open().Length);
		Assert.Equal(3, first.GetComponent<BossLastShoot>().NowColorLevel);
		Assert.Equal(3, Scene.Param(first, "Step"));
		Assert.Equal(new[] { 1, 2, 3 }, Array.ConvertAll(tentacles, t => t.GetComponent<BossLastShoot>().NowColorLevel).OrderBy(n => n));

		// Each hit takes the tentacle it lands on; the eye opens and, when its clip says so, cries.
		for (int hit = 0; hit < 3; hit++)
		{
			// Hit order is tentacles 1, 2, 0, at x -2, 0 and 2. ThisBoss follows the tentacle's
			// Name, and Expl at that index moves to the hit spot.
			GameObject t = tentacles[(hit + 1) % 3];
			Vector3 at = t.transform.position = new Vector3(hit * 2 - 2, -2, 0);
			Drop(f, at.x, t);
			Assert.Equal((hit + 1) % 3, end.ThisBoss);
			Assert.Equal(hit + 1, end.totalBoss);
			Assert.True(end.Expl[end.ThisBoss].activeSelf);
			Assert.Equal(at, end.Expl[end.ThisBoss].transform.position);
			Assert.False(t);
			Assert.True(eye.GetComponent<Animator>().enabled);
			Assert.Equal(true, Scene.Param(eye, "Open"));
			// Go stands for the eye clip's signal. The next frame plays a cry clip and switches
			// the eye script off.
			eye.GetComponent<EyeChtulhu>().Go = true;
			Host.Frame();
			AudioSource cry = eye.GetComponent<EyeChtulhu>().Audioobject.GetComponent<AudioSource>();
			Assert.StartsWith("cry", cry.clip.name);
			Assert.True(cry.isPlaying);
			Assert.False(eye.GetComponent<EyeChtulhu>().enabled);
			// Only the third hit (hit == 2) sets GoTimeToDestroy.
			Assert.Equal(hit == 2, end.GoTimeToDestroy);
		}

		// The fall: the boss hangs on ChtulhuFail, whose clip starts at the tenth explosion.
		Assert.True(fall.activeSelf);
		// The body now hangs under ChtulhuFail. The eye is visible, and the body and plane
		// animators are frozen.
		Assert.Same(fall.transform, body.transform.parent);
		Assert.True(eye.GetComponent<SpriteRenderer>().enabled);
		Assert.False(body.GetComponent<Animator>().enabled);
		Assert.False(f.Air.GetComponent<Animator>().enabled);
		// For ten frames the fall animator stays off and no death clip is set. The eleventh frame
		// shows Booms[10], starts the fall and plays the death clip.
		Scene.Frames(10);
		Assert.False(fall.GetComponent<Animator>().enabled);
		Assert.Null(end.SoundBoom.GetComponent<AudioSource>().clip);
		Host.Frame();
		Assert.True(end.Booms[10].activeSelf);
		Assert.True(fall.GetComponent<Animator>().enabled);
		Assert.Equal("death", end.SoundBoom.GetComponent<AudioSource>().clip.name);
		Assert.False(f.Level.StarAllLevel);
		// Two frames later the star opens and the plane moves again. Unlike bosses 1 and 2, the
		// body stays and no MegaBoom shows.
		Scene.Frames(2);
		Assert.True(f.Level.StarAllLevel);
		Assert.True(f.Air.GetComponent<Animator>().enabled);
		Assert.True(body);
		Assert.False(end.MegaBoom.activeSelf);
	}

	[Fact]
	public void Boss4FallsWhenItsFourGunsAreHitAndTheTowersShutDown()
	{
		Host.Reset();
		// The towers body has no patrol script, so nothing moves it.
		GameObject body = Scene.Make("Towers", typeof(AudioSource));
		Fight f = Level(3, body);
		B1_destroy end = Destroyer(f, body, 4, 2);
		GameObject[] guns = Tentacles(f, 4, 4);
		GameObject[] gates = Objects("Gate", 8, typeof(Animator), typeof(StopAnimatorPause));
		GameObject[] towers = Objects("Tower", 4, typeof(Animator), typeof(StopAnimatorPause), typeof(StartAnimation), typeof(AudioSource));
		GameObject[] onGuns = { Turret(f, "OnGun1"), Turret(f, "OnGun2"), Turret(f, "OnGun3"), Turret(f, "OnGun4") };
		// Gates, towers and on-gun turrets all start off, so the test can see StartLevel4 switch
		// them on.
		foreach (GameObject g in gates.Concat(towers)) g.GetComponent<Animator>().enabled = false;
		// Speed 2 is the tower animator speed that StartAnimation applies once the boss falls.
		foreach (GameObject t in towers) t.GetComponent<StartAnimation>().Speed = 2f;
		foreach (GameObject t in towers) t.GetComponent<StartAnimation>().enabled = false;
		foreach (GameObject g in onGuns) g.GetComponent<LookAtAir>().enabled = false;
		Set(end, "B4_Guns", guns, "Towers", towers, "Sparkles", Objects("Sparkle", 4), "SparklesSound", Objects("SparkleSound", 4, typeof(AudioSource)));
		foreach (GameObject o in end.Sparkles) o.SetActive(false);
		GameObject lamp = Scene.Make("ErrorLamp", typeof(Animator), typeof(StopAnimatorPause), typeof(TrainVolume));
		Set(lamp.GetComponent<TrainVolume>(), "AudioTrain", lamp, "Ship", f.Ship, "MarkPosition", lamp);
		lamp.GetComponent<TrainVolume>().enabled = false;
		lamp.AddComponent<AudioSource>();
		StartLevel4 start = Starter<StartLevel4>(f);
		Set(start, "Boss", true, "ErrorLamp", lamp, "_train", new GameObject("Train"));
		// Gates come in pairs: gates[2i] is the left gate and gates[2i+1] the right gate of tower
		// i+1.
		for (int i = 0; i < 4; i++)
			Set(start, "GateL" + (i + 1), gates[2 * i], "GateR" + (i + 1), gates[2 * i + 1], "Tower" + (i + 1), towers[i],
				"OnGun" + (i + 1), onGuns[i], "ColorGun" + (i + 1), guns[i]);

		Scene.Frames(3);
		Assert.All(gates.Concat(towers), g => Assert.True(g.GetComponent<Animator>().enabled));
		Assert.All(onGuns, g => Assert.True(g.GetComponent<LookAtAir>().enabled));
		// The null check skips guns that are already destroyed. One gun is open at first, and
		// three laps open all four.
		Func<GameObject[]> open = () => Array.FindAll(guns, g => g && g.GetComponent<Collider2D>().enabled);
		Assert.Single(open());
		for (int lap = 1; lap < 4; lap++) Lap(f);
		Assert.Equal(4, open().Length);

		for (int hit = 0; hit < 4; hit++)
		{
			// Guns are hit from index 3 down to 0. Each hit shows the Sparkle and Expl at that
			// index.
			GameObject g = guns[3 - hit];
			Drop(f, 0, g);
			Assert.Equal(3 - hit, end.ThisBoss);
			Assert.False(g);
			Assert.True(end.Sparkles[3 - hit].activeSelf);
			Assert.True(end.Expl[3 - hit].activeSelf);
			Assert.Equal(hit == 3, end.GoTimeToDestroy);
			// Only the fourth hit sets GoTimeToDestroy and enables tower 0's StartAnimation.
			Assert.Equal(hit == 3, towers[0].GetComponent<StartAnimation>().enabled);
		}
		// Every tower's Off parameter is true, the death clip is set and the background shakes.
		// One frame later tower 3 runs at speed 2, and three frames after that the star opens with
		// all sparkle sounds off.
		Assert.All(towers, t => Assert.Equal(true, Scene.Param(t, "Off")));
		Assert.Equal("death", end.SoundBoom.GetComponent<AudioSource>().clip.name);
		Assert.True(f.Background.GetComponent<Animator>().enabled);
		Host.Frame();
		Assert.Equal(2f, towers[3].GetComponent<Animator>().speed);
		Scene.Frames(3);
		Assert.True(f.Level.StarAllLevel);
		Assert.All(end.SparklesSound, o => Assert.False(o.GetComponent<AudioSource>().enabled));
		Assert.True(f.Air.GetComponent<Animator>().enabled);
		Assert.True(body);
	}

	[Fact]
	public void Boss5ShowsItsCoreAfterFourGunsAndFallsWhenTheCoreIsHit()
	{
		Host.Reset();
		GameObject body = Scene.Make("Mothership", typeof(AudioSource));
		Fight f = Level(4, body);
		B1_destroy end = Destroyer(f, body, 5, 2);
		GameObject[] guns = Tentacles(f, 4, 5);
		// Boss 5's four guns start open, unlike the tentacles of bosses 3 and 4.
		foreach (GameObject g in guns) g.GetComponent<Collider2D>().enabled = true;
		GameObject[] colours = Objects("ColorBoss", 3, typeof(Animator), typeof(BoxCollider2D));
		GameObject core = colours[1];
		// The middle colour object is the core. Its Name is 4, so it follows the four guns in
		// B5_Guns, and its collider starts off.
		core.tag = "Boss";
		core.AddComponent<NameBossChtulhu>().Name = 4;
		core.GetComponent<Collider2D>().enabled = false;
		GameObject[] guts = Objects("Guts", 2);
		// Guts2's position is where Expl[6] appears when the core is hit.
		guts[1].transform.position = new Vector3(1, 1, 0);
		Set(end, "B5_Guns", guns.Concat(new[] { core }).ToArray(), "ColorBoss1", colours[0], "ColorBoss2", core,
			"ColorBoss3", colours[2], "Guts1", guts[0], "Guts2", guts[1]);
		GameObject[] slimes = Objects("Slime", 4);
		StartLevel5 start = Starter<StartLevel5>(f);
		Set(start, "Boss", true, "StartUfo", new GameObject("StartUfo"));
		for (int i = 0; i < 4; i++)
			Set(start, "Boss" + (i + 1), Turret(f, "Turret" + i), "Boss" + (i + 1) + "Color", guns[i], "Slime" + (i + 1) + "Obj", slimes[i]);

		Scene.Frames(2);
		Assert.All(slimes, o => Assert.False(o.activeSelf));
		// StartLevel5 hides all four slimes and sets the guns to stage 3. One lap then sets Step 4
		// on each gun's animator.
		Assert.All(guns, g => Assert.Equal(3, g.GetComponent<BossLastShoot>().NowColorLevel));
		Lap(f);
		Assert.All(guns, g => Assert.Equal(4, Scene.Param(g, "Step")));

		for (int hit = 0; hit < 4; hit++)
		{
			// Guns are hit in index order. Only the fourth hit turns on the core's collider and
			// sets Step 3 on all three colour objects. GoTimeToDestroy stays false.
			Drop(f, 0, guns[hit]);
			Assert.Equal(hit, end.ThisBoss);
			Assert.False(guns[hit]);
			Assert.True(end.Expl[hit].activeSelf);
			Assert.Equal(hit == 3, core.GetComponent<Collider2D>().enabled);
		}
		Assert.All(colours, c => Assert.Equal(3, Scene.Param(c, "Step")));
		Assert.False(end.GoTimeToDestroy);

		// The core hit destroys the core and Guts1, shows Expl[6] at (1, 1, 0), sets
		// GoTimeToDestroy and plays the death clip. Four frames later the star opens, and the body
		// stays.
		Drop(f, 0, core);
		Assert.False(core);
		Assert.False(guts[0]);
		Assert.True(end.Expl[6].activeSelf);
		Assert.Equal(new Vector3(1, 1, 0), end.Expl[6].transform.position);
		Assert.True(end.GoTimeToDestroy);
		Assert.Equal("death", end.SoundBoom.GetComponent<AudioSource>().clip.name);
		Scene.Frames(4);
		Assert.True(f.Level.StarAllLevel);
		Assert.True(body);
	}

	/// <summary>
	/// The smoke objects come in the order Smoke, SmokeL, SmokeR, and the array holds each one's
	/// emissionRate.
	/// </summary>
	static float[] Smoke(GameObject[] smoke) { return Array.ConvertAll(smoke, o => o.GetComponent<ParticleSystem>().emissionRate); }

	[Theory]
	[InlineData(false, new[] { 2, 3, 4, 5 })]
	[InlineData(true, new[] { 0, 2, 2, 3 })]
	public void EachLapRaisesTheColourStageAndWithTheTankEverySecondLap(bool tank, int[] stages)
	{
		Host.Reset();
		// Rows: without the Tank flag, four laps give stages 2, 3, 4, 5. With it they give 0, 2,
		// 2, 3, and at stage 0 the second gun has no Step parameter set (null).
		PlayerPrefs.SetInt("Tank", tank ? 1 : 0);
		Fight f = Level(0, null);
		GameObject[] guns = { Scene.Make("Gun", typeof(Animator), typeof(BossLastShoot)), Scene.Make("Gun2", typeof(Animator)) };
		guns[0].GetComponent<BossLastShoot>().LastColorLevel = 9;
		// BossObj1 holds the stage, and BossObj2 only gets the Step parameter.
		Set(f.Air, "BossObj1", guns[0], "BossObj2", guns[1]);
		Host.Frame();
		foreach (int stage in stages)
		{
			Lap(f);
			Assert.Equal(stage, guns[0].GetComponent<BossLastShoot>().NowColorLevel);
			Assert.Equal(stage == 0 ? null : (object)stage, Scene.Param(guns[1], "Step"));
		}
	}

	[Theory]
	[InlineData(0, 0)]
	[InlineData(1, 1)]
	[InlineData(2, 2)]
	public void Boss2LeftStillSmokesOnTheWindSideAndItsWheelsStandStill(int wind, int smoking)
	{
		Host.Reset();
		// Rows: wind 0, 1 and 2 light Smoke, SmokeL and SmokeR. Exactly one emits at 10, so the
		// rates add up to 10.
		PlayerPrefs.SetInt("_windDirection", wind);
		GameObject body = Scene.Make("Boss2", typeof(B1_body));
		Level(1, body);
		GameObject[] smoke = Objects("Smoke", 3, typeof(ParticleSystem));
		Set(body.GetComponent<B1_body>(), "Boss2", true, "Smoke", smoke[0], "SmokeL", smoke[1], "SmokeR", smoke[2], "speed", 5f);
		GameObject wheel = Scene.Make("Wheel", typeof(B1_wheel));
		wheel.GetComponent<B1_wheel>().NowVector = body;

		// No StartLevel2 runs here. B1_body ends up disabled, the body stays at the origin and the
		// wheel keeps the identity rotation.
		Scene.Frames(3);
		Assert.Equal(10, Smoke(smoke)[smoking]);
		Assert.Equal(10, Smoke(smoke).Sum());
		Assert.False(body.GetComponent<B1_body>().enabled);
		Assert.Equal(new Vector3(0, 0, 0), body.transform.position);
		Assert.True(Quaternion.identity == wheel.transform.rotation);
	}

	[Theory]
	[InlineData(5, 3f, false)]
	[InlineData(15, 3f, true)]
	[InlineData(15, -8f, false)]
	public void WithoutGoATurretWaitsItsTimeAndTracksOnlyPastMinX(int frames, float shipX, bool turned)
	{
		Host.Reset();
		Fight f = Level(2, null);
		GameObject turret = Turret(f, "Gun");
		// MinX -5 and MaxX 5 bound the ship x the turret follows. Rows: 5 frames is too soon, 15
		// frames with the ship at x 3 turns it, and at x -8, past MinX, it stays still.
		Set(turret.GetComponent<LookAtAir>(), "MyTime", 0.5f, "StartTime", 0.3f, "MinX", -5f, "MaxX", 5f);
		f.Ship.transform.position = new Vector3(shipX, 3, 0);
		Scene.Frames(frames);
		Assert.Equal(turned, Quaternion.identity != turret.transform.rotation);
	}

	[Theory]
	[InlineData(false, 4f, 3f)]
	[InlineData(true, 1f, 4f)]
	public void ABossShotEasesTowardItsMarkStopsInPauseAndGoesWhenTheLevelEnds(bool aliens, float x, float y)
	{
		Host.Reset();
		Fight f = Level(4, null);
		f.Ship.transform.position = new Vector3(4, 3, 0);
		GameObject shot = Scene.Make("Shot", typeof(ShootBoss));
		// Rows: without Aliens the shot eases toward the ship at (4, 3). With Aliens it eases
		// toward (1, 4).
		Set(shot.GetComponent<ShootBoss>(), "Ship", f.Ship, "speed", 5f, "Aliens", aliens, "Centre", 1f, "SoundShoot", Scene.Clip("shoot"));
		// The first frame plays the shoot clip on AudioEcho[0].
		Host.Frame();
		Assert.Equal("shoot", f.Level.AudioEcho[0].GetComponent<AudioSource>().clip.name);
		Assert.True(f.Level.AudioEcho[0].GetComponent<AudioSource>().isPlaying);
		Vector3 at = shot.transform.position;
		Host.Frame();
		// Each frame the shot moves a tenth of the way to its mark. From (0, 0) toward (4, 3) that
		// is (0.4, 0.3).
		Assert.True(Vector3.Lerp(at, new Vector3(x, y, 0), 0.1f) == shot.transform.position);
		at = shot.transform.position;
		// During Pause the shot holds still. TheEnd destroys it in the next frame.
		f.Level.Pause = true;
		Host.Frame();
		Assert.Equal(at, shot.transform.position);
		f.Level.Pause = false;
		f.Level.TheEnd = true;
		Host.Frame();
		Assert.False(shot);
	}

	[Theory]
	[InlineData(1, 5f, 2f)]
	[InlineData(1, -5f, -2f)]
	[InlineData(2, 5f, 2f)]
	[InlineData(2, -5f, -2f)]
	[InlineData(3, 5f, 1f)]
	[InlineData(4, 5f, 1f)]
	[InlineData(5, 5f, 1f)]
	public void AtTheLastColourTheBossTurnsToThePlaneAndFiresAsItCrossesTheCentre(int level, float shipX, float heading)
	{
		Host.Reset();
		GameObject body = Scene.Make("Boss", typeof(B1_body));
		Fight f = Level(level - 1, body);
		B1_body patrol = body.GetComponent<B1_body>();
		Set(patrol, "speed", 5f, "SpeedBoss", 2f);
		// Boss 2 patrols right of the others: its turn points are 7 and 18.
		float c = level == 2 ? 12 : 0;
		body.transform.position = new Vector3(c, 0, 0);
		GameObject[] guns = Tentacles(f, 4, level);
		GameObject missile = new GameObject("Missile"), flash = new GameObject("Flash");
		missile.SetActive(false);
		flash.SetActive(false);
		GameObject barrel = Scene.Make("Barrel", typeof(Backsliding));
		// The barrel recoils toward z -0.95 and comes back. Its script starts off until the shot
		// enables it.
		Set(barrel.GetComponent<Backsliding>(), "EndCoordinates", -0.95f, "speed", 5f, "speedPos", -1f);
		barrel.GetComponent<Backsliding>().enabled = false;
		BossLastShoot shot = guns[1].GetComponent<BossLastShoot>();
		// guns[1] reaches its last stage, 2, on the first lap: it starts at NowLevel = level.
		Set(shot, "LastColorLevel", 2, "Level", f.Level.gameObject, "Missile", missile, "Ship", f.Ship, "Boss", body, "Centre", c,
			"Air", f.Air.gameObject, "SpeedAir", 0.3f, "SpeedBoss", 0.5f, "Tentacle1", guns[0], "Tentacle2", guns[2],
			"Tentacle3", guns[3], "Backsliding", barrel, "BackslidingBoom", flash, "AudioGun", Scene.Make("AudioGun", typeof(AudioSource)));
		f.Air.BossObj1 = guns[1];
		f.Ship.transform.position = new Vector3(c + shipX, 3, 0);
		Host.Frame();
		Lap(f);
		// That lap sets KillShip and Bonus_go. For bosses 1 and 2 the patrol heading is ±2, toward
		// the ship's side (ship at +5 gives 2, at -5 gives -2). For bosses 3 to 5 it is 1.
		Assert.True(shot.KillShip);
		Assert.True(f.Level.Bonus_go);
		Assert.Equal(heading, patrol.NowVector);
		foreach (GameObject g in new[] { guns[0], guns[2] })
		{
			// The other tentacles get Step 4 only for bosses above 2. Their BossLastShoot stays
			// on, except for bosses 3 and 4.
			Assert.Equal(level > 2 ? 4 : (object)null, Scene.Param(g, "Step"));
			Assert.Equal(level != 3 && level != 4, g.GetComponent<BossLastShoot>().enabled);
		}

		// Within one unit of Centre the game slows down; within half a unit the missile goes.
		f.Ship.transform.position = new Vector3(c + 0.6f, 3, 0);
		Host.Frame();
		Assert.Equal(0.3f, f.Air.GetComponent<Animator>().speed);
		Assert.Equal(level < 3 ? 0.5f : 5f, patrol.speed);
		Assert.Equal(level == 3 ? 0.5f : 1f, guns[0].GetComponent<Animator>().speed);
		Assert.False(missile.activeSelf);
		// At 0.4 from c the missile and flash show, the gun sound plays and BossLastShoot switches
		// itself off.
		f.Ship.transform.position = new Vector3(c - 0.4f, 3, 0);
		Host.Frame();
		Assert.True(missile.activeSelf);
		Assert.True(flash.activeSelf);
		Assert.True(shot.AudioGun.GetComponent<AudioSource>().isPlaying);
		Assert.False(shot.enabled);

		// The barrel recoils to EndCoordinates, comes back and stops.
		float low = 0;
		// Over 40 frames the lowest z must reach between -1 and -0.85. The barrel ends between 0
		// and 0.2 with Backsliding off.
		for (int i = 0; i < 40; i++, Host.Frame()) low = Math.Min(low, barrel.transform.localPosition.z);
		Assert.InRange(low, -1f, -0.85f);
		Assert.InRange(barrel.transform.localPosition.z, 0f, 0.2f);
		Assert.False(barrel.GetComponent<Backsliding>().enabled);
	}

	[Fact]
	public void TheHeadArmsItselfOnItsLapAndGreysTheTentacles()
	{
		Host.Reset();
		Fight f = Level(2, null);
		GameObject[] tentacles = Tentacles(f, 3, 3);
		GameObject head = Scene.Make("Head", typeof(BossLastShoot), typeof(BossHead));
		GameObject missile = new GameObject("Missile");
		missile.SetActive(false);
		// Centre 2 with the ship at x 2.2 puts the plane within range of the head from the start.
		Set(head.GetComponent<BossLastShoot>(), "LastColorLevel", 9, "Missile", missile, "Ship", f.Ship, "Centre", 2f);
		Set(head.GetComponent<BossHead>(), "Air", f.Air.gameObject, "MyNum", 3, "Head", head, "ColorGun", tentacles);
		f.Ship.transform.position = new Vector3(2.2f, 3, 0);
		Host.Frame();
		// The first lap enables BossHead. The second sets Step 4 on every tentacle, fires the
		// missile and disables BossHead.
		Lap(f);
		Assert.True(head.GetComponent<BossHead>().enabled);
		Lap(f);
		Assert.All(tentacles, t => Assert.Equal(4, Scene.Param(t, "Step")));
		Assert.False(head.GetComponent<BossHead>().enabled);
		Assert.True(missile.activeSelf);
	}

	[Theory]
	[InlineData(1, "massive_target", 0, true)]
	[InlineData(1, "massive_target", 1, false)]
	[InlineData(5, "scorched_earth", 0, true)]
	[InlineData(5, "scorched_earth", 1, false)]
	public void TheBossAchievementIsAskedForOnlyWhileNotYetSaved(int level, string key, int saved, bool asked)
	{
		Host.Reset();
		// Rows: with the key saved as 0 the achievement pop-up starts with its English name. With
		// it saved as 1 no pop-up starts and the text stays "". The key ends as 1 either way.
		PlayerPrefs.SetInt(key, saved);
		GameObject body = Scene.Make("Boss", typeof(B1_body), typeof(AudioSource));
		Fight f = Level(level - 1, body);
		B1_destroy end = Destroyer(f, body, level, 1);
		// These fields give DestroyThisBoss the guns and guts it reads for bosses 1 and 5.
		// totalBoss starts at 4.
		Set(end, "B1_Gun1", Turret(f, "Gun"), "B5_Guns", Objects("Gun", 1), "Guts1", new GameObject("Guts1"),
			"Guts2", new GameObject("Guts2"), "totalBoss", 4);
		PlayerPrefs.SetInt("_MyLang", 1);
		Host.Frame();
		end.DestroyThisBoss();
		Posts name = GameObject.Find("NameAchiv").GetComponent<Posts>();
		Assert.Equal(1, PlayerPrefs.GetInt(key));
		Assert.Equal(asked, name.Go);
		Assert.Equal(asked ? (level == 1 ? "Massive Target" : "Scorched Earth") : "", name.TextPosts[0].GetComponent<TextMesh>().text);
	}

	[Fact]
	public void AfterAFullTakeOffBoss1StartsWhenThePlayerGetsControl()
	{
		Host.Reset();
		// _Landing 0 selects the full take-off rather than the fast start.
		PlayerPrefs.SetInt("_Landing", 0);
		GameObject body = Scene.Make("Boss1", typeof(B1_body), typeof(AudioSource));
		Fight f = Level(0, body);
		body.GetComponent<B1_body>().enabled = false;
		body.GetComponent<AudioSource>().loop = true;
		GameObject[] guns = Objects("Gun", 2, typeof(Animator));
		StartLevel start = Starter<StartLevel>(f);
		Set(start, "Pack1", true, "Boss", Turret(f, "Turret"), "BossBody", body, "Gun1", guns[0], "Gun2", guns[1]);
		// The boss and the plane stay off for 16 frames. By frame 18 the plane has control, the
		// patrol and looping sound run, and both guns are at Step 1.
		Scene.Frames(16, 1f);
		Assert.False(body.GetComponent<B1_body>().enabled);
		Assert.False(f.Air.enabled);
		Scene.Frames(2, 1f);
		Assert.True(f.Air.enabled);
		Assert.True(body.GetComponent<B1_body>().enabled);
		Assert.True(body.GetComponent<AudioSource>().isPlaying);
		Assert.All(guns, g => Assert.Equal(1, Scene.Param(g, "Step")));
	}
}
