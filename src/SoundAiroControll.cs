/*
 * Pans an object's engine sound by its horizontal position, clamped to plus or minus 0.8 by
 * StereoPan. For trains it also fades the sound while the object is outside MinTrain to MaxTrain
 * and restores the volume cached in Start inside that range.
 */
using UnityEngine;

public class SoundAiroControll : MonoBehaviour
{
    public GameObject AirSound;
    public float L = 19.6f;
    public float MinX;
    public float MaxX;
    public float Temp;
    public float Proc;
    public float MyVolume;
    public float VolumeStep = 0.02f;

    public bool Train;
    public bool Tovarniak;

    public float Test;

    public float MinTrain;
    public float MaxTrain;

    // Start is called before the first frame update
    void Start() { MyVolume = AirSound.GetComponent<AudioSource>().volume; }

    float StereoPan(float pan)
    {
        Test = pan;
        if (pan < -0.8f)
        { return -0.8f; }
        else if (pan > 0.8f)
        { return 0.8f; }

        else return pan;
    }
    // Update is called once per frame
    void Update()
    {
        // With L 19.6: x at MinX gives Proc 0 and pan -1, clamped to -0.8. MinX + 9.8 gives pan 0,
        // and MinX + 19.6 gives 0.8. Because of the absolute value, positions left of MinX mirror
        // those to the right.
        Temp = (MinX) - gameObject.transform.position.x;
        Proc = Mathf.Abs(Temp / L);

        AirSound.GetComponent<AudioSource>().panStereo = StereoPan(-1f + (2f * Proc));

        if (Train == true)
        {
            if (gameObject.transform.position.x < MinTrain || gameObject.transform.position.x > MaxTrain)
            {
                // The fade is applied per frame, so its speed depends on frame rate: 0.02 / 3 per
                // frame needs about 150 frames to drop from 1 to 0.
                AirSound.GetComponent<AudioSource>().volume -= (VolumeStep / 3);
            }
            else
            {
                AirSound.GetComponent<AudioSource>().volume = MyVolume;
                AirSound.GetComponent<AudioSource>().enabled = true;
            }
        }
    }
}
