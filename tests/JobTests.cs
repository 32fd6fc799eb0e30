/*
 * Drives the game through its scenes and checks what each job prints, shows and saves. Each test
 * begins with Game.Start, which writes its prefs argument as key, tab, value lines to a fresh
 * PlayerPrefs file and starts the engine; Game.Run then plays commands such as send, tap, type,
 * key, wait and screen and returns what they printed. Tests run one at a time and share static
 * state, so a test that turns on the paid flag or sets GAME_PACKAGE restores it in a finally
 * block.
 */
using UnityEngine;
using Xunit;

/// <summary>One test a job, played through the Player's scene table and commands.</summary>
public class JobTests
{
    [Fact]
    public void SplashLoadsTextsShowsTheServerStatusAndMovesToTheMenu()
    {
        // The output returned by Start covers the splash and the "wait 4" it runs, which is where
        // the notification and the server's message are printed.
        string output = Game.Start();
        Assert.Contains("notification 1: Time to play pick a wire", output);
        Assert.Contains("message: New levels are waiting for you!", output);
        Assert.Equal("Sound Option", LanguageLoader.get_translation_by_key("sound_option"));
        Assert.Equal("Menu", Engine.SceneName);
    }

    [Fact]
    public void ChosenLanguageReloadsTextsSavesTheChoiceAndChangesTheFlag()
    {
        Game.Start();
        string screen = Game.Run("send MainMenu languageSelection", "send LanguageSelectDialog languageSelected 1", "screen");
        Assert.Contains("image french (LanguageSelector)", screen);
        Assert.Equal("French", PlayerPrefs.GetString("language_selected"));
        Assert.Equal(2, PlayerPrefs.GetInt("LangIndex"));
        Assert.Equal("Classique", LanguageLoader.get_translation_by_key("classic"));
    }

    [Fact]
    public void MenuOpensHelpAndPagesAndEscapeClosesHelp()
    {
        Game.Start();
        Assert.Contains("Pick the top most pencil before it is covered", Game.Run("send ButtonHelp ButtonClicked 0", "screen"));
        Assert.DoesNotContain("classicMode", Game.Run("key escape", "screen"));
        string output = Game.Run("send ButtonStore ButtonClicked 0", "send ButtonFacebook ButtonClicked 0", "send ButtonPlay ButtonClicked 9", "send MainMenu shareFeedback");
        Assert.Contains("open url: market://details?id=com.example.tapgamefull", output);
        Assert.Contains("open url: https://www.facebook.com/", output);
        Assert.Contains("ad: more-apps wall shown", output);
        Assert.Contains("e-mail: feedback", output);
    }

    [Fact]
    public void SoundButtonStartsAndStopsTheMusic()
    {
        Game.Start();
        Assert.Contains("texture sound_text", Game.Run("screen"));
        string first = Game.Run("send MainMenu soundOnOrOffButton"), second = Game.Run("send MainMenu soundOnOrOffButton");
        // The music may begin either on or off, so the test only asks that exactly one of the two
        // presses prints the looping AudioPlayer_1 sound, which shows that the button toggles.
        Assert.True(first.Contains("sound: AudioPlayer_1 (loop)") != second.Contains("sound: AudioPlayer_1 (loop)"));
        string output = Game.Run("send PromoImage setSound 1", "send MainMenu PlaySound", "screen");
        Assert.Contains("sound: menu_1", output);
        Assert.Contains("image sound_off_0x569 (SoundButton)", output);
    }

    [Fact]
    public void LevelNeedsCoinsAndColorModeRefusesBigLevels()
    {
        // The prefs line "Coin\t900" saves the key Coin with the text 900, which GetInt reads back
        // as 900.
        Game.Start("Coin\t900");
        Game.Run("send ButtonPlay LoadScene 2", "send GameModeAndLevel modeSelected 1");
        Assert.True(GameObject.Find("hardLock").GetComponent<UnityEngine.UI.Image>().enabled);
        // Level 5 asks for 1200 coins, 300 more than the 900 saved, so it stays locked.
        Assert.Contains("You need 1200 coins to unlock this level", Game.Run("send GameModeAndLevel ButtonClicked 5", "screen"));
        Game.Run("send OptionAlertDialog cancelOptionPanel", "send GameModeAndLevel modeSelected 4");
        Assert.Contains("This level does not support color mode", Game.Run("send GameModeAndLevel ButtonClicked 4", "screen"));
        // Level 2 passes both the coin check and the color check with 900 coins, so the scene
        // changes to GamePlay.
        Game.Run("send OptionAlertDialog cancelOptionPanel", "send GameModeAndLevel ButtonClicked 2");
        Assert.Equal("GamePlay", Engine.SceneName);
        // Paid writes the private static StartAdsHandler.mIsPaid by reflection, and the finally
        // block turns it back to unpaid so the flag does not carry into later tests; a paid copy
        // must still refuse color mode on level 4.
        Game.Paid(true);
        try
        {
            Game.Start("Coin\t900");
            Game.Run("send ButtonPlay LoadScene 2", "send GameModeAndLevel modeSelected 4");
            Assert.Contains("This level does not support color mode", Game.Run("send GameModeAndLevel ButtonClicked 4", "screen"));
        }
        finally { Game.Paid(false); }
    }

    [Fact]
    public void RewardedVideoAddsThirtyCoins()
    {
        Game.Start("Coin\t10");
        string screen = Game.Run("send ButtonPlay LoadScene 2", "send GameModeAndLevel ShowGift", "send GameModeAndLevel PlayRewardedVideo", "screen");
        Assert.Contains("You have earned 30 coins", screen);
        // The 10 coins from the prefs plus the 30 that the video grants give 40.
        Assert.Equal(40, PlayerPrefs.GetInt("Coin"));
    }

    [Fact]
    public void TappingTheTopWireScoresAndTimeModeEndsWhenTimeIsOver()
    {
        Game.Start();
        Game.Run("send PromoImage setSound 1");
        // PlayLevel goes from the menu to level 1 of mode 1 and closes the first alert, so the
        // next tap lands in play.
        Game.PlayLevel(1);
        string screen = Game.Run("tap TOP", "screen");
        Assert.Contains("label \"00000002\"", screen);
        Assert.Contains("label \"01/20\"", screen);
        Assert.Contains("text \"Game Pause\"", Game.Run("key escape", "screen"));
        Assert.Contains("image Sound-On (SoundButton)", Game.Run("send GamePlay HandlePauseButtons 3", "screen"));
        Game.Run("key escape");
        Game.PlayLevel(2);
        // Mode 2 is the timed mode, and with no taps the test expects its clock to run out within
        // "wait 40".
        Assert.Contains("text \"Game Over\"", Game.Run("wait 40", "screen"));
    }

    [Fact]
    public void GameOverShowsScoreAndBestAndReplays()
    {
        Game.Start();
        Game.PlayLevel(1);
        // Three top-wire taps at 2 points each make 6; the four taps at 1,799 and the wait must
        // end the game without adding points, so the current and the local best score both read 6.
        string screen = Game.Run("tap TOP", "tap TOP", "tap TOP", "tap 1 799", "tap 1 799", "tap 1 799", "tap 1 799", "wait 2", "screen");
        Assert.Contains("Current Score : 6", screen);
        Assert.Contains("Local Best Score : 6", screen);
        // The top scorer's flag was fetched once; nothing asks for it again.
        Assert.Equal(0, Game.CountRequests("wait 1"));
        Assert.Contains("text \"Target\"", Game.Run("send GamePlay HandleGameOverDialog 2", "screen"));
    }

    [Fact]
    public void SubmittedScoreNeedsANameAndReachesTheGlobalScoreboard()
    {
        Game.Start();
        Game.PlayLevel(3);
        // The type command with nothing after the field name leaves the player name empty, which
        // submitScore then refuses.
        Game.Run("tap TOP", "key escape", "send GamePlay HandleGameOverDialog 4", "type EnterPlayerName ");
        Assert.Contains("message: Please enter player name", Game.Run("send GamePlay submitScore"));
        Game.Run("type EnterPlayerName Ada", "send GamePlay showCountries", "type Denmark");
        for (int i = 0; i < 10; i++)
            new WWW("http://www.scoreboard.example/score/TopTenScore.aspx?mode=1&ecount=10&order=desc&Gamecode=PENCIL_NEW_L3&Name=Zed&Country=Other&Score=9");
        Assert.Contains("Zed has highest score 9", Game.Run("send GamePlay submitScore", "screen"));
    }

    [Fact]
    public void ScoreboardShowsEachModesTopScoresWithFlags()
    {
        Game.Start();
        foreach (var score in new[] { "L4&Name=Bo&Country=Poland&Score=9", "L2&Name=Cy&Country=Peru&Score=8", "L2&Name=Di&Country=Chile&Score=7" })
            new WWW("http://www.scoreboard.example/score/TopTenScore.aspx?mode=1&ecount=10&order=desc&Gamecode=PENCIL_NEW_" + score);
        string scoreboard = Game.Run("send ButtonScore ButtonClicked 0", "send ScoreViewCanvas OnTabClicked 1", "send ScoreViewCanvas OnTabClicked 3", "wait 2", "screen");
        Assert.Contains("text \"Bo\" (Panel0Name)", scoreboard);
        // The last tab opened must show the L4 board: its single entry, Bo's, fills Panel0, and no
        // second panel name is drawn.
        Assert.DoesNotContain("Panel1Name", scoreboard);
        Assert.Contains("image Poland.png (Panel0Image)", scoreboard);
    }

    [Fact]
    public void RateUsLikeOpensTheStorePage()
    {
        Game.Start("rateuscounter\t2");
        string output = Game.Run("send PromoImage setSound 0", "send RateUsDialogCanvas HandleRateUsDialog 4");
        // The newline after the package name keeps this from matching the tapgamefull store URL,
        // and removing "\r" lets the check pass with Windows line endings.
        Assert.Contains("open url: market://details?id=com.example.tapgame\n", output.Replace("\r", ""));
        Assert.Equal(1, PlayerPrefs.GetInt("rateusstatus"));
    }

    [Fact]
    public void EscapeOnTheMenuAsksToExitWithThePromotion()
    {
        Game.Start();
        string screen = Game.Run("key escape", "screen");
        Assert.Contains("Do you want to exit?", screen);
        Assert.Contains("texture exit", screen);
        Assert.Contains("open url: market://details?id=com.example.wordgame", Game.Run("send ExitPopupCanvas handleAdsClick"));
        Assert.DoesNotContain("Do you want to exit?", Game.Run("send ExitPopupCanvas cancelExit", "screen"));
        Game.Run("key escape", "send ExitPopupCanvas exitgame");
        // Engine.Quit is set by Application.Quit, which saves PlayerPrefs first.
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void PromotionAndBuyButtonComeFromTheServerAndPaidCopiesHideTheButton()
    {
        Game.Start();
        string screen = Game.Run("screen");
        Assert.Contains("image com.example.wordgame.png (Advertisement)", screen);
        Assert.Contains("image buy.png", screen);
        Assert.Contains("open url: market://details?id=com.example.tapgamefull", Game.Run("send buy_button openPage"));
        Game.Paid(true);
        try { Game.Start(); Assert.Null(GameObject.Find("buy_button")); }
        finally { Game.Paid(false); }
        // GAME_PACKAGE names a different package, for which the test expects the buy1 image; the
        // finally block clears it so later starts see the default.
        System.Environment.SetEnvironmentVariable("GAME_PACKAGE", "com.example.other");
        try { Game.Start(); Assert.Contains("image buy1", Game.Run("screen")); }
        finally { System.Environment.SetEnvironmentVariable("GAME_PACKAGE", null); }
    }

    [Fact]
    public void PasswordIsRefusedAndGrantsNoCoins()
    {
        Game.Start("Coin\t5");
        string screen = Game.Run("send ButtonPlay LoadScene 5", "tap 100 350", "type secret", "tap 240 450", "screen");
        Assert.Contains("is not Match", screen);
        Assert.Equal(5, PlayerPrefs.GetInt("Coin"));
    }
}
