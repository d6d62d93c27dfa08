/*
 * Holds a single static reference slot, inst, which starts as null on a Unity component.
 */
using UnityEngine;

class PS4_LoadProgressData : MonoBehaviour
{
    public static PS4_LoadProgressData inst = null;
}
