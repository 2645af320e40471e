/*
 * Covers several end-of-game and animation behaviours: six game-overs bring an ad, the first loss
 * shows a gift, the gift countdown reads in whole minutes, right-side debris mirrors left-side,
 * and the character preview shrinks evenly.
 */
using System;
using System.Collections.Generic;
using Heyzap;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RegressionTests : GameTest
{
    [Fact]
    public void GameOverCountsGamesForAds()
    {
        PlayerControl player = Scene.Player.GetComponent<PlayerControl>();
        // The end menu is switched off before each call. After five calls the free-gems button
        // shows but no ad has played; the sixth call plays one.
        for (int i = 0; i < 5; i++) { Scene.EndMenu.SetActive(false); player.gameOver(); }
        Assert.True(Scene.EndMenuSetup.freeGems.activeSelf);
        Assert.Equal(0, HZInterstitialAd.count);

        Scene.EndMenu.SetActive(false);
        player.gameOver();
        Assert.Equal(1, HZInterstitialAd.count);
    }

    [Fact]
    public void FirstGameOverShowsGift()
    {
        for (int i = 0; i < 20 && !PlayerControl.gameOverIs; i++) JumpAndLand();
        GameObject gift = Scene.EndMenuSetup.gift;
        Assert.True(gift.activeSelf);
        // The gift sits at y -8 when the run scored and at -49 when it ended at zero.
        Assert.Equal(Refs.score > 0 ? -8f : -49f, gift.GetComponent<RectTransform>().anchoredPosition.y);
    }

    [Fact]
    public void CountdownInWholeMinutes()
    {
        PlayerPrefs.SetString("laikas", DateTime.UtcNow.AddMinutes(65).ToString());
        EndMenuSetup.showNextGift = true;
        Scene.EndMenu.SetActive(true);
        // Either value is accepted because the minute may tick over between setting the time and
        // the menu reading it.
        Assert.Contains(Scene.EndMenuSetup.nextGift.transform.GetChild(1).GetComponent<Text>().text, new[] { "64 minutes", "65 minutes" });
    }

    static List<Vector3> Fly<T>() where T : Behaviour
    {
        Host.Frame(); // lets the obstacles' late starts draw their numbers first
        // Both runs use the same seed, so left and right debris start from the same random values
        // and can be compared frame by frame.
        UnityEngine.Random.InitState(3);
        GameObject rock = UnityEngine.Object.Instantiate(Scene.Rock, Vector3.zero, Quaternion.identity);
        rock.GetComponent<T>().enabled = true;
        var path = new List<Vector3>();
        for (int i = 0; i < 900 && rock != null; i++) { Host.Frame(); if (rock != null) path.Add(rock.transform.position); }
        return path;
    }

    [Fact]
    public void RightDebrisMirrorsLeft()
    {
        List<Vector3> left = Fly<ExplosionFxMovementLeftSide>(), right = Fly<ExplosionFxMovementRightSide>();

        Assert.InRange(left.Count, 100, 899);
        Assert.Equal(left.Count, right.Count);
        for (int i = 0; i < left.Count; i++)
        {
            Assert.Equal(left[i].y, right[i].y, 4);
            Assert.Equal(-left[i].x, right[i].x, 4);
        }
    }

    [Fact]
    public void CharacterShrinksUniformly()
    {
        Scene.Refs.CharactersMenu.SetActive(true);
        Scene.Refs.CharSelect.SetActive(true);
        CharacterScale c = Scene.CharPreview;
        c.up = true;
        Host.Wait(1);
        c.down = true;
        Host.Wait(1);
        Assert.Equal(new Vector3(0.3f, 0.3f, 0.3f), c.transform.localScale);
    }
}
