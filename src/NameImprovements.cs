/*
 * Shows a caption naming an improvement when the mouse enters this object's collider or clicks
 * over it, and hides the highlight sprite on exit. ShowImprovements uses PlayerPrefs _MyLang as an
 * index into nameImp, or into Hard when _Aerobatics is 1. It writes the caption to the TextImpEng
 * pair for values 0, 1 and 3, or the TextImpSp pair for 2 and 4, after clearing all four texts. It
 * also lights its own sprite unless DontLight is set and switches off the four foreignLights
 * sprites. Other _MyLang values change nothing.
 */
using UnityEngine;

public class NameImprovements : MonoBehaviour {

    // Всплывающая надпись с названием улучшений
    public string[] nameImp= {"", "", "", "", ""};
    /// <summary>
    /// ShowImprovements disables the SpriteRenderer of all four entries, so each must be assigned.
    /// </summary>
    public GameObject[] foreignLights = new GameObject[4];
    /// <summary>
    /// Start overwrites all five entries, replacing any inspector values.
    /// </summary>
    public string[] Hard = {"", "", "", "", ""};
    public GameObject[] TextImpEng = new GameObject[2];
    public GameObject[] TextImpSp = new GameObject[2];
    public bool DontLight;

    /// <summary>
    /// Clearing both pairs leaves the pair not chosen for the current language blank.
    /// </summary>
    void CLSText () {
     TextImpEng[0].GetComponent<TextMesh>().text = "";
     TextImpEng[1].GetComponent<TextMesh>().text = "";
     TextImpSp[0].GetComponent<TextMesh>().text = "";
     TextImpSp[1].GetComponent<TextMesh>().text = "";
    }

    void Start() {
    Hard[0] = "Высший пилотаж";
    Hard[1] = "Stunt flying ";
    Hard[2] = ("Kunstfliegen");
    Hard[3] = "高级驾驶术";
    Hard[4] = "Maestría superior";

    }
    // Определяем язык игры и выводим всплывающую надпись
    void  ShowImprovements () {
        // GetInt returns 0 for a missing key, so an unset language takes this branch with index 0.
        if(PlayerPrefs.GetInt("_MyLang") == 0 ||PlayerPrefs.GetInt("_MyLang") == 1 || PlayerPrefs.GetInt("_MyLang") == 3) {
          CLSText();
          TextImpEng[0].GetComponent<TextMesh>().text = nameImp[PlayerPrefs.GetInt("_MyLang")];
          TextImpEng[1].GetComponent<TextMesh>().text = nameImp[PlayerPrefs.GetInt("_MyLang")];
          // Aerobatics mode replaces the ordinary name with the Hard caption for the same
          // language.
          if(PlayerPrefs.GetInt("_Aerobatics") == 1) {
          TextImpEng[0].GetComponent<TextMesh>().text = Hard[PlayerPrefs.GetInt("_MyLang")];
          TextImpEng[1].GetComponent<TextMesh>().text = Hard[PlayerPrefs.GetInt("_MyLang")];    
          }
          if(DontLight == false) {
          GetComponent<SpriteRenderer>().enabled = true;    
          }
          foreignLights[0].GetComponent<SpriteRenderer>().enabled = false;
          foreignLights[1].GetComponent<SpriteRenderer>().enabled = false;
          foreignLights[2].GetComponent<SpriteRenderer>().enabled = false;
          foreignLights[3].GetComponent<SpriteRenderer>().enabled = false;
        
        } else if (PlayerPrefs.GetInt("_MyLang") == 2 || PlayerPrefs.GetInt("_MyLang") == 4) {
          // This pair serves _MyLang 2 and 4, and the index still selects among the five entries.
          CLSText();
          TextImpSp[0].GetComponent<TextMesh>().text = nameImp[PlayerPrefs.GetInt("_MyLang")];
          TextImpSp[1].GetComponent<TextMesh>().text = nameImp[PlayerPrefs.GetInt("_MyLang")];
          if(PlayerPrefs.GetInt("_Aerobatics") == 1) {
          TextImpSp[0].GetComponent<TextMesh>().text = Hard[PlayerPrefs.GetInt("_MyLang")];
          TextImpSp[1].GetComponent<TextMesh>().text = Hard[PlayerPrefs.GetInt("_MyLang")];
          }
          if(DontLight == false) {   
          GetComponent<SpriteRenderer>().enabled = true;
          }
          foreignLights[0].GetComponent<SpriteRenderer>().enabled = false;
          foreignLights[1].GetComponent<SpriteRenderer>().enabled = false;
          foreignLights[2].GetComponent<SpriteRenderer>().enabled = false;
          foreignLights[3].GetComponent<SpriteRenderer>().enabled = false;
        }
   }
    // Нажимаем левую кнопку мыши, когда курсор над областью
    void OnMouseOver() {
        // OnMouseOver runs every frame while hovering. GetKeyDown is true only on the press frame,
        // so each click refreshes the caption once.
        if (Input.GetKeyDown(KeyCode.Mouse0)) {
        ShowImprovements();
        }
    }
    // Только если вошли в область с мышкой
    void OnMouseEnter() {
    // Entry alone shows the caption, with no click needed.
    ShowImprovements();
    }
    // Отключить при выходе из области
    void OnMouseExit() {
    // Only this sprite is hidden, and the caption text stays until the next CLSText.
    GetComponent<SpriteRenderer>().enabled = false;
    }

}
