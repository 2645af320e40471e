/*
 * A single tap from a fresh start lands and scores 1.
 */
using Xunit;

public class SmokeTest : GameTest
{
    [Fact]
    public void FirstTapLands()
    {
        JumpAndLand();
        Assert.Equal(1, Refs.score);
        Assert.True(HitTrigger.hit);
    }
}
