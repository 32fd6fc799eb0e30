using UnityEngine;
using System.Collections;

/// <summary>
/// Starts the ad service on the splash scene and, once the splash has shown, asks
/// LoadingScriptOnAdd to load the scene named by _Screen.
/// </summary>
public class InitializeAddHandler : MonoBehaviour
{
    public static string _Screen = "Menu";

    IEnumerator Start()
    {
        RequestElnonorAdsFull.GetInstance();
        yield return new WaitForSeconds(3f);
        LoadingScriptOnAdd._isLaodingScene = true;
    }
}
