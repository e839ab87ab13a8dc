using UnityEngine;

/// <summary>
/// Restores a building row each time it enters a wall trigger.
/// </summary>
public class Engineers : MonoBehaviour {



    [Tooltip("")]
    public GameObject BonusBox;     //Обьект бонус-коробка
    [Tooltip("")]
    public bool many;                           //Если true, то коробка может быть восстановлена несколько раз
    [Tooltip("")]
    public int Num = 100;

    void OnTriggerEnter2D(Collider2D other)     //столкновение с коллайдером 
    {
        if (other.tag == "Wall")                //Если это коллайдер стены
        {
            if (Num != other.GetComponent<HouseWall>().NumberRange)
            {
                BonusBox.GetComponent<BonusBox>().RecoveryLine(other.GetComponent<HouseWall>().NumberRange);    //то вызывается метод RecoveryLine из BonusBox.
            }
            else if (many)
            {
                BonusBox.GetComponent<BonusBox>().RecoveryLine(other.GetComponent<HouseWall>().NumberRange);
            }
            Num = other.GetComponent<HouseWall>().NumberRange;
        }
    }
}
