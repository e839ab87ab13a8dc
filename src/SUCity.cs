/*
 * Moves this object sideways and reverses it at the LeftX and RightX bounds, pausing briefly after
 * each turn. The first turn needs the left bound and also starts the smoke effects. After four
 * turns Update restores RightX, re-enables the animator and Main_ship_SU, and can play the Posadka
 * clip. It then disables itself.
 */
using UnityEngine;

public class SUCity : MonoBehaviour {
	// -------------------------------------------------------------
	// POSITION & MOVEMENT
	// -------------------------------------------------------------
	public Vector3 pos;
	/// <summary>
	/// Set by Flip, which blocks further turns until about one second has passed.
	/// </summary>
	public bool Go;
	/// <summary>
	/// Number of turns done; 4 ends the sequence and then resets to 0.
	/// </summary>
	public int Step;
	public float speed;
	/// <summary>
	/// Per-frame offset, subtracted from x; Flip negates it to reverse direction.
	/// </summary>
	public float speedPos;
	public float LeftX;
	public float RightX;
	/// <summary>
	/// Saved RightX, restored on reset because Flip changes RightX on the third turn.
	/// </summary>
	public float RightTemp;

	// -------------------------------------------------------------
	// EFFECTS
	// -------------------------------------------------------------
	public GameObject Smoke1;
	public GameObject Smoke2;

	// -------------------------------------------------------------
	// INTERNAL REFERENCES
	// -------------------------------------------------------------
	private MusicGame musicGame;

	// -------------------------------------------------------------
	// TIMER
	// -------------------------------------------------------------
	public float MyTime = 100f;

	// Rotations
	public Quaternion LeftPosition;
	public Quaternion RightPosition;

	// =============================================================
	// START
	// =============================================================
	private void Start() {
		RightTemp  = RightX;
		musicGame = GameObject.Find("Music").GetComponent<MusicGame>();
	}

	// =============================================================
	// HELPERS
	// =============================================================
	private void Flip() {
		// On the turn that takes Step from 2 to 3, the right bound becomes 8.82 for the rest of
		// the run.
		if (Step == 2)
			RightX = 8.82f;

		Go = true;
		Step++;
		speedPos *= -1f;
		transform.localScale =
			new Vector3(transform.localScale.x * -1f,
				transform.localScale.y,
				transform.localScale.z);

		// Facing follows the sign of the x scale: negative uses LeftPosition, otherwise
		// RightPosition.
		if (transform.localScale.x < 0f)
			transform.rotation = LeftPosition;
		else
			transform.rotation = RightPosition;
	}

	// =============================================================
	// UPDATE
	// =============================================================
	private void Update() {
		// Fourth turn done: control returns to Main_ship_SU with its starting rotation.
		if (Step == 4) {
			// --- RESET SEQUENCE ---
			Step = 0;
			RightX = RightTemp;

			// Restart animation
			GetComponent<Animator>().enabled = true;
			GetComponent<Animator>().SetBool("Scale", true);

			// Enable main ship logic
			GetComponent<Main_ship_SU>().enabled = true;
			transform.rotation = GetComponent<Main_ship_SU>().StartQ;

			// Play posadka sound if conditions are met
			if (GetComponent<Main_ship_SU>().PlayObject.GetComponent<BoxCollider2D>().enabled ||
			    GetComponent<Main_ship_SU>().PlayObject.GetComponent<Jump_b>().Demo) {

				// The landing clip plays only when the PlayObject collider is enabled or Jump_b is
				// in demo mode, at the saved sound volume.
				musicGame.MainShip_Audio.GetComponent<AudioSource>().clip =
					GetComponent<Main_ship_SU>().Posadka;
				musicGame.MainShip_Audio.GetComponent<AudioSource>().panStereo = 0.2f;
				musicGame.MainShip_Audio.GetComponent<AudioSource>().volume =
					PlayerPrefs.GetFloat("_SoundVolume");
				musicGame.MainShip_Audio.GetComponent<AudioSource>().Play();
			}

			// Disable this controller
			GetComponent<SUCity>().enabled = false;

		} else {
			// --- NORMAL MOVEMENT ---

			// Short pause after each flip
			if (Go) {
				// MyTime runs from 100 to below 99, so the pause lasts about one second.
				MyTime -= Time.deltaTime;
				if (MyTime < 99f) {
					MyTime = 100f;
					Go = false;
				}
			}

			// --- LEFT BOUNDARY ---
			if (!Go && Step == 0) {
				// The first turn needs the left bound only, and it starts both smoke effects.
				if (transform.localPosition.x < LeftX) {
					Smoke1.SetActive(true);
					Smoke2.SetActive(true);
					GetComponent<Animator>().enabled = false;
					Flip();
				}
			}

			// --- LEFT / RIGHT BOUNDARIES (Step != 0) ---
			if (!Go && Step != 0) {
				// Later turns happen at either bound.
				if (transform.localPosition.x < LeftX || transform.localPosition.x > RightX) {
					Flip();
				}
			}

			// --- APPLY MOVEMENT ---
			pos = new Vector3(transform.position.x - speedPos,
			                  transform.position.y,
			                  transform.position.z);

			// Lerping toward a point speedPos away moves about speedPos × speed × deltaTime per
			// frame. With speedPos 1, speed 2 and a 0.02 s frame that is 0.04 units.
			transform.position = Vector3.Lerp(transform.position,
			                                  pos,
			                                  Time.deltaTime * speed);
		}
	}
}
