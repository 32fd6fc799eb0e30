/*
 * Checks the rules the jobs rest on, one at a time. RuleTests feeds LanguageLoader parsed lists
 * directly, while PlayRuleTests starts the game through Game.Start and then checks level locks,
 * scoring, the saved best score and how a score reply is split.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Fact]
    public void LanguageValuesAreStoredUnderTheTagListInOrder()
    {
        LanguageLoader.LoadTagArray();
        // Values are looked up by the tag list that LoadTagArray loads, not by the keys a and b,
        // so Sound and Enable sound land under sound_option and enable_sound.
        LanguageLoader.XmlParsingComplete(new ArrayList { "xml", "a", "b" }, new ArrayList { "", "Sound", "Enable sound" });
        Assert.Equal("Sound", LanguageLoader.get_translation_by_key("sound_option"));
        Assert.Equal("Enable sound", LanguageLoader.get_translation_by_key("enable_sound"));
    }
}

/// <summary>The rules the jobs rest on, played through the Player.</summary>
public class PlayRuleTests
{
    [Fact]
    public void EachLevelUnlocksAtThreeHundredCoinsMore()
    {
        Game.Start("Coin\t900");
        Game.Run("send ButtonPlay LoadScene 2");
        Assert.Null(GameObject.Find("mediumLock"));
        Assert.NotNull(GameObject.Find("hardLock"));
    }

    [Fact]
    public void OnlyTheTopWireScoresAndAMissCostsALife()
    {
        Game.Start();
        Game.PlayLevel(1);
        string screen = Game.Run("tap TOP", "tap TOP", "tap TOP", "tap BELOW", "screen");
        // Three top-wire taps at 2 points each give 6; the BELOW tap, on the wire under the top
        // one, adds nothing.
        Assert.Contains("label \"00000006\"", screen);
        Assert.Contains("label \"03\"", screen);
    }

    [Fact]
    public void BeatingTheSavedBestIsAnnouncedAndSaved()
    {
        // A saved best of 1 is beaten by the 2 points of one top-wire tap, which then replaces it.
        Game.Start("mode_top_score1\t1");
        Game.PlayLevel(1);
        Assert.Contains("YOU GOT YOUR BEST SCORE", Game.Run("tap TOP", "screen"));
        Assert.Equal(2, PlayerPrefs.GetInt("mode_top_score1"));
    }

    [Fact]
    public void ScoreListsSplitIntoNamesCountriesAndScores()
    {
        Game.Start();
        string[] names = null, countries = null, scores = null;
        var module = new GameObject("module").AddComponent<ElnonorScoreModuleHandler>();
        module._mEventListOfArray += (n, c, s) => { names = n; countries = c; scores = s; };
        // Entries end in "<br/>", fields are split at "#", and underscores become spaces, so Ada_L
        // turns into Ada L; only the first two places are checked.
        module.GetAllNameScoreAndCountry("Ada_L#New_Zealand#12<br/>Bo#Peru#7<br/>");
        Assert.Equal(new[] { "Ada L", "Bo" }, names[..2]);
        Assert.Equal(new[] { "New Zealand", "Peru" }, countries[..2]);
        Assert.Equal(new[] { "12", "7" }, scores[..2]);
        new GameObject("over").AddComponent<GameOverScript>().GetAllNameScoreAndCountry("Ada_L#New_Zealand#12<br/>Bo#Peru#7<br/>");
        Assert.Equal("Ada L", PlayerPrefs.GetString("globalName"));
        Assert.Equal("12", PlayerPrefs.GetString("globalScore"));
        // A reply cut off before its closing "<br/>" keeps the earlier score.
        new GameObject("over").AddComponent<GameOverScript>().GetAllNameScoreAndCountry("Bo#Peru#7");
        Assert.Equal("Bo", PlayerPrefs.GetString("globalName"));
        Assert.Equal("12", PlayerPrefs.GetString("globalScore"));
        // No assertion follows: GameOver passes here only by taking the cut reply without
        // throwing.
        new GameObject("over").AddComponent<GameOver>().GetAllNameScoreAndCountry("Bo#Peru#7");
    }
}
