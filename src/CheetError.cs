/*
 * Fades two TextMesh labels in and then waits for any key to clear them and deactivate the object.
 * TextObj needs at least two entries.
 */
using UnityEngine;

public class CheetError : MonoBehaviour
{

    public GameObject[] TextObj;
    public float Step = 0.01f;
    public float Alfa;
    public bool Go;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Go == false)
        {
            // Alpha grows by Step per second, so the default 0.01 takes about 100 seconds to reach
            // full opacity.
            Alfa += Step * Time.deltaTime;
            TextObj[0].GetComponent<TextMesh>().color = new Color(TextObj[0].GetComponent<TextMesh>().color.r, TextObj[0].GetComponent<TextMesh>().color.g, TextObj[0].GetComponent<TextMesh>().color.b, Alfa);
            TextObj[1].GetComponent<TextMesh>().color = new Color(TextObj[1].GetComponent<TextMesh>().color.r, TextObj[1].GetComponent<TextMesh>().color.g, TextObj[1].GetComponent<TextMesh>().color.b, Alfa);
            if (Alfa >= 1)
            {
                Go = true;
            }
        }
        else
        {
            if (Input.anyKeyDown)
            {
                // Alpha and Alfa reset to 0 before deactivation, so the next activation fades in
                // again from nothing.
                TextObj[0].GetComponent<TextMesh>().color = new Color(TextObj[0].GetComponent<TextMesh>().color.r, TextObj[0].GetComponent<TextMesh>().color.g, TextObj[0].GetComponent<TextMesh>().color.b, 0);
                TextObj[1].GetComponent<TextMesh>().color = new Color(TextObj[1].GetComponent<TextMesh>().color.r, TextObj[1].GetComponent<TextMesh>().color.g, TextObj[1].GetComponent<TextMesh>().color.b, 0);
                Go = false;
                Alfa = 0;
                gameObject.SetActive(false);
            }
        }
    }
}
