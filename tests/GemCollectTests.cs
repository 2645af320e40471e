/*
 * Places gems, lava and the elevator seat at the player, steps frames and checks the results: gem
 * totals and sounds, the delayed lava death, and elevator catching, which waits until
 * HitTrigger.hit is false and ElevatorCatch.valid is 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GemCollectTests : GameTest
{
    static Transform Body => Scene.Player.transform.GetChild(1);

    [Theory]
    [InlineData(false, 1, 7)]
    [InlineData(true, 5, 4)]
    public void GemAddsOnce(bool red, int gems, int sound)
    {
        GameObject gem = Object.Instantiate(red ? Scene.GemRed : Scene.Gem, Body.position, Quaternion.identity);
        // Two frames pass, yet a red gem must add 5 and a plain one 1, so a gem is counted only
        // once.
        Host.Frame();
        Host.Frame();

        Assert.Equal(gems, PlayerPrefs.GetInt("gems"));
        Assert.Equal(gems + "", Scene.Refs.gemsUpdate.GetComponent<Text>().text);
        Assert.Equal(1, Sound(sound).oneShotCount);
        Assert.Equal("gem_disappear", gem.GetComponentInChildren<Animator>().state);
    }

    [Fact]
    public void LavaEndsAfterDeathAnimation()
    {
        Scene.Player.transform.position = Scene.Lava.transform.GetChild(0).position;
        Host.Frame();

        // Lava drops speedScale to 0.1 at once, but gameOverIs turns true only after the
        // one-second wait, when the end menu shows and the player is detached.
        Assert.Equal(0.1f, Refs.speedScale);
        Assert.Equal(1, Sound(13).playCount);
        Assert.Equal("char_die(Clone)", Scene.Player.transform.parent.parent.name);
        Assert.Equal(47, Scene.Characters[0].transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder);
        Assert.False(Scene.Player.GetComponent<PlayerControl>().enabled);
        Assert.False(PlayerControl.gameOverIs);
        Host.Wait(1);
        Assert.True(PlayerControl.gameOverIs);
        Assert.True(Scene.EndMenu.activeSelf);
        Assert.Null(Scene.Player.transform.parent);
    }

    static void AtElevator()
    {
        // The elevator is reactivated and restarted before the player is moved onto its seat, so
        // the next frame can register the catch.
        Scene.Elevator.SetActive(true);
        Scene.Elevator.GetComponent<ElevatorMovement>().Restart();
        Scene.Player.transform.position = Scene.Seat.transform.position;
    }

    [Fact]
    public void ElevatorCaughtOnEnter()
    {
        AtElevator();
        Host.Frame();

        Assert.Equal(1, Refs.elevators);
        Assert.True(HitTrigger.hit);
        Assert.Equal(0, ElevatorCatch.valid);
        Assert.Equal(Scene.Seat.transform, Scene.Player.transform.parent);
        Assert.True(Scene.Elevator.GetComponent<ElevatorCatch>().enabled);
        Assert.False(Scene.Elevator.GetComponent<ElevatorMovement>().enabled);
        Assert.False(Scene.Player.GetComponent<PlayerControl>().enabled);
    }

    [Theory]
    [InlineData(true, 1)]
    [InlineData(false, 0)]
    public void ElevatorNotCaughtWhileHitOrInvalid(bool hit, int valid)
    {
        AtElevator();
        HitTrigger.hit = hit;
        ElevatorCatch.valid = valid;
        // Two frames with hit set or valid at 0 must leave the count at 0; once both are cleared,
        // one frame is enough to catch.
        Host.Frame();
        Host.Frame();
        Assert.Equal(0, Refs.elevators);

        HitTrigger.hit = false;
        ElevatorCatch.valid = 1;
        Host.Frame();
        Assert.Equal(1, Refs.elevators);
        Assert.Equal(Scene.Seat.transform, Scene.Player.transform.parent);
    }
}
