/*
 * Animates the mouse cursor by cycling through the Cursors textures as a software cursor, showing
 * a new frame every SpeedCursor seconds.
 */
using UnityEngine;

public class cursorAnim : MonoBehaviour
{
	public Vector2 mousePos;
	public int XXX, YYY;
	public Texture2D[] Cursors;
	private int Frame;
	public Vector2 StartCursor;
	public float SpeedCursor = 0.1f;
	private float Timer = 0.04f;
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		Timer -= Time.deltaTime;
		// This check runs before indexing, so Frame wraps to 0 after the last texture. With three
		// textures the order is 0, 1, 2, 0.
		if (Frame >= Cursors.Length)
		{
			Frame = 0;
		}
		if (Timer <= 0)
		{
			Cursor.SetCursor(Cursors[Frame], Vector2.zero, CursorMode.ForceSoftware);
			Frame++;
			Timer = SpeedCursor;
		}
	}
}
