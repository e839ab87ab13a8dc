/*
 * Unity component holding one public integer field, Name.
 */
using UnityEngine;


public class NameBossChtulhu : MonoBehaviour
{
    public int Name;
}
