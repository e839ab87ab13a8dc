/*
 * Applies any saved _SoundVolume to this AudioSource once, then disables itself.
 */
using UnityEngine;

public class MyVolume : MonoBehaviour {
    
   
    void Start () {
         if (PlayerPrefs.HasKey("_SoundVolume")) {
         GetComponent<AudioSource>().volume = 1.0f * (PlayerPrefs.GetFloat("_SoundVolume"));    
         }
         GetComponent<MyVolume>().enabled = false;
    }
}
