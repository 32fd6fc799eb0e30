/*
 * Runs the level and mode selection screen. Start looks up the resume button and video alert once
 * into static fields, then loads the coin total from PlayerPrefs (1500 by default when
 * StartAdsHandler.IsFilePaid is true, otherwise 0). It then hides each level lock that the coins
 * allow, restores the saved mode and localizes the labels. ButtonClicked either shows an
 * OptionDialogPanel message, whose button handler cancelDialog shows an interstitial, or starts
 * the level object's Animator and subscribes alertMessageCanceled to AnimationCallbackHandler.
 * When that handler runs, animationCompleted resets GamePlay and GameModel statics and loads the
 * GamePlay scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;

public class GameModeAndLevelHandler : MonoBehaviour
{
    /// <summary>
    /// Static, so Start looks up the scene objects only while this is still null, and later Start
    /// calls reuse the stored references.
    /// </summary>
    public static GameObject mResumeButton = null;
    public int mRequiredCoins;
    public int mLevelNo;
    /// <summary>
    /// Index i is level i+1; each button's name plus "Lock" names that level's lock overlay.
    /// </summary>
    public Button[] mButtonOfLevels;
    public Button[] mModeArray;
    private GameObject mSelectedLevelObject;
    public static GameObject mPlayVideoAlert;
    /// <summary>
    /// True only while Start restores the saved mode, so that call to modeSelected shows no
    /// interstitial.
    /// </summary>
    private bool mIsModeSelected;

    private void Start()
    {
        if (mResumeButton == null)
        {
            mResumeButton = GameObject.Find("ResumeGame");
            mPlayVideoAlert = GameObject.Find("PlayVideoAlert");
            // The rewarded-video icon is checked and hidden only during this first lookup, not on
            // later Start calls.
            if (!UnityAdsManager.CanShowRewardedVideo())
            {
                GameObject.Find("RvideoIcon").SetActive(false);
            }
        }
        mResumeButton.SetActive(false);
        mPlayVideoAlert.SetActive(false);

        if (StartAdsHandler.IsFilePaid())
        {
            GameModel.mTotalCoins = PlayerPrefs.GetInt("Coin", 1500);
        }
        else
        {
            GameModel.mTotalCoins = PlayerPrefs.GetInt("Coin", 0);
        }

        RequestElnonorAdsFull.GetInstance().ShowBannerAds(false);

        for (int i = 0; i < mButtonOfLevels.Length; i++)
        {
            // Level i+1 unlocks at (i+1)*300 coins; e.g. index 2 is level 3, which needs 900
            // coins, and its lock object is the button name plus "Lock".
            unLockLevelIfCoinsAvailable((i + 1) * 300, mButtonOfLevels[i].transform.name + "Lock");
        }

        // Mode 1 is used when no selection has been saved.
        GameModel.mGameModeId = PlayerPrefs.GetInt("ToggaleSelection", 1);
        mIsModeSelected = true;
        modeSelected(GameModel.mGameModeId);
        mIsModeSelected = false;
        Screen.sleepTimeout = SleepTimeout.SystemSetting;

        // The child Text order under this panel must match the classic, time, infinity and color
        // labels in indices 0 to 3.
        GameObject.Find("ButtonPanelInOptionMenu").GetComponentsInChildren<Text>()[0].text = LanguageLoader.get_translation_by_key("classic");
        GameObject.Find("ButtonPanelInOptionMenu").GetComponentsInChildren<Text>()[1].text = LanguageLoader.get_translation_by_key("time");
        GameObject.Find("ButtonPanelInOptionMenu").GetComponentsInChildren<Text>()[2].text = LanguageLoader.get_translation_by_key("infinity");
        GameObject.Find("ButtonPanelInOptionMenu").GetComponentsInChildren<Text>()[3].text = LanguageLoader.get_translation_by_key("color");
        GameObject.Find("TitleTextForOtherLang").GetComponent<Text>().text = LanguageLoader.get_translation_by_key("selection");

        // This is a case-insensitive check for "english" anywhere in the language name; English
        // shows the image title, and any other language shows the translated text title.
        if (LanguageLoader.mCurrentLanguage.ToLower().Contains("English".ToLower()))
        {
            GameObject.Find("TitleTextForOtherLang").SetActive(false);
            GameObject.Find("TitleTextImage").SetActive(true);
        }
        else
        {
            GameObject.Find("TitleTextForOtherLang").SetActive(true);
            GameObject.Find("TitleTextImage").SetActive(false);
        }

        // The resume button appears only when the saved last level is not 1 and
        // MainMenuOnCanvas.mIsShowResume is set; the flag is cleared afterwards, so each request
        // shows it once.
        if (PlayerPrefs.GetInt("LAST_PLAYED_LEVEL", 1) != 1 && MainMenuOnCanvas.mIsShowResume)
        {
            mResumeButton.SetActive(true);
            mResumeButton.GetComponentInChildren<Text>().text = LanguageLoader.get_translation_by_key(LanguageLoader.resume);
            GameObject.Find("ResumeImageAnimation").GetComponent<Animator>().playbackTime = 0;
        }
        else
        {
            mResumeButton.SetActive(false);
        }

        MainMenuOnCanvas.mIsShowResume = false;

        if (StartAdsHandler.IsShowGift())
        {
            GameObject.Find("GiftButtonIcon").SetActive(false);
        }
    }

    public void Resume()
    {
        // The saved level goes through the same coin and mode checks as a direct button press.
        ButtonClicked(PlayerPrefs.GetInt("LAST_PLAYED_LEVEL", 1));
    }

    public void ShowGift()
    {
        // The resume button and the option dialog are closed first, so only the video alert stays
        // visible.
        mResumeButton.SetActive(false);
        OptionDialogPanel.Cancel();
        mPlayVideoAlert.SetActive(true);
    }

    public void PlayRewardedVideo()
    {
        mPlayVideoAlert.SetActive(false);
        GameObject.Find("MainCamera").GetComponent<UnityAdsManager>().ShowAd();
    }

    public void ExitResume()
    {
        mResumeButton.SetActive(false);
        mPlayVideoAlert.SetActive(false);
    }

    /// <summary>
    /// In paid builds the thresholds 300 to 1500 (levels 1 to 5) always unlock, whatever the coin
    /// total; otherwise the lock hides only once the coins reach aCoins. A lock object that cannot
    /// be found is ignored, and locks are only ever hidden here.
    /// </summary>
    private void unLockLevelIfCoinsAvailable(int aCoins, string aGameObjectName)
    {
        if (StartAdsHandler.IsFilePaid())
        {
            if (GameModel.mTotalCoins >= aCoins || aCoins == 300 || aCoins == 600 || aCoins == 900 || aCoins == 1200 || aCoins == 1500)
            {
                GameObject lock_go = GameObject.Find(aGameObjectName);
                if (lock_go != null)
                {
                    lock_go.SetActive(false);
                }
            }
        }
        else
        {
            if (GameModel.mTotalCoins >= aCoins)
            {
                GameObject lock_go = GameObject.Find(aGameObjectName);
                if (lock_go != null)
                {
                    lock_go.SetActive(false);
                }
            }
        }
    }

    public void ButtonClicked(int aLevel)
    {
        // Level n uses entry n-1, so aLevel must be 1 to 18.
        string[] mListOfLevelGo = { "baby", "easy", "normal", "medium", "hard"
                                                ,"crazy", "mad", "expert", "canada_flag", "philipience_flag",
                                                "india_flag", "uk_flag", "usa_flag", "sa_flag", "snake", "leopard", "zebra","sporty"};


        // This branch applies only while coins are at most 1500; above that, the rules of the
        // other branch are used even in paid builds.
        if (StartAdsHandler.IsFilePaid() && GameModel.mTotalCoins <= 1500)
        {
            // Here the level is saved as the resume target before any check, so a refused level
            // still becomes LAST_PLAYED_LEVEL.
            PlayerPrefs.SetInt("LAST_PLAYED_LEVEL", aLevel);
            mLevelNo = aLevel;
            // Clearing earlier subscriptions keeps one finished animation from starting a level
            // once for each past press.
            AnimationCallbackHandler.mAnimationEventHandler = null;

            // As below, mode 4 takes no level from medium (level 4) upward.
            if (GameModel.mGameModeId == 4 && aLevel >= 4)
            {
                OptionDialogPanel.mButtonEvent += cancelDialog;
                OptionDialogPanel.ShowOptionPanelDlg(LanguageLoader.get_translation_by_key("level_does_not_supo_color"));
                return;
            }
            else
            {

                // Levels 1 to 6 need no coins here; from level 7 on, (aLevel-1)*300 are needed,
                // e.g. 1800 for level 7. Coins are at most 1500 in this branch, so levels 7 and up
                // always show the dialog.
                if (GameModel.mTotalCoins < (aLevel - 1) * 300 && aLevel >= 7)
                {
                    OptionDialogPanel.mButtonEvent += cancelDialog;
                    string show_tesxt = LanguageLoader.get_translation_by_key("you_need") + " " + ((aLevel - 1) * 300) + " " + LanguageLoader.get_translation_by_key("three_hundred_coins");
                    OptionDialogPanel.ShowOptionPanelDlg(show_tesxt);
                    return;
                }

                AnimationCallbackHandler.mAnimationEventHandler += alertMessageCanceled;
                mSelectedLevelObject = GameObject.Find(mListOfLevelGo[aLevel - 1]);
                mSelectedLevelObject.GetComponent<Animator>().playbackTime = 0;
                mSelectedLevelObject.GetComponent<Animator>().enabled = true;
            }

        }
        else
        {


            mLevelNo = aLevel;
            AnimationCallbackHandler.mAnimationEventHandler = null;

            // Every level except 1 needs (aLevel-1)*300 coins, e.g. 300 for level 2 and 5100 for
            // level 18.
            if (GameModel.mTotalCoins < (aLevel - 1) * 300 && aLevel != 1)
            {
                OptionDialogPanel.mButtonEvent += cancelDialog;
                string show_tesxt = LanguageLoader.get_translation_by_key("you_need") + " " + ((aLevel - 1) * 300) + " " + LanguageLoader.get_translation_by_key("three_hundred_coins");
                OptionDialogPanel.ShowOptionPanelDlg(show_tesxt);
                return;
            }

            if (GameModel.mGameModeId == 4)
            {
                // The name checks cover entries 4 to 8 (medium to expert), and aLevel >= 9 covers
                // the rest, so mode 4 accepts only levels 1 to 3.
                if (mListOfLevelGo[aLevel - 1].Contains("medium") || mListOfLevelGo[aLevel - 1].Contains("hard")
                    || mListOfLevelGo[aLevel - 1].Contains("crazy") || mListOfLevelGo[aLevel - 1].Contains("mad") || mListOfLevelGo[aLevel - 1].Contains("expert")
                    || aLevel >= 9)
                {
                    OptionDialogPanel.mButtonEvent += cancelDialog;
                    OptionDialogPanel.ShowOptionPanelDlg(LanguageLoader.get_translation_by_key("level_does_not_supo_color"));
                    return;
                }
            }

            // Unlike the paid branch, the level is saved only after every check has passed.
            PlayerPrefs.SetInt("LAST_PLAYED_LEVEL", aLevel);
            AnimationCallbackHandler.mAnimationEventHandler += alertMessageCanceled;
            mSelectedLevelObject = GameObject.Find(mListOfLevelGo[aLevel - 1]);
            mSelectedLevelObject.GetComponent<Animator>().playbackTime = 0;
            mSelectedLevelObject.GetComponent<Animator>().enabled = true;
        }
    }

    public void alertMessageCanceled()
    {
        // The level comes from mLevelNo, which ButtonClicked set before the animation started.
        animationCompleted(mLevelNo);
    }

    public void cancelDialog()
    {
        RequestElnonorAdsFull.GetInstance().ShowInterstitial();
    }

    /// <summary>
    /// Mode numbers 1 to 4 match list positions 0 to 3. The chosen mode gets the "option{i}p"
    /// sprite and the others get "option{i}". A number outside 1 to 4 saves nothing and shows every
    /// icon unselected.
    /// </summary>
    public void modeSelected(int aModeNumber)
    {
        System.Collections.ArrayList mModeList = new System.Collections.ArrayList();
        mModeList.Add("ModeClassic");
        mModeList.Add("TimeMode");
        mModeList.Add("ModeInfinity");
        mModeList.Add("ModeColor");
        for (int i = 1; i <= 4; i++)
        {
            if (i == aModeNumber)
            {
                PlayerPrefs.SetInt("ToggaleSelection", i);
                GameModel.mGameModeId = aModeNumber;
                GameObject.Find((string)mModeList[i - 1]).GetComponent<Image>().sprite = Resources.Load<Sprite>("mode/icons/option" + i + "p");
            }
            else
            {
                GameObject.Find((string)mModeList[i - 1]).GetComponent<Image>().sprite = Resources.Load<Sprite>("mode/icons/option" + i);
            }

        }

        // An interstitial appears only for a selection made by the user, not for the restore in
        // Start.
        if (!mIsModeSelected)
        {
            RequestElnonorAdsFull.GetInstance().ShowInterstitial();
        }
        mModeList.Clear();
    }

    public void animationCompleted(int aNumber)
    {

        GamePlay.mIsShowRateUsDialog = true;
        // The chosen level number becomes the wire type for the GamePlay scene.
        GameModel.mWireTypeMode = mLevelNo;
        GamePlay.mInstructionsCount = 1;
        // The int overload of Random.Range excludes its maximum, so the color id is 1 to 7.
        GameModel.mSingleColorId = Random.Range(1, 8);
        GamePlay.mIsShownTopScoreDialog = true;
        // The saved score key is the mode id followed by "Score", e.g. "3Score", and is reset to 0
        // for every new level start.
        PlayerPrefs.SetInt((GameModel.mGameModeId + "Score"), 0);
        GameModel._mScore = 0;
        GamePlay.mLifeCounter = 4;
        GamePlay.mIsShowInfinityDialog = true;
        GamePlay.mIsNormalModePlayAgain = false;
        GamePlay._mMode1 = 0; GamePlay._mMode2 = 0; GamePlay._mMode3 = 0; GamePlay._mMode4 = 0;
        RequestElnonorAdsFull.GetInstance().HideBannerAd();
        Application.LoadLevel("GamePlay");

    }

    void Update()
    {
        // Back or Escape shows the banner again and returns to the Menu scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            RequestElnonorAdsFull.GetInstance().ShowBannerAds(true);
            Application.LoadLevel("Menu");
        }
    }
}
