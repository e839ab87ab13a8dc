/*
 * Holds only a Shadow GameObject reference and has no behaviour.
 */
using UnityEngine;

public class MyShadow : MonoBehaviour
{
   public GameObject Shadow; 
}
