/*
 * Applies the saved sound volume once at start: the volume becomes MyVolume times _SoundVolume,
 * the clip plays, and the component disables itself. With Big_Su set, a source that started below
 * 0.1 volume is then forced silent.
 */
using UnityEngine;

public class GetAutoSound : MonoBehaviour
{
    public bool Big_Su;  //Все звуки
    private bool OffSound;

    public float MyVolume = 1;

    void Start()     //Определение для текущего звука громкости определенных настроек
    {
        if (Big_Su == true && this.gameObject.GetComponent<AudioSource>().volume < 0.1f)
        {
            OffSound = true;
        }
        this.gameObject.GetComponent<AudioSource>().volume = this.MyVolume * PlayerPrefs.GetFloat("_SoundVolume");
        this.gameObject.GetComponent<AudioSource>().Play();
        this.gameObject.GetComponent<GetAutoSound>().enabled = false;
        if (OffSound)
        {
            this.gameObject.GetComponent<AudioSource>().volume = 0;
        }
    }
}
