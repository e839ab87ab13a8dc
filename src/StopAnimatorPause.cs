/*
 * Keeps the Animator's enabled state in step with the level's Pause flag each frame, off while
 * paused and back on after, unless NotStop is set. The Animator is toggled only when the two
 * disagree.
 */
using UnityEngine;

public class StopAnimatorPause : MonoBehaviour
{
    LevelCreate levelCreate;
    public bool NotStop;
    void Awake()
    {
        levelCreate = GameObject.Find("Level").GetComponent<LevelCreate>();
    }
    // Update is called once per frame
    void Update()
    {
        if(NotStop == false)
        {
            if (gameObject.GetComponent<Animator>().enabled == true && levelCreate.Pause == true)
            {
                gameObject.GetComponent<Animator>().enabled = false;
            }
            else if (gameObject.GetComponent<Animator>().enabled == false && levelCreate.Pause == false)
            {
                gameObject.GetComponent<Animator>().enabled = true;
            }
        }
    }
}
