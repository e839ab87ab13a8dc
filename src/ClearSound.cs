using UnityEngine;

// ClearSound - Скрипт очищающий AudioClip ненужных источников звука
public class ClearSound : MonoBehaviour {

    // Скрипт прикрепляется к не долгоиграющим звукам


    void Start() {
    }

    /// <summary>
    /// Runs every frame; once playback ends the clip is cleared, so a later Play without a new clip
    /// plays nothing.
    /// </summary>
    void Update() {
        // Если игнальный источник не воспроизводит звук - очищаем
        if (!gameObject.GetComponent<AudioSource>().isPlaying) {
            gameObject.GetComponent<AudioSource>().clip = null;
        }
    }
}
