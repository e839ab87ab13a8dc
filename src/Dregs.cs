/*
 * Declares a TooltipAttribute that stores its text, used as [Tooltip("")] in Aircraft, and
 * HouseWall, a component of per-house fields with no behaviour.
 */
using UnityEngine;
public class TooltipAttribute : PropertyAttribute
{
    public readonly string text;

    public TooltipAttribute(string text)
    {
        this.text = text;
    }
}
public class HouseWall : MonoBehaviour
{

    public GameObject[] AllHouses = new GameObject[9];

    public int MyFloor;
    public bool Create;
    public bool root;
    public GameObject First;
    public GameObject Next;
    public int MyNumber;
    public bool GoodBonus;
    public bool BadBonus;
    public bool Roof;
    public int NumberRange;
    public GameObject HiddenWall;
}
