/*
 * Drives the main menu: it handles the back key, switches between the menu, about and help
 * canvases held in MainMenuOnCanvas, and plays or stops sound on the objects tagged AudioPlayer
 * and AudioPlayer1. Start shows the banner and adjusts the store button for unpaid installs. When
 * a paid full package is installed, Start launches it and quits. Back-key handling goes through
 * mIsDirty, a half-second guard flag that setDirty raises and lowers. The static sound helpers are
 * called from other classes too, such as the exit dialog.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class MainMenuHandler : MonoBehaviour
{
    private LoadTextFromServer mTextServer;
    /// <summary>
    /// Static, so the guard is shared by every MainMenuHandler and keeps its value across scene
    /// loads.
    /// </summary>
    public static bool mIsDirty = false;
   
    private string mInstallerPackage = null;
    // Use this for initialization
    void Start ()
    {
        RequestElnonorAdsFull.GetInstance().ShowBannerAds(true);

        if (!StartAdsHandler.IsFilePaid())
        {
            Texture2D backgroundtexture = Resources.Load("mainMenu/remove_ads", typeof (Texture2D)) as Texture2D;
            GameObject.Find("ButtonStore").GetComponent<Image>().sprite = Sprite.Create(backgroundtexture, new Rect(0 ,0 , backgroundtexture.width, backgroundtexture.height), new Vector2(0.5f, 0.5f));
        }
        // GameObject.Find sees only active objects, so a BuyButton that is already hidden is
        // skipped rather than looked up again.
        if (GameObject.Find("BuyButton") != null)
        {
            GameObject.Find("BuyButton").SetActive(false);
        }
       
        
        // The && chain is evaluated left to right, so LaunchGame runs only for an installed full
        // package on a paid file. LaunchGame returns false when startActivity was called, so the
        // negation enters this branch after a launch, and the app then quits.
        if (AlertHandlerPlugin.GetInstance().IsPackageInstalled(AlertHandlerPlugin.GetInstance().GetPackageName() + "full")
            && StartAdsHandler.IsFilePaid() &&(!LaunchGame(AlertHandlerPlugin.GetInstance().GetPackageName()+"full"))) 
        {
            AlertHandlerPlugin.GetInstance().showMsg("Launching full file");
            Application.Quit();
        }
    }
   
    /// <summary>
    /// Returns true when getLaunchIntentForPackage threw or found no launch intent. False means
    /// startActivity was called with the intent it returned.
    /// </summary>
    public bool LaunchGame(string aPackageName)
    {
        bool lLaunchFailed = false;
        //Create jclass object and get the package manager using currentActivity
        AndroidJavaClass UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"); 
        AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity"); 
        AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager"); 
        //Create jobject of the package
        AndroidJavaObject lLaunchIntent = null;
        try
        {
            // A package with no launcher activity returns null rather than throwing; that counts as
            // a failed launch too.
            lLaunchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", aPackageName);
            lLaunchFailed = lLaunchIntent == null;
        }
        catch (Exception e)
        {
            lLaunchFailed = true;
        }
        
        // The activity is started only when the intent lookup gave an intent.
        if (!lLaunchFailed)
        {
            //Execute the launch activity
            currentActivity.Call("startActivity", lLaunchIntent);
        }
        //dispose all launch variables
        UnityPlayer.Dispose();
        // Every Java reference created above is disposed on both paths. lLaunchIntent is disposed
        // only when the lookup produced one.
        currentActivity.Dispose();
        packageManager.Dispose();
        if (lLaunchIntent != null)
        {
            lLaunchIntent.Dispose();
        }

        return lLaunchFailed;
    }
   
    /// <summary>
    /// Raises mIsDirty for half a second, and Update ignores Escape while it is set, so a second
    /// press within 0.5 s is dropped. It is started by its name as a string, so renaming it breaks
    /// the StartCoroutine calls without a compile error.
    /// </summary>
    IEnumerator setDirty()
    {
        mIsDirty = true;
        yield return new WaitForSeconds(.5f);
        mIsDirty = false;
    }
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (mIsDirty)
            {
                return;
            }
            // Branches are checked in priority order (help, then language dialog, then main menu),
            // so one press closes only the first open screen in that order.
            if (HelpCanvasHandler.getInstance().activeSelf)
            {
                HelpCanvasHandler.cancelHelpDialog();
                StartCoroutine("setDirty");
                RequestElnonorAdsFull.GetInstance().ShowBannerAds(true);
            }
            else if (LanguageSelectionDlg.getInstance().activeSelf)
            {
                StartCoroutine("setDirty");
                LanguageSelectionDlg.cancelDialog();
            }
            else if (MainMenuOnCanvas.mMainMenuGameObject.activeSelf)
            {
                StartCoroutine("setDirty");
                // The menu music is stopped before the exit dialog is shown; cancelExit in
                // HandleExitAds restarts it.
                stopPlayer1();
                //handle exit
                SetTextureOnAds.mExitAdsHandler.SetActive(true);
                SetTextureOnAds.GetGameObjectName();
                // handle exit
            }
            else
            {
                StartCoroutine("setDirty");
                // Any other state, such as the about canvas being open, returns to the main menu.
                showMainMenu();
            }
        }
	}

    /// <summary>
    /// Does nothing when sound is off. The player is looked up by tag on each call; if it or its
    /// AudioPlayer is missing, the exception is caught and nothing plays. aLoop picks
    /// PlaySoundInLoop over PlaySound.
    /// </summary>
    public static void PlaySoundFunction1(int aIndex, bool aLoop, float aVolume)
    {
        if (!GameModel._isSoundEnabled)
        {
            return;
        }

        try
        {
            GameObject lPlayer = GameObject.FindGameObjectWithTag("AudioPlayer");
            AudioPlayer lPlayerAudio = lPlayer.GetComponent<AudioPlayer>();
            if (aLoop)
            {
                lPlayerAudio.PlaySoundInLoop(aIndex, aVolume);
            }
            else
            {
                lPlayerAudio.PlaySound(aIndex, aVolume);
            }
        }
        catch (Exception lException)
        {

        }
    }

    /// <summary>
    /// Unlike the play helpers, stopping ignores the sound flag, so it still works right after
    /// sound was turned off.
    /// </summary>
    public static void stopPlayer1()
    {
        try
        {
            GameObject lPlayer = GameObject.FindGameObjectWithTag("AudioPlayer");
            AudioPlayer lPlayerAudio = lPlayer.GetComponent<AudioPlayer>();
            lPlayerAudio.StopSound();
        }
        catch (Exception lException)
        {

        }
    }

    

    /// <summary>
    /// Same as PlaySoundFunction1, but for the object tagged AudioPlayer1.
    /// </summary>
    public static void PlaySoundFunction2(int aIndex, bool aLoop, float aVolume)
    {
        if (!GameModel._isSoundEnabled)
        {
            return;
        }

        try
        {
            GameObject lPlayer = GameObject.FindGameObjectWithTag("AudioPlayer1");
            AudioPlayer lPlayerAudio = lPlayer.GetComponent<AudioPlayer>();
            if (aLoop)
            {
                lPlayerAudio.PlaySoundInLoop(aIndex, aVolume);
            }
            else
            {
                lPlayerAudio.PlaySound(aIndex, aVolume);
            }
        }
        catch (Exception lException)
        {

        }
    }

    public static void stopPlayer2()
    {
        try
        {
            GameObject lPlayer = GameObject.FindGameObjectWithTag("AudioPlayer1");
            AudioPlayer lPlayerAudio = lPlayer.GetComponent<AudioPlayer>();
            lPlayerAudio.StopSound();
        }
        catch (Exception lException)
        {

        }
    }

    public void soundOnOrOffButton()
    {
        GameObject button = GameObject.FindGameObjectWithTag("SoundButtonOnOff");
                
        Texture2D backgroundtexture = null;
       
        
        // The flag is flipped first because both the image choice and PlaySoundFunction1, which
        // returns early while sound is off, read the new value.
        GameModel._isSoundEnabled = !GameModel._isSoundEnabled;

        // With sound now off, the sound_on texture is loaded; with sound on, the sound_off
        // texture.
        if (!GameModel._isSoundEnabled)
        {
            backgroundtexture = Resources.Load("mainMenu/sound_on_0x569", typeof(Texture2D)) as Texture2D;
        }
        else
        {
            backgroundtexture = Resources.Load("mainMenu/sound_off_0x569", typeof(Texture2D)) as Texture2D;
        }

        Sprite lImageSprite = Sprite.Create(backgroundtexture, new Rect(0 ,0 , backgroundtexture.width, backgroundtexture.height), new Vector2(0.5f, 0.5f));
       
        // A missing button only skips the image swap; the sound still starts or stops below.
        if (button != null)
        {            
            button.GetComponent<Button>().image.sprite = lImageSprite;
        }
        if (GameModel._isSoundEnabled)
        {
            PlaySoundFunction1(0, true, 1.0f);
           
        }
        else
        {
            stopPlayer1();
        }
    }

    /// <summary>
    /// Each of the three canvas helpers leaves exactly one of menu, about and help active. The
    /// banner is shown only with the menu and hidden for the other two.
    /// </summary>
    public static void showMainMenu()
    {
        MainMenuOnCanvas.mMainMenuGameObject.SetActive(true);
        MainMenuOnCanvas.mAboutGameOBject.SetActive(false);
        MainMenuOnCanvas.mHelpCanvas.SetActive(false);
        RequestElnonorAdsFull.GetInstance().ShowBannerAds(true);
    }

    public static void showAboutDialog()
    {
        RequestElnonorAdsFull.GetInstance().HideBannerAd();
        MainMenuOnCanvas.mMainMenuGameObject.SetActive(false);
        MainMenuOnCanvas.mAboutGameOBject.SetActive(true);
        MainMenuOnCanvas.mHelpCanvas.SetActive(false);
    }
    public void languageSelection()
    {
        LanguageSelectionDlg.showCountryListDialog();
    }

    public void shareFeedback()
    {
        AlertHandlerPlugin.GetInstance().sendEmail();
    }

    public static void showHelpDialog()
    {
        RequestElnonorAdsFull.GetInstance().HideBannerAd();
        MainMenuOnCanvas.mMainMenuGameObject.SetActive(false);
        MainMenuOnCanvas.mAboutGameOBject.SetActive(false);
        MainMenuOnCanvas.mHelpCanvas.SetActive(true);
    }
}
