// Device stand-in: the C# side of the phone plugin com.outsource.alerthandler; device actions print one line each.
using System;
using UnityEngine;

public class AlertHandlerPlugin
{
    public delegate void DialogOpenedDelegate(bool aIsVisible);
    public static event DialogOpenedDelegate _mRateUsDialogEvent;

    static AlertHandlerPlugin mInstance;
    static bool mIsShowingDialog;

    public static AlertHandlerPlugin GetInstance() { return mInstance ?? (mInstance = new AlertHandlerPlugin()); }

    /// <summary>The package name, from the GAME_PACKAGE setting.</summary>
    public static string PackageName { get { return Environment.GetEnvironmentVariable("GAME_PACKAGE") ?? "com.example.tapgame"; } }
    public static string GameName { get { return Environment.GetEnvironmentVariable("GAME_NAME") ?? "Tap Game"; } }

    public string GetPackageName() { return PackageName; }
    public string GetGameName() { return GameName; }
    public bool IsPackageInstalled(string aPackageName) { return aPackageName == PackageName; }
    public void OpenUrl(string aPackageName) { Application.OpenURL("market://details?id=" + aPackageName); }
    public void ExitAppp() { Application.Quit(); }
    public void showMsg(string aMessage) { Engine.Print("message: " + aMessage); }
    public void sendEmail() { Engine.Print("e-mail: feedback on " + GameName + " (" + PackageName + ")"); }
    public void ShowSettingsMenu() { Engine.Print("settings menu"); }
    /// <summary>The plugin tells the game that a dialog opened or closed.</summary>
    public void generateEvent(bool aIsVisible) { _mRateUsDialogEvent?.Invoke(aIsVisible); }

    /// <summary>Scales a length given for the 480x800 reference screen to the real screen.</summary>
    public static float ScaleX(float aX) { return aX * Screen.width / 480f; }
    public static float ScaleY(float aY) { return aY * Screen.height / 800f; }

    public static void RegisterNotification(string aTitle, string aMessage, string aTicker, string aId)
    {
        Engine.Print("notification " + aId + ": " + aTitle + " - " + aMessage);
    }
    public static void SetDialogStatus(bool aIsShowing) { mIsShowingDialog = aIsShowing; }
    public static bool IsAppShowingDialog() { return mIsShowingDialog; }
}

/// <summary>The plugin's country list dialog: the country the player types is the one selected.</summary>
public class CountryListHandler
{
    public delegate void selectedCountry(string aCountryName);
    public static event selectedCountry _mEventCountryList;

    static CountryListHandler mInstance;
    public static CountryListHandler GetInstance() { return mInstance ?? (mInstance = new CountryListHandler()); }

    public void showCountryList()
    {
        Engine.Print("country list open");
        Engine.TextInput = country => _mEventCountryList?.Invoke(country);
    }
}
