using UnityEngine;
//Служебный инвентарь - Мусор

public class HiddenData : MonoBehaviour {

    // содержит данные для загрузки из другой сцены
    // 0, 1 - Левел "Загрузка экрана"
    public GameObject[] MyData;
}
