using System;
using System.IO;
using Heyzap;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on the example's scene as a fresh install: empty PlayerPrefs in a folder of its
// own, the game's statics at their starting values, English device, fresh ad and analytics stand-ins.
public abstract class GameTest : IDisposable
{
    protected readonly string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest(string lang = "en_US.UTF-8")
    {
        Environment.SetEnvironmentVariable("LANG", lang);
        Application.persistentDataPath = folder;
        PlayerPrefs.DeleteAll();
        Refs.score = 0; Refs.elevators = 0; Refs.lastCircle = ""; Refs.speedScale = 2f;
        PlayerControl.trigger = false; PlayerControl.gameOverIs = false; HitTrigger.hit = false;
        PlayerControl.minCircleSize = 0.3f; PlayerControl.maxCircleSpeed = 130f;
        CameraMovement.scaleTime = 1f; CircleStart.scaleTime = 2f; CircleOnLineStart.scaleTime = 2f;
        ExplosionFxMovementLeftSide.scaleTime = 1f; ExplosionFxMovementRightSide.scaleTime = 1f;
        AdsManager.skaitliukas = 0; ElevatorCatch.valid = 1; SpawnExplosion.valid = 1; FadeLavaSound.skaitliukas = 0;
        CameraTeleport.playNext = null; EndMenuSetup.showNextGift = false; PrizeMachineToMenu.status = 1;
        HZInterstitialAd.Reset(); HZIncentivizedAd.Reset(); FlurryAnalytics.Reset(); PlayGameServices.Reset();
        Advertisement.videoReady = true;
        Engine.Errors.Clear();
        Host.Start();
    }

    public void Dispose()
    {
        Assert.Empty(Engine.Errors);
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
    }

    protected static AudioSource Sound(int index) => Sounds.manager.GetComponents<AudioSource>()[index];

    // Plays a tap and then frames until the jump lands or the game ends.
    protected static void JumpAndLand()
    {
        Host.Do("tap");
        for (int i = 0; i < 600 && PlayerControl.trigger && !PlayerControl.gameOverIs; i++) Host.Frame();
    }
}
