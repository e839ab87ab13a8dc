/*
 * Component storing a GamePrefabs reference and a MyTime float, 100 by default.
 */
using UnityEngine;

public class Footprints : MonoBehaviour
{
    private GamePrefabs gamePrefabs;
    public float MyTime = 100;
}
