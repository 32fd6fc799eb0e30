/*
 * Keeps one shared option dialog in static members. The first instance to start while the static
 * field is null stores its assigned dialog there and hides it. Each instance's Start also fills
 * the option scroll panel's labels. ShowOptionPanelDlg plays a sound, reveals the dialog with a
 * message and replays its animation, and it does nothing until Start has stored a dialog.
 * cancelOptionPanel hides the dialog and fires the registered callback once, while Cancel only
 * hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionDialogPanel : MonoBehaviour
{
    public delegate void buttonClicked();
    /// <summary>
    /// Callback run by cancelOptionPanel; a subscriber has to register again for each showing,
    /// because it is cleared after firing.
    /// </summary>
    public static event buttonClicked mButtonEvent;
    /// <summary>
    /// Shared across all instances; only an instance whose Start runs while this is null sets it,
    /// and later instances leave it alone.
    /// </summary>
    public static GameObject mOptionDialog = null;
    public GameObject mOptionDialog1;

	void Start ()
    {
        if (mOptionDialog == null)
        {
            mOptionDialog = mOptionDialog1;
            mOptionDialog.SetActive(false);
        }

        LanguageLoader langLoader = GameObject.FindGameObjectWithTag("ElnonorPopupAdsTag").GetComponent<LanguageLoader>();

        // Labels are addressed by their position in GetComponentsInChildren order, so reordering
        // the panel's child Text objects changes which label each index hits; positions 0 to 12
        // are blanked and 14 to 17 get translated level names.
        GameObject panel = GameObject.Find("GameOptionScrollPanel");
        panel.GetComponentsInChildren<Text>()[0].text = string.Empty;
        panel.GetComponentsInChildren<Text>()[1].text = string.Empty;
        panel.GetComponentsInChildren<Text>()[2].text = string.Empty;
        panel.GetComponentsInChildren<Text>()[3].text = string.Empty;
        panel.GetComponentsInChildren<Text>()[4].text = string.Empty;
        panel.GetComponentsInChildren<Text>()[5].text = string.Empty;
        panel.GetComponentsInChildren<Text>()[6].text = string.Empty;
        panel.GetComponentsInChildren<Text>()[7].text = string.Empty;
        panel.GetComponentsInChildren<Text>()[8].text = string.Empty;
        panel.GetComponentsInChildren<Text>()[9].text = string.Empty;
        panel.GetComponentsInChildren<Text>()[10].text = string.Empty;
        panel.GetComponentsInChildren<Text>()[11].text = string.Empty;
        panel.GetComponentsInChildren<Text>()[12].text = string.Empty;

        panel.GetComponentsInChildren<Text>()[14].text = LanguageLoader.get_translation_by_key(LanguageLoader.levelMadder);
        panel.GetComponentsInChildren<Text>()[15].text = LanguageLoader.get_translation_by_key(LanguageLoader.levelMaddest);
        panel.GetComponentsInChildren<Text>()[16].text = LanguageLoader.get_translation_by_key(LanguageLoader.levelExpert);
        panel.GetComponentsInChildren<Text>()[17].text = LanguageLoader.get_translation_by_key(LanguageLoader.levelMaster);
    }
	
    public static void ShowOptionPanelDlg(string aText)
    {
        if (mOptionDialog != null)
        {
            AudioPlayer mAudioPlayer = GameObject.FindGameObjectWithTag("AudioPlayer1").GetComponent<AudioPlayer>();
            mAudioPlayer.PlaySound(9, 1.0f);
            mOptionDialog.SetActive(true);
            // GameObject.Find returns only active objects, so the icon is hidden when no rewarded
            // video can be shown and is not found again while it stays hidden.
            if (!UnityAdsManager.CanShowRewardedVideo() && GameObject.Find("PlayVideoIcon") != null)
            {
                GameObject.Find("PlayVideoIcon").SetActive(false);
            }
            GameObject mAlertDialog = GameObject.FindGameObjectWithTag("OptionAlertDialog");
            GameObject mText = GameObject.FindGameObjectWithTag("OptionDialogText");
            mText.GetComponent<Text>().text = aText;
            // Rewinding the playback time and enabling the animator replays the dialog's entry
            // animation each time it is shown.
            mAlertDialog.GetComponent<Animator>().playbackTime = 0.0f;
            mAlertDialog.GetComponent<Animator>().enabled = true;
        }
    }

    /// <summary>
    /// Stops playback on the tagged alert dialog; the value of aCompleted does not change what
    /// happens.
    /// </summary>
    public void animationComplete(int aCompleted)
    {
        GameObject mAlertDialog = GameObject.FindGameObjectWithTag("OptionAlertDialog");
    	mAlertDialog.GetComponent<Animator>().StopPlayback();
    }

    public void cancelOptionPanel()
    {
    	mOptionDialog.SetActive(false);
    	if (mButtonEvent!=null)
    	{
    		mButtonEvent();
    		// Cleared after firing so a later cancel does not call the same subscriber again.
    		mButtonEvent = null;
    	}
    }

    /// <summary>
    /// Hides the dialog only when it is active and, unlike cancelOptionPanel, neither fires nor
    /// clears mButtonEvent.
    /// </summary>
    public static void Cancel()
    {
        if (mOptionDialog.activeSelf) 
        {
            mOptionDialog.SetActive(false);    
        }
    }
	
	void Update () 
    {
	
	}
}
