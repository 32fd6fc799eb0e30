/*
 * Attached to main-menu buttons: a press either acts at once or replays the button's Animator, and
 * AnimationCompleted, which disables the Animator again, then acts according to the object's name.
 * Static fields hold the menu, about and help canvases for MainMenuHandler and other classes; they
 * are filled by the first Start that finds mAboutGameOBject null. ShareAppUrlHandler sends a
 * plain-text share intent on Android.
 */
using UnityEngine;
using System.Collections;

public class MainMenuOnCanvas : MonoBehaviour
{

    public static GameObject mMainMenuGameObject;
    public static GameObject mAboutGameOBject = null;
    public static GameObject mHelpCanvas;
    public static bool mIsShowResume = false;
    // Use this for initialization
    int counter = 1; 
	void Start () 
    {
        // FindGameObjectWithTag returns only active objects, so all three canvases must be active
        // when the first instance starts; later instances skip the lookups.
        if (mAboutGameOBject == null)
        {
            mMainMenuGameObject = GameObject.FindGameObjectWithTag("MainCanvasTag");
            mAboutGameOBject = GameObject.FindGameObjectWithTag("MainCanvasAbout");
            mHelpCanvas = GameObject.FindGameObjectWithTag("MainCanvasHelp");
        }
		
	}

    public void shareApp() 
    {
        StartCoroutine("ShareAppUrlHandler");
    }
	
    public void ButtonClicked(int aNumber) 
    {
        // 9, 10 and 11 act immediately without animation; every other number restarts the Animator
        // from time zero.
        if (aNumber == 9)
        {
            RequestElnonorAdsFull.GetInstance().ShowMobvistaWallApp();
        }
        else if (aNumber == 10) 
        {
        	AlertHandlerPlugin.GetInstance().OpenUrl(AlertHandlerPlugin.GetInstance().GetPackageName()+"full");
        }    
        else if(aNumber==11)
        {
            Application.OpenURL("https://www.facebook.com/example.games.studio");
        }
        else
            
        {
            
            GetComponent<Animator>().playbackTime = 0;
            GetComponent<Animator>().enabled = true;
        }
    }

    public void LoadScene(int aSceneNumber)
    {
        // The flag is static, so it keeps its value through the scene load and can be read in the
        // next scene.
        mIsShowResume = true;
        Application.LoadLevel(aSceneNumber);
    }

    void Update()
    {

    }

    public void ShowSettingsMenu() 
    {
        AlertHandlerPlugin.GetInstance().ShowSettingsMenu();
    }

    public void AnimationCompleted(int aNumber) 
    {
        GetComponent<Animator>().enabled = false;
        // Tests run in order on the lowercased name, and the first match wins. "ButtonStore"
        // becomes "buttonstore" and reaches the store branch, while a name holding both "play" and
        // "store" would load GamePlay.
        if (transform.name.ToLower().Contains("play"))
        {
            Application.LoadLevel("GamePlay");
        }
        else if (transform.name.ToLower().Contains("share"))
        {
            shareApp();
        }
        else if (transform.name.ToLower().Contains("about"))
        {
            MainMenuHandler.showAboutDialog();
        }
        else if (transform.name.ToLower().Contains("help"))
        {
            RequestElnonorAdsFull.GetInstance().ShowBannerAds(true);
            HelpCanvasHandler.showHelp();
        }
        else if (transform.name.ToLower().Contains("facebook"))
        {
            Application.OpenURL("https://www.facebook.com/example.games.studio");
        }
        else if (transform.name.ToLower().Contains("score"))
        {
            RequestElnonorAdsFull.GetInstance().HideBannerAd();
            Application.LoadLevel("GlobalScoreScene");
        }
        else if(transform.name.ToLower().Contains("store"))
        {
            // A paid file opens the store page of this package; an unpaid one opens the page of
            // the package name plus "full".
            if (StartAdsHandler.IsFilePaid())
            {
                AlertHandlerPlugin.GetInstance().OpenUrl(AlertHandlerPlugin.GetInstance().GetPackageName());
            }
            else
            {
               AlertHandlerPlugin.GetInstance().OpenUrl(AlertHandlerPlugin.GetInstance().GetPackageName()+"full");
            }
        }
    }

    public IEnumerator ShareAppUrlHandler() 
    {
        string subject = "Game for You";
        string body = "Hi! sharing you awesome game "+AlertHandlerPlugin.GetInstance().GetGameName()+". https://play.google.com/store/apps/details?id=" + ElnonorUtilityAndroid.GetPackageName();

        // The rest runs at the end of the frame. In the editor nothing is sent, because
        // AndroidJavaClass works only on an Android device.
        yield return new WaitForEndOfFrame();
        
		if (!Application.isEditor) 
		{
			//Create intent object
		    AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");            
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			// Each builder call returns the Intent again as a new Java reference, which is
			// disposed at once; intentObject itself stays alive until startActivity has used it.
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND")).Dispose();
			intentObject.Call<AndroidJavaObject>("setType", "text/plain").Dispose();
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), "Share Via").Dispose();
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject).Dispose();
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body).Dispose();
			//Create jobject and start the activity
			AndroidJavaClass UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"); 
			AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity"); 
			currentActivity.Call ("startActivity", intentObject); 
			currentActivity.Dispose(); UnityPlayer.Dispose(); intentObject.Dispose(); intentClass.Dispose();
		} 
    }
}
