/*
 * Runs the game's main features end to end through the GameTest host: taps, button presses, waits
 * and single frames drive the scene, and each test then checks objects, sounds, saved prefs and
 * static game state. Lose and JumpAndLand give tests a common start, so the end-menu, restart,
 * share and spin tests begin from a lost game. FramesUntil steps at most 900 frames and then
 * asserts the condition, so a feature that never finishes fails instead of hanging.
 */
using System.IO;
using System.Linq;
using Heyzap;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// One test per thing the game does, each started the way the player or the engine starts it.
public class FeatureTests : GameTest
{
    static Transform P1 => Scene.Player.transform;
    /// <summary>
    /// Reads the Text on the object's first child; GetChild(0) throws if the object has no
    /// children.
    /// </summary>
    static Text Label(GameObject go) => go.transform.GetChild(0).GetComponent<Text>();

    // Lands on the first obstacle, then jumps off it a second later and flies off the screen.
    static void Lose()
    {
        JumpAndLand();
        Host.Wait(1);
        Host.Do("tap");
        // Steps at most 300 frames for the player to fly off screen; the assert after the loop
        // fails the test if game over never came.
        for (int i = 0; i < 300 && !PlayerControl.gameOverIs; i++) Host.Frame();
        Assert.True(PlayerControl.gameOverIs);
    }

    static void FramesUntil(System.Func<bool> done)
    {
        for (int i = 0; i < 900 && !done(); i++) Host.Frame();
        Assert.True(done());
    }

    [Fact]
    public void SceneStart()
    {
        Assert.Equal(2f, Refs.initialSpeedScale);
        // Sound slots 1 and 12 are skipped; every other slot from 0 to 38 must hold a clip named
        // after its index, e.g. slot 5 must match ^_5 followed by a capital letter.
        for (int i = 0; i < 39; i++)
            if (i != 1 && i != 12) Assert.Matches("^_" + i + "[A-Z]", Sound(i).clip.name);
        Assert.True(Sound(35).isPlaying);
        AudioSource[] menu = MenuSounds.manager.GetComponents<AudioSource>();
        // Menu sources are numbered from 1, so menu[0] must match ^_1 followed by a capital
        // letter.
        for (int i = 0; i < 10; i++) Assert.Matches("^_" + (i + 1) + "[A-Z]", menu[i].clip.name);
        // Scene start must have saved the language pref as int 0 to the test folder, in the
        // tab-separated line format PlayerPrefs writes.
        Assert.Contains("int\tlang\t0", File.ReadAllLines(Path.Combine(folder, "playerprefs.txt")));
        Localizations l = Scene.Localizations;
        Assert.Equal("Don't touch the lava", l.dontTouchLava.text);
        Assert.Equal("Best score", l.bestScore1.text);
        Assert.Same(l.fontOthers, l.store.font);
        Assert.True(Scene.Characters[0].activeSelf);
        Assert.False(Scene.Characters[1].activeSelf);
        // Eight obstacles are laid 3 units apart from y 0.53; rounding to two places keeps float
        // error from failing the match.
        Assert.Equal(new[] { 0.53f, 3.53f, 6.53f, 9.53f, 12.53f, 15.53f, 18.53f, 21.53f },
            Scene.Spawner.circles.Select(c => (float)System.Math.Round(c.transform.position.y, 2)));
        Assert.True(HZInterstitialAd.IsAvailable() && HZIncentivizedAd.IsAvailable());
    }

    [Fact]
    public void TapToJump()
    {
        Refs r = Scene.Refs;
        // The label is preset to 9 so the test can see the tap clear it.
        Label(r.InGameScore).text = "9";
        Host.Do("tap");
        Assert.True(r.InGameScore.activeSelf && Scene.PauseButton.activeSelf);
        Assert.Equal("", Label(r.InGameScore).text);
        Assert.False(r.TutorialMenu.activeSelf);
        Assert.True(r.elevatorController.enabled && r.spawnExplosion.enabled);
        // Waits up to 600 frames while PlayerControl.trigger stays set; the player must then have
        // landed and be parented to an obstacle.
        for (int i = 0; i < 600 && PlayerControl.trigger; i++) Host.Frame();
        Assert.NotNull(P1.parent);
        Vector3 up = P1.up, from = P1.position;
        Host.Do("tap");
        Assert.Null(P1.parent);
        Vector3 moved = P1.position - from;
        // The normalised displacement must point along the up vector taken before the jump, within
        // 0.01.
        Assert.True(Vector3.Distance(moved / moved.magnitude, up) < 0.01f);
        // One jump sound per tap, two in all.
        Assert.Equal(2, Sound(10).oneShotCount);
        Assert.True(Camera.main.transform.position.y > 0);
        // The background renderer under the camera must have scrolled its texture upward along
        // with the camera.
        Assert.True(Camera.main.GetComponentInChildren<Renderer>().material.mainTextureOffset.y > 0);
    }

    [Fact]
    public void LandAndScore()
    {
        var circles = Scene.Spawner.circles;
        GameObject lowest = circles[0];
        float top = circles[^1].transform.position.y;
        // With the camera at 13.5, one frame must remove the lowest obstacle and add one 3 units
        // above the old top, keeping eight.
        Camera.main.transform.position = new Vector3(0, 13.5f, -10);
        Host.Frame();
        Assert.True(lowest == null);
        Assert.Equal(8, circles.Count);
        Assert.Equal(top + 3, circles[^1].transform.position.y, 3);
        // The camera goes back to 0 so the landing below starts from the usual view.
        Camera.main.transform.position = new Vector3(0, 0, -10);

        JumpAndLand();
        Assert.Equal(1, Refs.score);
        Assert.Equal("1", Label(Scene.Refs.InGameScore).text);
        Assert.Equal(1, Sound(9).oneShotCount);
        // The player is parented to the transform holding the obstacle's circle collider, not to
        // the obstacle root.
        Assert.Same(circles[0].GetComponentInChildren<CircleCollider2D>().transform, P1.parent);
        Assert.Equal(circles[0].name, Refs.lastCircle);
        Vector3 up = P1.up;
        Host.Wait(0.2f);
        // After 0.2 s the player's up vector must have turned by more than 0.05, so the obstacle
        // carries the player's rotation with it.
        Assert.True(Vector3.Distance(up, P1.up) > 0.05f);
    }

    [Fact]
    public void Gems()
    {
        GameObject gem = GameObject.FindGameObjectsWithTag("Gem").First();
        // The first gem may be either kind: red is expected to add 5 gems and play sound 4, plain
        // to add 1 and play sound 7.
        bool red = gem.name == "gem_red(Clone)";
        P1.position = gem.transform.position;
        Host.Frame();
        Assert.Equal(red ? 5 : 1, PlayerPrefs.GetInt("gems"));
        Assert.Equal(red ? "5" : "1", Scene.Refs.gemsUpdate.GetComponent<Text>().text);
        Assert.Equal(1, Sound(red ? 4 : 7).oneShotCount);
        P1.position = new Vector3(0, 10, 0);
        Camera.main.transform.position = new Vector3(0, 10, -10);
        Host.Frame();
        // Moving player and camera up to y 10 must remove the passed gem within one frame; == null
        // is Unity's check for a destroyed object.
        Assert.True(gem == null);
    }

    [Fact]
    public void LoseOffScreen()
    {
        Lose();
        Assert.Equal(1, Sound(14).oneShotCount);
        Assert.Equal(1, PlayerPrefs.GetInt("best"));
        Assert.Equal(1, PlayGameServices.bestScores["YOUR_LEADERBOARD_ID"]);
        Assert.Equal(1, AdsManager.skaitliukas);
        // Losing slows the game: the shared speed scale and both static time scales must drop to
        // 0.1.
        Assert.Equal(0.1f, Refs.speedScale);
        Assert.Equal(0.1f, CameraMovement.scaleTime);
        Assert.Equal(0.1f, CircleStart.scaleTime);
        Assert.True(Scene.EndMenu.activeSelf);
        Assert.Equal("1", Scene.EndMenu.GetComponentInChildren<EndScore>().GetComponent<Text>().text);
        Assert.False(Scene.Player.GetComponent<PlayerControl>().enabled);
    }

    [Fact]
    public void EndMenu()
    {
        Lose();
        EndMenuSetup e = Scene.EndMenuSetup;
        // After a first loss with no gems, only the gift and share rows are expected in the button
        // list.
        Assert.Equal(new[] { e.gift, e.share }, e.buttons);
        Assert.False(e.spin.activeSelf || e.freeGems.activeSelf || e.nextGift.activeSelf);
        Assert.Equal(-8f, e.gift.GetComponent<RectTransform>().anchoredPosition.y);
        Assert.Equal(-90f, e.share.GetComponent<RectTransform>().anchoredPosition.y);
        Assert.Equal("Best score 1", e.best_text.text);
        Animator menu = Scene.EndMenu.GetComponent<Animator>();
        // The animator is set to idle first, so the next assert proves endMenuAgain restarted the
        // appear animation.
        menu.Play("idle");
        Scene.Ads.GetComponent<EndMenuAgain>().endMenuAgain();
        Assert.Equal("end_menu_appear", menu.state);
        // disappear must start the disappear animation on all five rows, the hidden ones included.
        e.disappear();
        foreach (GameObject row in new[] { e.freeGems, e.spin, e.gift, e.nextGift, e.share })
            Assert.Equal("end_line_dissappear", row.GetComponent<Animator>().state);
    }

    [Fact]
    public void LavaDeath()
    {
        AudioSource lava = Scene.Lava.GetComponentInChildren<FadeLavaSound>().GetComponent<AudioSource>();
        // After 1.5 s the lava sound fader must have run once and left the lava source playing and
        // audible.
        Host.Wait(1.5f);
        Assert.Equal(1, FadeLavaSound.skaitliukas);
        Assert.True(lava.isPlaying && lava.volume > 0);

        // Putting the player on the lava's first child must kill it within one frame.
        P1.position = Scene.Lava.transform.GetChild(0).position;
        Host.Frame();
        Assert.Equal(0.1f, Refs.speedScale);
        // The player sits two levels below a char_die clone until game over, which unparents it
        // again.
        Assert.Equal("char_die(Clone)", P1.parent.parent.name);
        Assert.Equal(1, Sound(13).playCount);
        Assert.False(Scene.Player.GetComponent<PlayerControl>().enabled);
        Host.Wait(1.1f);
        Assert.True(PlayerControl.gameOverIs);
        Assert.True(Scene.EndMenu.activeSelf);
        Assert.Null(P1.parent);
    }

    [Fact]
    public void LavaArcEndsOffScreen()
    {
        GameOverLava arc = Scene.Player.GetComponent<GameOverLava>();
        // Enabling GameOverLava directly starts the death arc from x 1; within 0.5 s the player
        // must have passed x 1.4 and a flame clone exist.
        P1.position = new Vector3(1f, 0f, 0f);
        arc.enabled = true;
        Host.Wait(0.5f);
        Assert.True(P1.position.x > 1.4f);
        Assert.Contains(Engine.Objects, o => o.name == "flame(Clone)");
        FramesUntil(() => PlayerControl.gameOverIs);
        Assert.True(Scene.EndMenu.activeSelf);
        // The arc component switches itself off once game over has come.
        Assert.False(arc.enabled);
    }

    [Fact]
    public void Elevator()
    {
        JumpAndLand();
        ElevatorController control = Scene.Refs.elevatorController;
        // Chance 100 with calculation time 0 makes the elevator appear within the one-second wait;
        // the chance is then set to 0.
        control.appearPossibility = 100;
        control.calculationTime = 0;
        Host.Wait(1);
        Assert.True(Scene.Elevator.activeSelf);
        control.appearPossibility = 0;
        Host.Do("tap");
        // The elevator's second child is where the player is placed to be caught, ending up in the
        // seat.
        P1.position = Scene.Elevator.transform.GetChild(1).position;
        Host.Frame();
        Assert.Same(Scene.Seat.transform, P1.parent);
        GameObject old = Scene.Spawner.circles[0];
        // Frames run until ElevatorCatch disables itself, the end of the ride: score 6, and eight
        // new obstacles above the camera replacing the old ones.
        FramesUntil(() => !Scene.Elevator.GetComponent<ElevatorCatch>().enabled);
        Assert.Equal(6, Refs.score);
        Assert.True(old == null);
        Assert.Equal(8, Scene.Spawner.circles.Count);
        Assert.True(Scene.Spawner.circles[0].transform.position.y > Camera.main.transform.position.y);
        Assert.True(Scene.Player.GetComponent<PlayerControl>().enabled);
        Host.Do("tap"); // the player waits in the seat; this third tap jumps
        Assert.Equal(3, Sound(10).oneShotCount);
        Assert.Null(P1.parent);
        // 1.1 s after the jump the elevator must be hidden and its controller running again.
        Host.Wait(1.1f);
        Assert.False(Scene.Elevator.activeSelf);
        Assert.True(control.enabled);
    }

    [Fact]
    public void Explosions()
    {
        JumpAndLand();
        SpawnExplosion spawner = Scene.Refs.spawnExplosion;
        // Chance 100 with time 0 spawns one explosion on the next frame; -100 afterwards stops a
        // second one, which the Single lookup below depends on.
        spawner.appearPossibility = 100;
        spawner.calculationTime = 0;
        Host.Frame();
        spawner.appearPossibility = -100;
        Host.Frame();
        GameObject blast = GameObject.FindGameObjectsWithTag("Rock").Single(g => g.name == "explosion(Clone)");
        GameObject[] debris = GameObject.FindGameObjectsWithTag("Rock").Where(g => g != blast).ToArray();
        Assert.InRange(debris.Length, 2, 4);
        Assert.Equal(1, blast.GetComponent<AudioSource>().oneShotCount);
        GameObject box = debris.First(d => d.name == "electric_box(Clone)");
        float distance = Vector3.Distance(new Vector3(box.transform.position.x, box.transform.position.y, 0),
            new Vector3(0, Camera.main.transform.position.y, 0));
        // The electric box's volume falls linearly with its distance from the camera's height, z
        // ignored: 0.45 minus 0.07 per unit, so 3 units away gives 0.24.
        Assert.Equal(0.45f - distance * 0.07f, box.GetComponent<AudioSource>().volume, 3);
        float y = debris[0].transform.position.y, smokeX = blast.transform.GetChild(0).position.x;
        Host.Wait(0.5f);
        Assert.True(debris[0].transform.position.y > y);
        Assert.NotEqual(smokeX, blast.transform.GetChild(0).position.x);
        // After 4 more seconds every debris piece must have been destroyed.
        Host.Wait(4);
        Assert.All(debris, d => Assert.True(d == null));
    }

    [Fact]
    public void LeaveEndMenu()
    {
        Lose();
        Host.Press("restart");
        // Restart moves the camera back; frames run until it sits at y 0 and CameraTeleport has
        // switched off.
        FramesUntil(() => Camera.main.transform.position.y == 0 && !Scene.Camera.GetComponent<CameraTeleport>().enabled);
        Assert.Equal(0, Refs.score);
        Assert.Equal(2f, Refs.speedScale);
        Assert.False(PlayerControl.gameOverIs);
        Assert.True(Scene.Refs.TutorialMenu.activeSelf);
        Assert.True(Scene.Player.GetComponent<PlayerControl>().enabled);
        Assert.Equal(8, Scene.Spawner.circles.Count);
        JumpAndLand();
        Assert.Equal(1, Refs.score);
    }

    [Fact]
    public void FreeGemsInEndMenu()
    {
        // A game count of 4 becomes 5 with this loss, the count at which EndMenuTests expects the
        // free-gems row.
        AdsManager.skaitliukas = 4;
        Lose();
        Assert.True(Scene.EndMenuSetup.freeGems.activeSelf);
        Assert.Equal("Watch a video for 25 gems", Scene.EndMenuSetup.gemsText.text);
        Host.Press("freegems");
        Assert.Equal(1, HZIncentivizedAd.count);
        Assert.Equal(25, PlayerPrefs.GetInt("gems"));
        Assert.Equal("25", Scene.Refs.gemsUpdate.GetComponent<Text>().text);
        Assert.Equal("gems_menu_addcoins", Scene.Refs.GemsMenu.GetComponent<Animator>().state);
        Assert.True(Scene.EndMenu.activeSelf);
    }

    [Fact]
    public void FreeGemsInMoreWindow()
    {
        Host.Press("moregems");
        Assert.Equal(25, PlayerPrefs.GetInt("gems"));
        Assert.Equal("25", Scene.Refs.gemsUpdate.GetComponent<Text>().text);
        Button button = Scene.Refs.MoreMenu.GetComponentInChildren<Button>();
        Assert.True(button.interactable);
        // With videos unavailable, reopening the More menu must disable the button and draw it at
        // half alpha, 128 of 255.
        Advertisement.videoReady = false;
        Scene.Refs.MoreMenu.SetActive(false);
        Scene.Refs.MoreMenu.SetActive(true);
        Assert.False(button.interactable);
        Assert.Equal(128 / 255f, button.image.color.a, 3);
    }

    [Fact]
    public void SharePicture()
    {
        Lose();
        Host.Press("share");
        // Exactly one PNG must be written to the test folder, and it must open with the standard
        // eight-byte PNG signature.
        byte[] png = File.ReadAllBytes(Directory.GetFiles(folder, "*.png").Single());
        Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, png.Take(8));
    }

    [Fact]
    public void Pause()
    {
        JumpAndLand();
        Btn_pause b = Scene.PauseButton.GetComponent<Btn_pause>();
        Host.Press("pause");
        // Pausing stops time entirely and swaps the button to its play sprite.
        Assert.Equal(0f, Time.timeScale);
        Assert.Same(b.playImage, b.GetComponent<Image>().sprite);
        Assert.Equal(1, Sound(36).oneShotCount);
        Transform ridden = P1.parent;
        // A tap while paused must leave the player on its obstacle and not set the jump trigger.
        Host.Do("tap");
        Assert.Same(ridden, P1.parent);
        Assert.False(PlayerControl.trigger);
        Host.Press("pause");
        Assert.Equal(1f, Time.timeScale);
        Assert.Same(b.pauseImage, b.GetComponent<Image>().sprite);
        Assert.Equal(1, Sound(37).oneShotCount);
    }

    [Fact]
    public void AnimationAndButtonEvents()
    {
        // 100 gems make the spin row available after losing, as in EndMenuTests' first case.
        PlayerPrefs.SetInt("gems", 100);
        Lose();
        Host.Press("spin");
        GameObject prizeText = Scene.PrizeMachine.transform.GetChild(0).GetComponent<ShowText>().prizeText;
        FramesUntil(() => prizeText.activeSelf);

        // Gems are set straight in prefs; AddCoins must copy them to the gems label and start the
        // add-coins animation.
        PlayerPrefs.SetInt("gems", 130);
        Scene.Gift.GetComponent<GiftAddCoins>().AddCoins();
        Assert.Equal("130", Scene.Refs.gemsUpdate.GetComponent<Text>().text);
        Assert.Equal("gems_menu_addcoins", Scene.Refs.GemsMenu.GetComponent<Animator>().state);

        Scene.Refs.CharactersMenu.SetActive(true);
        Scene.Refs.CharSelect.SetActive(true);
        // The preview must scale to 0.7 within half a second when up is set, and to 0.3 when down
        // is set.
        Scene.CharPreview.up = true;
        Host.Wait(0.5f);
        Assert.Equal(new Vector3(0.7f, 0.7f, 0.7f), Scene.CharPreview.transform.localScale);
        Scene.CharPreview.down = true;
        Host.Wait(0.5f);
        Assert.Equal(new Vector3(0.3f, 0.3f, 0.3f), Scene.CharPreview.transform.localScale);

        // teleport must switch the camera's follow movement off, even right after it was enabled.
        CameraMovement mover = Camera.main.GetComponent<CameraMovement>();
        mover.enabled = true;
        Scene.Camera.GetComponent<CameraTeleport>().teleport();
        Assert.False(mover.enabled);
    }
}
