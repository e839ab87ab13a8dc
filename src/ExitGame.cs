/*
 * On a left click over this object, releases any PC_button, zeroes the saved round and boss level,
 * then quits.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour
{
    void OnMouseOver()
    {
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            if (this.gameObject.GetComponent<PC_button>())
                this.gameObject.GetComponent<PC_button>().OffButton();
            PlayerPrefs.SetInt("_MyRound", 0);
            PlayerPrefs.SetInt("_BossLevel", 0);
            Application.Quit();
        }
    }
}
