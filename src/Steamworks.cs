/*
 * Starts the Steam API through ManagedSteam and keeps one component across scene loads to pump its
 * callbacks. Awake fills the shared static SteamInterface. Each caught initialization failure logs
 * a message and leaves the interface null. A later instance that finds an interface already
 * present destroys itself. Update calls the API's update every frame while the interface exists.
 * Cleanup runs from OnApplicationQuit and from OnDestroy of the active instance, and it clears the
 * static.
 */
using System;
using ManagedSteam;
using ManagedSteam.CallbackStructures;
using ManagedSteam.Exceptions;
using UnityEngine;

public class Steamworks : MonoBehaviour
{
    // Steam app id placeholder; set to the real app id
    private const uint SteamAppId = 0u;

    /// <summary>
    /// Shared by all callers; null means initialization has not run or has failed.
    /// </summary>
    public static Steam SteamInterface { get; private set; }

    /// <summary>
    /// Only this instance performs cleanup when it is destroyed, so removing a duplicate does not
    /// shut Steam down.
    /// </summary>
    private static Steamworks activeInstance;

    private string status;
    private string achievementStatus;
    private ManagedSteam.SteamTypes.UserHasLicenseForAppResult hasLicense;

    void Awake()
    {
        Steam.RestartAppIfNecessary(SteamAppId);
        if (SteamInterface == null)
        {
            bool isException = false;
            try
            {
                SteamInterface = Steam.Initialize();
            }
            catch (AlreadyLoadedException e)
            {
                status = "The native dll is already loaded, this should not happen if ReleaseManagedResources is used and Steam.Initialize() is only called once.";
                Debug.LogError(status, this);
                Debug.LogError(e.Message, this);
                isException = true;
            }
            catch (SteamInitializeFailedException e)
            {
                status = "Could not initialize the native Steamworks API. This is usually caused by a missing steam_appid.txt file or if the Steam client is not running.";
                Debug.LogError(status, this);
                Debug.LogError(e.Message, this);
                isException = true;
            }
            catch (SteamInterfaceInitializeFailedException e)
            {
                status = "Could not initialize the wanted versions of the Steamworks API. Make sure that you have the correct Steamworks SDK version. See the documentation for more info.";
                Debug.LogError(status, this);
                Debug.LogError(e.Message, this);
                isException = true;
            }
            catch (DllNotFoundException e)
            {
                status = "Could not load a dll file. Make sure that the steam_api.dll/libsteam_api.dylib file is placed at the correct location. See the documentation for more info.";
                Debug.LogError(status, this);
                Debug.LogError(e.Message, this);
                isException = true;
            }

            // Subscriptions and the license query happen only after a successful Initialize, since
            // they need a live interface.
            if (!isException)
            {
                status = "Steamworks initialized and ready to use.";
                DontDestroyOnLoad(this);
                activeInstance = this;
                SteamInterface.ExceptionThrown += ExceptionThrown;
                SteamInterface.Friends.GameOverlayActivated += OverlayToggle;
                hasLicense = SteamInterface.User.UserHasLicenseForApp(SteamInterface.User.GetSteamID(), SteamInterface.AppID);

            }
            else
            {
                // Leaving the interface null makes Update and Cleanup skip it and lets a later
                // Awake try again.
                SteamInterface = null;
            }
        }
        else
        {
            // Removes only this component, not its GameObject.
            Destroy(this);
        }
        Debug.Log(status);
    }

    void OverlayToggle(GameOverlayActivated value)
    {
        if (value.Active)
        {
            Debug.Log("Overlay shown");
        }
        else
        {
            Debug.Log("Overlay closed");
        }
    }

    void ExceptionThrown(System.Exception e)
    {
        Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
    }

    void Update()
    {
        if (SteamInterface != null)
        {
            // Pumps Steam callbacks; events such as GameOverlayActivated are raised through this
            // call.
            SteamInterface.Update();
        }
    }

    void OnDestroy()
    {
        if (activeInstance == this)
        {
            activeInstance = null;
            Cleanup();
        }
    }

    void OnApplicationQuit()
    {
        // Cleanup nulls the static, so running it again from OnDestroy does nothing.
        Cleanup();
    }


    void Cleanup()
    {
        if (SteamInterface != null)
        {
            // In the editor only managed resources are released, which the AlreadyLoadedException
            // message treats as the way to avoid that error on a later Initialize.
            if (Application.isEditor)
            {
                SteamInterface.ReleaseManagedResources();
            }
            else
            {
                SteamInterface.Shutdown();
            }

            SteamInterface = null;
        }
    }
}
