/*
 * Checks how the game's chance settings decide what appears: gems on spawned obstacles, the
 * elevator, and the pieces an explosion throws. Each test sets percentage fields on a spawner or
 * controller, steps or waits through frames with the GameTest Host, then reads the resulting
 * objects from the scene. Lay is the shared setup: it swaps in one obstacle prefab, sets both
 * chances, calls RestartEnd on the player's PlayerControl and places the camera before one frame
 * is run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ChanceTests : GameTest
{
    // A fresh layout of one obstacle kind (numbers 0 to 7), with the camera where 0 to 5 show their gems.
    static List<GameObject> Lay(bool windup, int chance, int red)
    {
        SpawnCircles s = Scene.Spawner;
        s.obstacles = new List<GameObject> { windup ? Scene.WindUp : Scene.Circle };
        s.appearPosibility = chance;
        s.redAppearPosibility = red;
        Scene.Player.GetComponent<PlayerControl>().RestartEnd();
        Scene.Camera.transform.position = new Vector3(0, 12, -10);
        Host.Frame();
        return s.circles;
    }

    /// <summary>
    /// Joins the names of all Gem-tagged objects within 1.5 units of the obstacle, giving an empty
    /// string when there are none, so results compare directly with clone names such as
    /// gem_red(Clone).
    /// </summary>
    static string GemsNear(GameObject o) => string.Join(",", GameObject.FindGameObjectsWithTag("Gem")
        .Where(g => Vector3.Distance(g.transform.position, o.transform.position) < 1.5f).Select(g => g.name));

    [Theory]
    [InlineData(false, 100, "gem_red(Clone)")]
    [InlineData(false, -1, "gem(Clone)")]
    [InlineData(true, 100, "gem_red(Clone)")]
    [InlineData(true, -1, "gem(Clone)")]
    public void EveryFifthObstacleHasNoGemAndTheRedChanceColoursTheOthers(bool windup, int red, string gem)
    {
        // With chance 100 the expected gem kind depends only on the red chance: 100 gives
        // gem_red(Clone), -1 gives gem(Clone).
        List<GameObject> c = Lay(windup, 100, red);
        // i % 5 == 0 holds for 0 and 5, so those two obstacles must have no gem and obstacles 1 to
        // 4 must carry the expected kind.
        for (int i = 0; i < 6; i++) Assert.Equal(i % 5 == 0 ? "" : gem, GemsNear(c[i]));
    }

    [Theory]
    [InlineData(false, 0, true)]
    [InlineData(false, -1, false)]
    [InlineData(true, 0, true)]
    [InlineData(true, -1, false)]
    public void AGemNeedsTheRollPlusTheChanceToReach100(bool windup, int chance, bool gem)
    {
        GameObject o = Lay(windup, chance, 15)[1];
        Action roll = windup ? o.GetComponent<SetupWindup>().gemsValid : o.GetComponent<CircleStart>().gemsValid;
        // Calling gemsValid 2000 times means that, with chance 0, some call is expected to place a
        // gem, while chance -1 must give none across all of them.
        for (int i = 0; i < 2000; i++) roll();
        Host.Frame();
        Assert.Equal(gem, GemsNear(o) != "");
    }

    [Theory]
    [InlineData(1, 100, true)]
    [InlineData(1, 0, false)]
    [InlineData(0, 100, false)]
    public void ElevatorRollsEveryCalculationTimeOnceTheScoreIsOne(int score, int chance, bool shown)
    {
        Refs.score = score;
        ElevatorController c = Scene.Refs.elevatorController;
        c.appearPossibility = chance;
        c.enabled = true;
        // The waits bracket the roll: nothing may show at 3.9 s, and by 4.1 s the elevator is
        // shown exactly when the controller has disabled itself.
        Host.Wait(3.9f);
        Assert.False(Scene.Elevator.activeSelf);
        Host.Wait(0.2f);
        Assert.Equal(shown, Scene.Elevator.activeSelf);
        Assert.Equal(!shown, c.enabled);
    }

    [Theory]
    [InlineData(1f)]
    [InlineData(-1f)]
    public void ExplosionThrowsTwoToFourPiecesAwayFromItsSide(float side)
    {
        GameObject ex = UnityEngine.Object.Instantiate(Scene.Explosion, Vector3.zero, Quaternion.identity);
        // An x scale of 1 or -1 picks the side; with 1 every piece must use the left-side movement
        // and lie right of the origin, and the reverse for -1.
        ex.transform.localScale = new Vector3(side, 1, 1);
        Host.Wait(0.3f);
        // Pieces are the Rock-tagged objects other than the explosion itself; the 0.3 s wait gives
        // them time to appear.
        GameObject[] pieces = GameObject.FindGameObjectsWithTag("Rock").Where(g => g != ex).ToArray();
        Assert.InRange(pieces.Length, 2, 4);
        Assert.All(pieces, p =>
        {
            Assert.Equal(side > 0, p.GetComponent<ExplosionFxMovementLeftSide>().enabled);
            Assert.Equal(side < 0, p.GetComponent<ExplosionFxMovementRightSide>().enabled);
            Assert.Equal(side > 0, p.transform.position.x > 0);
        });
    }
}
