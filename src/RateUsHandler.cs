/*
 * Handles the rate-us dialog's buttons and decides how often it may appear. Each handled choice
 * hides the dialog and then fires mDialogExitEvent, clearing it so it runs only once. If nothing
 * is subscribed, the banner is shown instead. CanShowRateUsDialog keeps a counter in PlayerPrefs.
 */
using UnityEngine;

public class RateUsHandler : MonoBehaviour
{
    public delegate void ExitFromRateUsDialog(bool aShowAds);
    public static event ExitFromRateUsDialog mDialogExitEvent = null;
    public static bool mIsFromMenu = false;
    // Use this for initialization
	void Start () 
    {
	    
	}


    // Update is called once per frame
    void Update()
    {

    }

    public void HandleRateUsDialog(int aIndex)
    {
        switch (aIndex)
        {
            // Indices 1, 2, 3 and 6 open an email, and 4 and 5 open this package's store page.
            // Both groups record rateusstatus 1, so the dialog is no longer offered, and pass
            // false to the handler. 7 closes without recording and passes true. Other indices do
            // nothing.
            case 1:
            case 2:
            case 3:
            case 6:
                AlertHandlerPlugin.GetInstance().sendEmail();
                PlayerPrefs.SetInt("rateusstatus", 1);
                gameObject.SetActive(false);
                if (mDialogExitEvent != null)
                {
                    mDialogExitEvent(false);
                    mDialogExitEvent = null;
                }
                else
                {
                    RequestElnonorAdsFull.GetInstance().ShowBannerAds(true);
                }
                break;

            case 4:
            case 5:
                AlertHandlerPlugin.GetInstance().OpenUrl(AlertHandlerPlugin.GetInstance().GetPackageName());
                PlayerPrefs.SetInt("rateusstatus", 1);
                gameObject.SetActive(false);
                    if (mDialogExitEvent != null)
                {
                    mDialogExitEvent(false);
                    mDialogExitEvent = null;
                }
                else
                {
                    RequestElnonorAdsFull.GetInstance().ShowBannerAds(true);
                }
                break;
            case 7:
                gameObject.SetActive(false);
                if (mDialogExitEvent != null)
                {
                    mDialogExitEvent(true);
                    mDialogExitEvent = null;
                }
                else
                {
                    RequestElnonorAdsFull.GetInstance().ShowBannerAds(true);
                }
                break;
        }
    }

    public static bool CanShowRateUsDialog() 
    {
        // The counter is not read or raised on this early return.
        if (PlayerPrefs.GetInt("rateusstatus", 0) == 1 || mIsFromMenu)
        {
            return false;
        }
        // The counter starts at 1 and is raised on every check that gets this far, so the result
        // alternates: reading 1 gives false, 2 true, 3 false, 4 true.
        int lCounter = PlayerPrefs.GetInt("rateuscounter", 1);
        PlayerPrefs.SetInt("rateuscounter", lCounter + 1);
       
        if (lCounter % 2 ==0)
        {
           return true;
        }
        return false;
    }
}
