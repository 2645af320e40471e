/*
 * Drives the player's game-over path directly and checks what it records: the stored best score,
 * whether the prefs file on disk gets the new best, which achievements are reported, and when an
 * interstitial ad plays. Each case seeds PlayerPrefs and statics, then makes one gameOver call.
 */
using System;
using System.IO;
using System.Linq;
using Heyzap;
using Prime31;
using UnityEngine;
using Xunit;

public class GameOverTests : GameTest
{
    static void GameOver() => Scene.Player.GetComponent<PlayerControl>().gameOver();

    [Theory]
    [InlineData(9, 0, 0, 9, "")]
    [InlineData(10, 1, 20, 20, "SCORE_10 ELEVATORS_1")]
    [InlineData(50, 2, 49, 50, "SCORE_10 SCORE_50 ELEVATORS_1 ELEVATORS_2")]
    [InlineData(100, 3, 100, 100, "SCORE_10 SCORE_50 SCORE_100 ELEVATORS_1 ELEVATORS_2 ELEVATORS_3")]
    public void BestAndAchievements(int score, int elevators, int best, int expectedBest, string unlocked)
    {
        PlayerPrefs.SetInt("best", best);
        Refs.score = score;
        Refs.elevators = elevators;
        GameOver();

        Assert.Equal(expectedBest, PlayerPrefs.GetInt("best"));
        // The file holds "best\t" plus the score only when the score beat the old best: 9 against
        // 0 is written, 10 against 20 is not.
        Assert.Equal(score > best, File.ReadAllText(Path.Combine(folder, "playerprefs.txt")).Contains("best\t" + score));
        Assert.Equal(unlocked.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(a => "YOUR_ACHIEVEMENT_ID_" + a).Order(),
            PlayGameServices.achievements.Order());
    }

    [Theory]
    [InlineData(0, true, 1)]
    [InlineData(1, true, 0)]
    [InlineData(0, false, 0)]
    public void InterstitialAtSixthGame(int ads, bool ready, int shown)
    {
        PlayerPrefs.SetInt("ads", ads);
        if (!ready) HZInterstitialAd.Reset();
        // Setting the counter to 5 makes this game-over the sixth; the counter is back at 0
        // afterwards, whether or not an ad played.
        AdsManager.skaitliukas = 5;
        GameOver();

        Assert.Equal(shown, HZInterstitialAd.count);
        Assert.Equal(0, AdsManager.skaitliukas);
        Assert.Equal(shown == 0, HZInterstitialAd.IsAvailable());
    }
}
