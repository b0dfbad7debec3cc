/*
 * Stores the Steam user's data folder path in a static property when Start runs. If the Steam
 * interface is missing, it logs an error and Path is left unchanged.
 */
using UnityEngine;
using ManagedSteam;
using System.IO;

public class User : MonoBehaviour
{
    IUser user;

    public static string Path { get; private set; }

    void Start()
    {
        if (null == Steamworks.SteamInterface)
        {
            Debug.LogError("SteamInterface startup failed!");
            return;
        }

        user = Steamworks.SteamInterface.User;
        Path = user.GetUserDataFolder().Path;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
