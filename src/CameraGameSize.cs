using UnityEngine;

/// <summary>
/// Sets the frame rate cap and fits the orthographic camera to the screen's aspect ratio.
/// </summary>
public class CameraGameSize : MonoBehaviour {

    // Скрипт прикрепляем к камере
    // Центр экрана (0;0)

    public float distanceX, distanceY;
    /// <summary>
    /// Start records the screen size here; it reads Screen directly rather than these fields.
    /// </summary>
    public float MyWidth;
    public float MyHeight;

    void Start() {
        MyWidth = Screen.width;
        MyHeight = Screen.height;
        // Выключаем вертикальную развёртку экрана, чтобы FPS был фиксированный 
        QualitySettings.vSyncCount = 0;
        // Устанавливаем FPS 300 (макс.) и игра будет работать на лучшей скорости, которую может потянуть устройство при этом ставя макс. возможный FPS для экрана устройства
        Application.targetFrameRate = 300;

        #region CalcDem
        // Видимая область поля. Зависит от отношения высоты к ширине.
        float height_to_width = Screen.height * 1f / Screen.width;

        // Высчитываем сколько юнитов экран в высоту, питоговое число  = половина экрана
        float calc_len = 1920 * height_to_width / 200;

        // Зумируем камеру устанавливая размер её экрана равным выч. значению
        Camera.main.orthographicSize = calc_len;
        #endregion
    }
}
