/*
 * On start, reads the local Steam persona name into a local variable, but only once the Steam
 * manager reports it is initialized.
 */
using UnityEngine;
using AOT;

using Steamworks;

public class SteamCheck : MonoBehaviour
{
    //---------------------------------------------------------------------------------------------
    void Start()
    {
        if (SteamManager.Initialized)
        {
            string name = SteamFriends.GetPersonaName();
        }
    }

    //---------------------------------------------------------------------------------------------
    void OnApplicationQuit()
    {
    }
}
