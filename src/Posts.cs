/*
 * Shows a text entry by fading its alpha up step by step on two TextMesh objects, a TextPosts
 * entry and its TextPosts_S twin. It holds the text, fades it out, then moves to the next MyText
 * entry while Memory allows. Update runs only while Go is set and the game is not paused. The
 * AddColor, Delay and SubtractColor flags form a cycle in which each phase resets MyTime and
 * CountTime to 100 before the next. Start fills the localized text tables, indexed by language.
 */
using UnityEngine;

public class Posts : MonoBehaviour {
	// UI TEXT ARRAYS
	public GameObject[] TextPosts;
	/// <summary>
	/// Second TextMesh for each post, given the same alpha and text as its TextPosts twin.
	/// </summary>
	public GameObject[] TextPosts_S;

	// TEXT TABLES
	public string[] BonusFound      = new string[5] { "Бонус найден", "", "", "", "" };
	public string[] GeneralSpotted  = new string[5] { "Генерал обнаружен", "", "", "", "" };
	public string[] Achievement     = new string[5] { "Достижение", "", "", "", "" };
	public string[] Unlocked        = new string[5] { "разблокировано", "", "", "", "" };
	public string[] Stars           = new string[5] { "Звезда заработана", "", "", "", "" };

	// STATE
	public float ColorA;
	/// <summary>
	/// How many more MyText entries to show after the current one; 0 ends the sequence.
	/// </summary>
	public int Memory;
	/// <summary>
	/// Index into MyText, increased before each new entry is shown.
	/// </summary>
	public int NextText;
	/// <summary>
	/// Selects which TextPosts and TextPosts_S pair is animated.
	/// </summary>
	public int NumberOfPosts;
	public string[] MyText;

	// HELPERS
	private LevelCreate levelCreate;

	// FLAGS
	public bool Delay;
	public bool SubtractColor;
	public bool AddColor;
	public bool Go;

	// TIMERS
	public float MyTime = 100f;
	/// <summary>
	/// Falls by Step on each fade step, while MyTime falls by real time. A step runs only while
	/// CountTime is above MyTime, so fades advance about once per 0.05 s of game time: 20 steps of
	/// 0.05 alpha, about 1 s per fade.
	/// </summary>
	public float CountTime = 100f;
	public float Step = 0.05f;
	public float StepColor = 0.05f;
	/// <summary>
	/// Hold ends when MyTime reaches 98, about 2 seconds after fade-in completes.
	/// </summary>
	public float StepDelay = 98f;

	// =============================================================
	// START
	// =============================================================
	private void Start() {
		// Fill localized text tables
		BonusFound[0]     = "Бонус найден";
		// Start fills every language slot of these three tables; the field initializers hold only
		// slot 0.
		BonusFound[1]     = "Bonus found";
		BonusFound[2]     = "Bonus ist gefunden";
		BonusFound[3]     = "找到了奖金";
		BonusFound[4]     = "El bono conseguido";

		GeneralSpotted[0] = "Генерал обнаружен";
		GeneralSpotted[1] = "General spotted";
		GeneralSpotted[2] = "General ist gefunden";
		GeneralSpotted[3] = "找到了大将";
		GeneralSpotted[4] = "El general descubierto";

		Stars[0]          = "Звезда заработана";
		Stars[1]          = "Star earned";
		Stars[2]          = "Stern ist verdient";
		Stars[3]          = "挣好了奖章星";
		Stars[4]          = "Una estrella conseguida";
	}

	private void Awake() {
		levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
	}

	// =============================================================
	// UPDATE
	// =============================================================
	private void Update() {
		if (!levelCreate.Pause && Go) {
			MyTime -= Time.deltaTime;

			// Throttle: skips this frame's fade step until MyTime has fallen below CountTime.
			if (CountTime > MyTime) {
				// --- FADE IN ---
				if (AddColor) {
					CountTime -= Step;
					TextPosts[NumberOfPosts].GetComponent<TextMesh>().color =
						new Color(
							TextPosts[NumberOfPosts].GetComponent<TextMesh>().color.r,
							TextPosts[NumberOfPosts].GetComponent<TextMesh>().color.g,
							TextPosts[NumberOfPosts].GetComponent<TextMesh>().color.b,
							ColorA
						);

					TextPosts_S[NumberOfPosts].GetComponent<TextMesh>().color =
						new Color(
							TextPosts_S[NumberOfPosts].GetComponent<TextMesh>().color.r,
							TextPosts_S[NumberOfPosts].GetComponent<TextMesh>().color.g,
							TextPosts_S[NumberOfPosts].GetComponent<TextMesh>().color.b,
							ColorA
						);

					ColorA += StepColor;

					// Full alpha ends the fade-in; the timers restart so the hold counts from 100.
					if (ColorA >= 1f) {
						AddColor = false;
						MyTime   = 100f;
						CountTime = 100f;
						Delay     = true;
					}
				}

				// --- WAIT AFTER FADE IN ---
				if (Delay && MyTime <= StepDelay) {
					// Hold over: the timers restart and fade-out begins.
					MyTime    = 100f;
					CountTime = 100f;
					Delay     = false;
					SubtractColor = true;
				}

				// --- FADE OUT ---
				if (SubtractColor) {
					CountTime -= Step;
					TextPosts[NumberOfPosts].GetComponent<TextMesh>().color =
						new Color(
							TextPosts[NumberOfPosts].GetComponent<TextMesh>().color.r,
							TextPosts[NumberOfPosts].GetComponent<TextMesh>().color.g,
							TextPosts[NumberOfPosts].GetComponent<TextMesh>().color.b,
							ColorA
						);

					TextPosts_S[NumberOfPosts].GetComponent<TextMesh>().color =
						new Color(
							TextPosts_S[NumberOfPosts].GetComponent<TextMesh>().color.r,
							TextPosts_S[NumberOfPosts].GetComponent<TextMesh>().color.g,
							TextPosts_S[NumberOfPosts].GetComponent<TextMesh>().color.b,
							ColorA
						);

					ColorA -= StepColor;

					// Fade-out ends on the applied alpha. The colour is set before ColorA drops,
					// so the applied value trails ColorA by one step.
					if (TextPosts[NumberOfPosts].GetComponent<TextMesh>().color.a <= 0f) {
						SubtractColor = false;
						MyTime       = 100f;
						CountTime    = 100f;
						AddColor     = true;

						// With Memory at 0 the cycle stops; otherwise the next MyText entry is
						// loaded and, because AddColor is set, fades in at once.
						if (Memory == 0) {
							Go = false;
						} else {
							Memory--;
							NextText++;
							TextPosts[NumberOfPosts].GetComponent<TextMesh>().text = MyText[NextText];
							TextPosts_S[NumberOfPosts].GetComponent<TextMesh>().text = MyText[NextText];
						}
					}
				}
			}
		}
	}
}
