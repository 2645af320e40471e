/*
 * Checks which rows the end menu shows, and at what height, for given gems, game count, video
 * availability, gift timer and score. Open stores the gift time as now plus the given minutes
 * under laikas, activates the menu and returns the active rows as name:y pairs in array order, so
 * each case compares one string.
 */
using System;
using System.Linq;
using Heyzap;
using UnityEngine;
using Xunit;

public class EndMenuTests : GameTest
{
    static string Open(int giftInMinutes)
    {
        PlayerPrefs.SetString("laikas", DateTime.UtcNow.AddMinutes(giftInMinutes).ToString());
        Scene.EndMenu.SetActive(true);
        EndMenuSetup e = Scene.EndMenuSetup;
        return string.Join(" ", new[] { e.freeGems, e.spin, e.gift, e.nextGift, e.share }.Where(r => r.activeSelf)
            .Select(r => r.name + ":" + r.GetComponent<RectTransform>().anchoredPosition.y));
    }

    [Theory]
    [InlineData(100, 0, true, -10, 3, "spin:33 gift:-51 share:-131")]
    [InlineData(0, 5, true, -10, 3, "freeGems:33 gift:-49 share:-131")]
    [InlineData(0, 5, false, -10, 1, "gift:-8 share:-90")]
    [InlineData(99, 0, true, -10, 0, "gift:-49")]
    [InlineData(0, 0, true, 65, 0, "share:-49")]
    public void RowsAndPositions(int gems, int games, bool video, int giftIn, int score, string rows)
    {
        PlayerPrefs.SetInt("gems", gems);
        AdsManager.skaitliukas = games;
        if (!video) HZIncentivizedAd.Reset();
        Refs.score = score;

        Assert.Equal(rows, Open(giftIn));
        Assert.True(HZIncentivizedAd.IsAvailable());
    }

    [Fact]
    public void CountdownOncePerRequest()
    {
        EndMenuSetup.showNextGift = true;
        Assert.Equal("nextGift:-49", Open(65));
        // The flag clears once the countdown has shown, so reopening with the same 65-minute timer
        // shows only the share row.
        Assert.False(EndMenuSetup.showNextGift);
        Scene.EndMenu.SetActive(false);
        Assert.Equal("share:-49", Open(65));
    }
}
