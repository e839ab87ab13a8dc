/*
 * Fades in a demo screen, then waits for any key. The key enables four colliders, clears
 * Jump_b.Demo on the first, and destroys this object.
 */
using UnityEngine;

public class DemoText : MonoBehaviour
{
    public GameObject[] TextObj;
    public float Step = 0.01f;
    public float Alfa;
    public bool Go;
    public int NowText;
    /// <summary>
    /// Collid must hold at least four objects with BoxCollider2D, and the first also needs Jump_b.
    /// </summary>
    public GameObject[] Collid = new GameObject[4];
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Go == false)
        {
            // Every frame NowText restarts at 1 and walks to 6, so TextObj needs seven entries:
            // TextMesh labels at 1 to 6 and a SpriteRenderer at 0.
            Alfa += Step * Time.deltaTime;
            NowText = 1;
            TextObj[NowText].GetComponent<TextMesh>().color = new Color(TextObj[NowText].GetComponent<TextMesh>().color.r, TextObj[NowText].GetComponent<TextMesh>().color.g, TextObj[NowText].GetComponent<TextMesh>().color.b, Alfa);
            NowText++;
            TextObj[NowText].GetComponent<TextMesh>().color = new Color(TextObj[NowText].GetComponent<TextMesh>().color.r, TextObj[NowText].GetComponent<TextMesh>().color.g, TextObj[NowText].GetComponent<TextMesh>().color.b, Alfa);
            NowText++;
            TextObj[NowText].GetComponent<TextMesh>().color = new Color(TextObj[NowText].GetComponent<TextMesh>().color.r, TextObj[NowText].GetComponent<TextMesh>().color.g, TextObj[NowText].GetComponent<TextMesh>().color.b, Alfa);
            NowText++;
            TextObj[NowText].GetComponent<TextMesh>().color = new Color(TextObj[NowText].GetComponent<TextMesh>().color.r, TextObj[NowText].GetComponent<TextMesh>().color.g, TextObj[NowText].GetComponent<TextMesh>().color.b, Alfa);
            NowText++;
            TextObj[NowText].GetComponent<TextMesh>().color = new Color(TextObj[NowText].GetComponent<TextMesh>().color.r, TextObj[NowText].GetComponent<TextMesh>().color.g, TextObj[NowText].GetComponent<TextMesh>().color.b, Alfa);
            NowText++;
            TextObj[NowText].GetComponent<TextMesh>().color = new Color(TextObj[NowText].GetComponent<TextMesh>().color.r, TextObj[NowText].GetComponent<TextMesh>().color.g, TextObj[NowText].GetComponent<TextMesh>().color.b, Alfa);
            TextObj[0].GetComponent<SpriteRenderer>().color = new Color(TextObj[0].GetComponent<SpriteRenderer>().color.r, TextObj[0].GetComponent<SpriteRenderer>().color.g, TextObj[0].GetComponent<SpriteRenderer>().color.b, Alfa);
            // The test is strictly greater than 1, so the fade runs one step past full alpha
            // before input is read.
            if (Alfa > 1)
            {
                Go = true;
            }
        }
        else
        {
            if (Input.anyKeyDown)
            {
                // Colliders stay disabled until the demo ends, and Jump_b leaves demo mode first.
                Collid[0].GetComponent<Jump_b>().Demo = false;
                Collid[0].GetComponent<BoxCollider2D>().enabled = true;
                Collid[1].GetComponent<BoxCollider2D>().enabled = true;
                Collid[2].GetComponent<BoxCollider2D>().enabled = true;
                Collid[3].GetComponent<BoxCollider2D>().enabled = true;
                Destroy(gameObject);
            }
        }
    }
}
