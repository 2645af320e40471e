// The engine's part: runs frames of 1/60 s, feeds taps and button presses, plays the few animation
// events the game needs, and prints one state line per command.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Host: Start builds the scene and runs one frame, then each Do call turns one command into frames
/// or button presses and returns the resulting State line.
/// </summary>
public static class Host
{
    /// <summary>
    /// One frame lasts 1/60 s, so Wait(1) runs Math.Round(1 / Dt) = 60 frames and Wait(0.5) runs
    /// 30.
    /// </summary>
    public const float Dt = 1f / 60;
    public const string Usage = "usage: tap | wait SECONDS | press pause|freegems|moregems|share|restart|menu|gift|spin|chars";

    // Animation events: after an Animator has played a state this long, the event method runs.
    static readonly (string state, float at, Action<Animator> run)[] Events =
    {
        ("char_die_inner", 1f, a => a.GetComponent<GameOverSetup>().gameOverSetup()),
        // The clip's end waits while the player still sits in the elevator.
        ("elevator_start", 1f, a => { if (Scene.Player.transform.parent == Scene.Seat.transform) a.stateTime = 1f - Dt / 2; else { a.Play("elevator_idle"); a.GetComponent<HideElevator>().hide(); } }),
        ("lava_bubbles", 1f, a => a.GetComponent<ControlFade>().controlAdd()),
        ("lava_bubbles", 2f, a => { a.GetComponent<ControlFade>().controlRemove(); a.stateTime = 0f; }),
        ("gift_appear", 1f, a => a.GetComponent<GiftAddCoins>().AddCoins()),
        ("prize_machine_appear", 1f, a => a.GetComponent<ShowText>().showText()),
    };

    // Fresh scene (game statics are left as they are), fixed seed, first frame.
    public static void Start()
    {
        Engine.Reset();
        // Seed 1 makes the Random.Range rolls for obstacles and their x and scale repeat from run
        // to run, so the same commands give the same state lines.
        UnityEngine.Random.InitState(1);
        Scene.Build();
        Frame();
    }

    /// <summary>
    /// After the engine step, Frame advances every active Animator's stateTime itself and fires
    /// each Events entry whose time is crossed during this frame.
    /// </summary>
    public static void Frame()
    {
        Engine.RunFrame(Dt);
        // The loop runs over a snapshot, so event methods that create or remove objects do not
        // change the collection it is walking.
        foreach (GameObject go in Engine.Objects.ToArray())
            if (go.activeInHierarchy)
                foreach (Animator a in go.GetComponents<Animator>())
                {
                    // A "start" trigger on any Animator switches it to the elevator clip, and
                    // removing the trigger keeps the clip from restarting on the next frame.
                    if (a.triggers.Remove("start")) a.Play("elevator_start");
                    float t0 = a.stateTime;
                    a.stateTime += Time.deltaTime;
                    // The test t0 < at <= stateTime fires an entry once per crossing: with 1/60 s
                    // frames, lava_bubbles going from 0.99 to 1.0067 runs controlAdd. The entry at
                    // 2 resets stateTime to 0, so the pair repeats. elevator_start holds stateTime
                    // at 1 - Dt/2, so the next frame crosses 1 again and re-checks the seat.
                    foreach (var e in Events)
                        if (a.state == e.state && t0 < e.at && a.stateTime >= e.at)
                        {
                            // A failing event is recorded in Engine.Errors and printed, and the
                            // remaining events and animators still run this frame.
                            try { e.run(a); }
                            catch (Exception x) { Engine.Errors.Add(x); Console.Error.WriteLine(x); }
                        }
                }
    }

    public static void Wait(float seconds)
    {
        // Seconds are rounded to whole frames: 0.005 s rounds 0.3 down to 0 frames, and 0.01 s
        // gives 1 frame.
        for (int i = (int)Math.Round(seconds / Dt); i > 0; i--) Frame();
    }

    public static string Do(string line)
    {
        // A null separator array splits on any whitespace, and dropping empty entries makes "wait
        // 2" two words.
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        string note = "";
        // The tap is queued before the frame, so it takes effect within the same command.
        if (w.Length == 1 && w[0] == "tap") { Input.Tap(); Frame(); }
        else if (w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s) && s >= 0) Wait(s);
        else if (w.Length == 2 && w[0] == "press" && (note = Press(w[1])) != null) { }
        else return Usage;
        // note is empty for tap and wait; press puts its note before the state, and a null note
        // from an unknown button has already led to Usage.
        return note + State();
    }

    // What the button does; null for an unknown name. A button that is not on screen is not pressed.
    public static string Press(string name)
    {
        EndMenuSetup end = Scene.EndMenuSetup;
        // "restart", "menu" and "chars" have no button of their own; they count as shown while the
        // end menu is.
        GameObject button = name switch
        {
            "pause" => Scene.PauseButton, "freegems" => end.freeGems, "share" => end.share, "gift" => end.gift,
            "spin" => end.spin, "restart" or "menu" or "chars" => Scene.EndMenu, "moregems" => Scene.Refs.MoreMenu, _ => null
        };
        if (button == null) return null;
        // The more-gems menu is switched on before the check, so it can be pressed whenever its
        // parents are active.
        if (name == "moregems") button.SetActive(true);
        // activeInHierarchy also needs active parents, so a row of a hidden end menu reports as
        // not shown.
        if (!button.activeInHierarchy) return "(" + name + " not shown) ";
        // pause, freegems, moregems and share return here; gift, spin, restart, menu and chars
        // fall through and leave the end menu.
        switch (name)
        {
            case "pause": button.GetComponent<Btn_pause>().pause(); return "";
            case "freegems": button.GetComponent<FreeGemsEnd>().freeGems(); return "";
            case "moregems": button.GetComponent<FreeGemsMore>().freeGems(); return "";
            case "share":
                Scene.CombinePicture.generateImage();
                return "picture written to " + Application.persistentDataPath + " | ";
        }
        end.disappear();
        Scene.EndMenu.SetActive(false);
        // Only "chars" reaches the default arm, because every other name that gets this far has
        // its own arm.
        CameraTeleport.playNext = name switch { "restart" => "restart", "menu" => "main_menu", "gift" => "gift", "spin" => "prize_machine", _ => "chars" };
        Scene.Camera.GetComponent<CameraTeleport>().teleport();
        // Every obstacle prefab carries exactly one of the three move-out scripts, and the ??
        // chain picks whichever one it has; null entries in the list are skipped.
        foreach (GameObject o in Scene.Spawner.circles)
            if (o != null) ((Behaviour)o.GetComponent<MoveOut>() ?? (Behaviour)o.GetComponent<MoveOutLine>() ?? o.GetComponent<MoveOutMultipleLine>()).enabled = true;
        // One frame runs so that the teleport and the move-outs have started before the state is
        // printed.
        Frame();
        return "";
    }

    public static string State()
    {
        Refs r = Scene.Refs;
        EndMenuSetup end = Scene.EndMenuSetup;
        var menus = new[] { ("MainMenu", r.MainMenu), ("Tutorial", r.TutorialMenu), ("InGameScore", r.InGameScore), ("Pause", Scene.PauseButton),
            ("Elevator", r.Elevator), ("EndMenu", r.EndMenu), ("MoreMenu", r.MoreMenu), ("Gift", r.Gifts), ("PrizeMachine", r.PrizeMachine), ("CharactersMenu", r.CharactersMenu) };
        var rows = new[] { ("freegems", end.freeGems), ("spin", end.spin), ("gift", end.gift), ("nextgift", end.nextGift), ("share", end.share) };
        // Menus are listed in array order, and only those that are active with all their parents
        // appear.
        string shown = string.Join(" ", menus.Where(m => m.Item2.activeInHierarchy).Select(m => m.Item1));
        string line = $"score {Refs.score} | best {PlayerPrefs.GetInt("best")} | gems {PlayerPrefs.GetInt("gems")} | menus: {shown}";
        // Rows are listed only while the end menu is shown, since a row cannot be active in the
        // hierarchy without it.
        if (r.EndMenu.activeInHierarchy) line += " | rows: " + string.Join(" ", rows.Where(m => m.Item2.activeInHierarchy).Select(m => m.Item1));
        // Btn_pause sets timeScale to 0, and that is what marks the line as paused.
        return Time.timeScale == 0 ? line + " | paused" : line;
    }
}

public static class Program
{
    public static void Main()
    {
        Host.Start();
        string line;
        // The loop ends at end of input, when ReadLine returns null; blank lines are skipped
        // without printing anything.
        while ((line = Console.ReadLine()) != null)
            if (line.Trim().Length > 0) Console.WriteLine(Host.Do(line));
    }
}
