/*
 * Holds cheat flags that the yes answer reads, and colliders that either answer switches back on.
 */
using UnityEngine;

public class QuestionnaireCheat : MonoBehaviour {

    public bool Descentless;
    public bool Megastrike;
    public bool Landing;
    public GameObject Button;
    public int totalColliderActives;
    public GameObject[] ColliderOn;


    public GameObject QuestionnaireCheatTable;


    // QuestionnaireCheatActive - устанавливает данные (вызывается у кнопки ДА)
    public void QuestionnaireCheatActive() {
        // Enables BoxCollider2D on the first totalColliderActives entries, so that count must not
        // exceed the array length.
        for (int i=0; i<totalColliderActives; i++) {
            ColliderOn[i].GetComponent<BoxCollider2D>().enabled = true;
        }
    }
}
