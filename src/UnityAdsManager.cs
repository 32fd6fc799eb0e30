/*
 * Plays the "rewardedVideo" placement through Unity Ads if it is ready; if not, it shows the
 * translated can't-play message in the option dialog. The result callback reports through the same
 * dialog. A finished view adds to GameModel.mTotalCoins and stores the total under the "Coin"
 * preference. A skipped or failed view only shows its message.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded video on the MainCamera object: a video watched to the end earns 30 coins.
/// </summary>
public class UnityAdsManager : MonoBehaviour
{
    const string mPlacementId = "rewardedVideo";

    public static bool CanShowRewardedVideo()
    {
        return Advertisement.IsReady(mPlacementId);
    }

    public void ShowAd()
    {
        if (!CanShowRewardedVideo())
        {
            OptionDialogPanel.ShowOptionPanelDlg(LanguageLoader.get_translation_by_key(LanguageLoader.cantplay_rvideo_try_later));
            return;
        }
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show(mPlacementId, options);
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                GameModel.mTotalCoins += 30;
                // Save writes the preference at once, so the new coin total is kept even if the
                // game stops before another save.
                PlayerPrefs.SetInt("Coin", GameModel.mTotalCoins);
                PlayerPrefs.Save();
                OptionDialogPanel.ShowOptionPanelDlg(LanguageLoader.get_translation_by_key(LanguageLoader.you_have_earned_30_coins));
                break;
            case ShowResult.Skipped:
                OptionDialogPanel.ShowOptionPanelDlg(LanguageLoader.get_translation_by_key(LanguageLoader.video_skipped));
                break;
            case ShowResult.Failed:
                OptionDialogPanel.ShowOptionPanelDlg(LanguageLoader.get_translation_by_key(LanguageLoader.failed_to_play_rewarded_video));
                break;
        }
    }
}
