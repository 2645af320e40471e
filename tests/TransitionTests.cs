/*
 * Checks what CameraTeleport and MoveOut do for each playNext value: which menu appears, which
 * animator state plays, whether player control and score survive, and whether the spawner
 * restarts. A last test sends the prize machine to the end menu or to the character screen,
 * depending on PrizeMachineToMenu.status.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TransitionTests : GameTest
{
    /// <summary>
    /// True when any active object has an animator in the given state.
    /// </summary>
    static bool Playing(string state) => Engine.Objects.Any(o => o.activeInHierarchy && o.GetComponents<Animator>().Any(a => a.state == state));

    [Theory]
    [InlineData("restart", "Tutorial", "char1_idle", true, false)]
    [InlineData("gift", "Gift", "gift_appear", true, false)]
    [InlineData("chars", "CharactersMenu", "characters_menu_appear", true, true)]
    [InlineData("charsFast", "CharactersMenu", "characters_menu_appear", true, false)]
    [InlineData("prize_machine", "PrizeMachine", "prize_machine_appear", true, false)]
    [InlineData("main_menuFast", "MainMenu", "mainmenu_anim2", false, false)]
    [InlineData("main_menu", "MainMenu", "mainmenu_anim2", false, true)]
    public void TeleportRunsTheFollowUp(string next, string menu, string state, bool control, bool late)
    {
        JumpAndLand();
        CameraTeleport.playNext = next;
        Scene.Camera.GetComponent<CameraTeleport>().pNext();
        // "chars" and "main_menu" show nothing at 0.65 s and their menu by 0.75 s; every other
        // case shows within 0.1 s.
        if (late)
        {
            Host.Wait(0.65f);
            Assert.DoesNotContain(menu, Host.State());
            Assert.False(Playing(state));
        }
        Host.Wait(0.1f);
        Assert.Contains(menu, Host.State());
        Assert.True(Playing(state));
        Assert.Equal(control, Scene.Player.GetComponent<PlayerControl>().enabled);
        Assert.Equal(next == "prize_machine", !Scene.Characters[0].activeSelf);
        // Restart and main-menu follow-ups reset the 1 earned by the first landing; the others
        // keep it.
        Assert.Equal(next.StartsWith("restart") || next.StartsWith("main") ? 0 : 1, Refs.score);
    }

    /// <summary>
    /// Sixteen cases: each of eight follow-ups with its expected restart letter, moved out both
    /// left and right.
    /// </summary>
    public static IEnumerable<object[]> Followups() =>
        from s in new[] { "restart E", "main_menu E", "main_menuFast E", "gift G", "prize_machine G", "chars G", "charsFast G", "share -" }
        from left in new[] { true, false }
        select new object[] { s.Split(' ')[0], s[^1], left };

    // E: RestartEnd, G: RestartGift, -: no restart.
    [Theory]
    [MemberData(nameof(Followups))]
    public void MoveOutPicksTheRestartOfTheFollowUp(string next, char restart, bool left)
    {
        Refs.score = 3;
        Scene.Refs.TutorialMenu.SetActive(false);
        CameraTeleport teleport = Scene.Camera.GetComponent<CameraTeleport>();
        CameraTeleport.playNext = next;
        teleport.teleport();
        MoveOut mover = Scene.Spawner.circles.Select(c => c.GetComponent<MoveOut>()).First(m => m != null);
        mover.left = left;
        mover.enabled = true;
        // Runs up to 200 frames, stopping once the teleport component is enabled again.
        for (int i = 0; i < 200 && !teleport.enabled; i++) Host.Frame();
        Assert.Equal(-10f, Scene.Camera.transform.position.y);
        Assert.Equal(restart == 'E' ? 0 : 3, Refs.score);
        Assert.Equal(restart == 'E', Scene.Refs.TutorialMenu.activeSelf);
        // After any restart the moved circle is gone from the spawner's list, yet the list still
        // holds 8.
        Assert.Equal(restart != '-', !Scene.Spawner.circles.Contains(mover.gameObject));
        Assert.Equal(8, Scene.Spawner.circles.Count);
    }

    [Fact]
    public void PrizeMachineClosesToTheEndMenuAtStatusZeroElseToCharacters()
    {
        PrizeMachineToMenu p = Scene.Characters[0].GetComponent<PrizeMachineToMenu>();
        Animator end = Scene.EndMenu.GetComponent<Animator>();
        end.SetTrigger("restart");
        // Status 0 reopens the end menu and clears its pending "restart" trigger; status 2 opens
        // character selection instead.
        PrizeMachineToMenu.status = 0;
        p.endMenu();
        Assert.True(Scene.EndMenu.activeSelf);
        Assert.DoesNotContain("restart", end.triggers);
        Assert.False(p.gameObject.activeSelf || p.charS.activeSelf || p.selectChar.gameObject.activeSelf);
        PrizeMachineToMenu.status = 2;
        p.endMenu();
        Assert.True(p.charS.activeSelf && p.selectChar.gameObject.activeSelf);
        Assert.Equal("characters_menu_appear", p.selectChar.state);
    }
}
