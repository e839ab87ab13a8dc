using UnityEngine;

public class Seagull : MonoBehaviour {
	// -------------------------------------------------------------
	// POSITION & MOVEMENT
	// -------------------------------------------------------------
	public Vector3 pos;
	public Vector3 StartPos;

	public float EndPos;
	public float speed;
	public float speedPos;
	public float fromTheMiddle;
	public float Middle;
	public bool WinGame;

	// -------------------------------------------------------------
	// AUDIO & STEREO PAN HELPERS
	// -------------------------------------------------------------
	public AudioClip Scream;
	public bool scream;
	public GameObject AudioGame;

	/// <summary>
	/// L must be non-zero; it is the span from MinX used to scale the pan.
	/// </summary>
	public float L;       // Span used for pan calculation
	public float MinX;    // Leftmost position
	public float MaxX;    // Rightmost position
	public float Temp;    // Temporary storage for pan calculation
	public float Proc;    // Percentage (0..1) used for stereo pan

	// Simple clamp from -0.8 to 0.8
	private float StereoPan(float pan) {
		if (pan < -0.8f) return -0.8f;
		if (pan > 0.8f)  return 0.8f;
		return pan;
	}

	// =============================================================
	// START
	// =============================================================
	private void Start() {
		StartPos = transform.position;
	}

	// =============================================================
	// UPDATE
	// =============================================================
	private void Update() {
		// --- AUDIO PAN CALC & PLAY ---
		if (scream) {
			Temp = MinX - gameObject.transform.localPosition.x;
			// Proc is the distance from MinX as a fraction of L. For example, with L = 10 and the
			// bird 5 units from MinX, Proc is 0.5 and the pan is 0 (centre).
			Proc = Mathf.Abs(Temp / L);

			scream = false;
			AudioGame.GetComponent<AudioSource>().clip = Scream;
			AudioGame.GetComponent<AudioSource>().panStereo =
				StereoPan(-1f + 2f * Proc);
			AudioGame.GetComponent<AudioSource>().Play();
			AudioGame.GetComponent<AudioSource>().loop = false;
		}

		// --- BASIC MOVEMENT ---
		if (!WinGame) {
			// Normal horizontal movement until reaching EndPos
			if (transform.position.x < EndPos) {
				pos = new Vector3(transform.position.x + speedPos,
				                 transform.position.y,
				                 transform.position.z);

				transform.position = Vector3.Lerp(transform.position,
				                                 pos,
				                                 Time.deltaTime * speed);
			} else {
				// Reached EndPos → reset and deactivate
				transform.position = StartPos;
				gameObject.SetActive(false);
			}
		} else {
			// Winning state: moves while still right of EndPos
			if (transform.position.x > EndPos) {
				pos = new Vector3(transform.position.x + speedPos,
				                 transform.position.y,
				                 transform.position.z);

				transform.position = Vector3.Lerp(transform.position,
				                                 pos,
				                                 Time.deltaTime * speed);
			} else {
				transform.position = StartPos;
				gameObject.SetActive(false);
			}
		}
	}
}
