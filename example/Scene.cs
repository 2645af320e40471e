// The scene the engine would load, built in code: objects, tags, components and inspector values the
// scripts look up. Art, sounds and fonts are blank placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Scene: the static fields hold the objects that Host and Build reach directly, instead of
/// searching for them by tag.
/// </summary>
public static class Scene
{
    public static GameObject Camera, Player, RefsObj, EndMenu, Lava, Elevator, Seat, PauseButton, Gift, PrizeMachine, Ads, Prefabs;
    public static Refs Refs;
    public static SpawnCircles Spawner;
    public static EndMenuSetup EndMenuSetup;
    public static CombinePicture CombinePicture;
    public static Localizations Localizations;
    public static CharacterScale CharPreview;
    public static List<GameObject> Characters;
    // Prefabs (under the inactive holder).
    public static GameObject Circle, Big, OneLine, MultipleLine, Vertical, Sphere, WindUp, Gem, GemRed,
        Explosion, Rock, ElectricBox, CharDie, Flame, ElevatorBackground;

    // Localizations' label indexes: 3 holds "(XX)", the reward; 8 follows the next-gift wait.
    public static readonly string[] English = {
        "Store", "Try again", "Score", "Watch a video for (XX) gems", "Get your gift", "Win characters",
        "Share your score", "Next gift in", "minutes", "Main menu", "Characters", "More gems",
        "Best score", "Tap to jump", "Collect gems", "Don't touch the lava" };

    /// <summary>
    /// Build calls BuildPrefabs first, because later steps store those prefabs: CharDie in
    /// GemCollect, Flame in GameOverLava, and the obstacle and gem prefabs in the spawner.
    /// </summary>
    public static void Build()
    {
        BuildPrefabs();

        // The MainCamera tag is what Unity's Camera.main looks up, and SpawnCircles reads its y
        // through it.
        Camera = Obj("Main Camera", null, 0, 0, "MainCamera");
        Camera.transform.localPosition = new Vector3(0, 0, -10);
        Camera.AddComponent<UnityEngine.Camera>();
        // Camera scrolling starts off; once enabled, it moves 0.7 units per second times
        // CameraMovement.scaleTime.
        Disabled(Add<CameraMovement>(Camera, c => c.speed = 0.7f));
        Obj("frame", Camera);
        // The background is a child of the camera, so it moves with it, while OffsetChange scrolls
        // its texture by 0.05 per second.
        GameObject bg = Obj("background", Camera, 0, 0, null, 10);
        bg.AddComponent<Renderer>();
        OffsetChange offset = Disabled(Add<OffsetChange>(bg, o => o.speed = 0.05f));
        // The teleport holds the same OffsetChange instance that was added to the background.
        CameraTeleport teleport = Disabled(Add<CameraTeleport>(Camera, t => { t.offsetChange = offset; t.primarySpeed = 15f; }));

        // The lava is a child of the camera at y -5, so it follows the camera up; its lava_bubbles
        // clip drives Host's fade events.
        Lava = Obj("Lava", Camera, 0, -5, null, 10);
        Lava.AddComponent<ControlFade>();
        Lava.AddComponent<Animator>().Play("lava_bubbles");
        Box(Obj("lava", Lava), 6, 1, true);
        GameObject lavaSound = Obj("lava_sound", Lava);
        Sound(lavaSound);
        // Lava sound starts at volume 0 and is left for FadeLavaSound to fade.
        lavaSound.GetComponent<AudioSource>().volume = 0f;
        Add<FadeLavaSound>(lavaSound, f => f.fadeSpeed = 0.5f);

        // The elevator is a hidden child of the camera at (5, 7).
        Elevator = Off(Obj("Elevator", Camera, 5, 7, null, 10));
        GameObject controller = Obj("ElevatorController");
        ElevatorController elevatorController = Disabled(Add<ElevatorController>(controller, c => { c.elevator = Elevator; c.calculationTime = 4; c.appearPossibility = 25; }));
        Add<ElevatorMovement>(Elevator, m => { m.elevatorController = elevatorController; m.speed = 4; m.waitingTime = 2; });
        Disabled(Add<ElevatorCatch>(Elevator, c => c.elevator_background = ElevatorBackground));
        // This child holds the Animator that the "start" trigger sets going, and HideElevator,
        // which the elevator_start event calls once the seat is empty.
        GameObject elevatorAnim = Obj("elevator_anim", Elevator);
        elevatorAnim.AddComponent<Animator>();
        Add<HideElevator>(elevatorAnim, h => h.elevatorController = elevatorController);
        Box(Obj("elevator_outer", Elevator, 0, -5.5f), 1f, 1.2f, true);
        // Host checks whether the player's parent is this seat to decide whether to hold the
        // elevator clip.
        Seat = Obj("char_position", Elevator, 0, -5.5f, "char_position");

        // A solid box (not a trigger), 6 by 0.4, at y -2.85, just under the player's start at
        // -2.47.
        Box(Obj("ground", Obj("floor", Obj("scenery", null, 0, -2.85f))), 6, 0.4f, true);

        // The gift and prize machine start hidden; the gift_appear and prize_machine_appear events
        // call AddCoins and showText on them.
        GameObject gifts = Off(Obj("Gifts"));
        Gift = Obj("gift", gifts, 0, 1);
        Gift.AddComponent<Animator>();
        Gift.AddComponent<GiftAddCoins>();
        PrizeMachine = Off(Obj("PrizeMachine"));
        GameObject machine = Obj("prize_machine", PrizeMachine, 0, 1);
        machine.AddComponent<Animator>();
        GameObject prizeText = Off(Obj("prize_text", machine));
        prizeText.AddComponent<Text>();
        Add<ShowText>(machine, s => s.prizeText = prizeText);
        teleport.gift = Gift;
        teleport.prize_machine = machine;

        // UI
        GameObject canvas = Obj("Canvas");
        // MainMenu, MoreMenu, InGameScore, the pause button, EndMenu, CharactersMenu and Reward
        // start hidden; GemsMenu, InGameMenu, Tutorial and tutorial_text start shown.
        GameObject mainMenu = Off(Obj("MainMenu", canvas));
        mainMenu.AddComponent<Animator>();
        Text store = Label("store", mainMenu), best1 = Label("best", mainMenu);
        GameObject moreMenu = Off(Obj("MoreMenu", canvas));
        moreMenu.AddComponent<FreeGemsMore>();
        ImageButton("more_button", moreMenu);
        GameObject gemsMenu = Obj("GemsMenu", canvas);
        gemsMenu.AddComponent<Animator>();
        GameObject gemsUpdate = Obj("gems_update", gemsMenu);
        Text gemsCount = gemsUpdate.AddComponent<Text>();
        Add<GemsUpdate>(gemsUpdate, g => g.gems = gemsCount);
        GameObject inGameScore = Off(Obj("InGameScore", canvas));
        Label("score_text", inGameScore);
        GameObject inGameMenu = Obj("InGameMenu", canvas);
        inGameMenu.AddComponent<Animator>();
        // Inside the shown InGameMenu, the pause button is itself hidden, so "press pause" reports
        // it as not shown until it is activated.
        PauseButton = Off(ImageButton("pause", inGameMenu));
        Add<Btn_pause>(PauseButton, b => { b.pauseImage = new Sprite { name = "pause" }; b.playImage = new Sprite { name = "play" }; });
        GameObject tutorial = Obj("Tutorial", canvas);
        Text tapGame = Label("tap_to_jump", tutorial), collect = Label("collect_gems", tutorial), dontTouch = Label("dont_touch_lava", tutorial);
        GameObject tutorialText = Obj("tutorial_text", canvas);
        Text tapTutorial = tutorialText.AddComponent<Text>();

        // EndMenu and each of its rows start hidden; Press and State read them through
        // activeInHierarchy.
        EndMenu = Off(Obj("EndMenu", canvas));
        EndMenu.AddComponent<Animator>();
        GameObject freeRow = Row("freeGems"), spinRow = Row("spin"), giftRow = Row("gift"), nextRow = Row("nextGift"), shareRow = Row("share");
        Text freeText = Label("text", freeRow);
        ImageButton("button", freeRow);
        freeRow.AddComponent<FreeGemsEnd>();
        Text winText = Label("text", spinRow), giftText = Label("text", giftRow), shareText = Label("text", shareRow);
        Text nextText = Label("text", nextRow), minutes = Label("minutes", nextRow);
        // The free-gems row has its Button on a child made by ImageButton, while these three rows
        // carry a Button themselves.
        foreach (GameObject row in new[] { spinRow, giftRow, shareRow }) row.AddComponent<Button>();
        Text scoreLabel = Label("score_label", EndMenu), best = Label("best", EndMenu);
        GameObject endScore = Obj("end_score", EndMenu);
        endScore.AddComponent<Text>();
        endScore.AddComponent<EndScore>();
        GameObject tryAgain = Obj("try_again", EndMenu);
        tryAgain.AddComponent<Button>();
        Text tryText = Label("text", tryAgain);
        // The free-gems row's text is handed to EndMenuSetup as gemsText and to Localizations as
        // freeGems, so both scripts write into the same Text.
        EndMenuSetup = Add<EndMenuSetup>(EndMenu, e => { e.freeGems = freeRow; e.spin = spinRow; e.gift = giftRow; e.nextGift = nextRow; e.share = shareRow; e.best_text = best; e.gemsText = freeText; });

        GameObject charsMenu = Off(Obj("CharactersMenu", canvas));
        GameObject charSelect = Off(Obj("char_select", charsMenu));
        GameObject preview = Obj("char_preview", charSelect);
        preview.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        // The preview starts at scale 0.3, and CharacterScale gets a scaleSpeed of 1.
        CharPreview = Add<CharacterScale>(preview, c => c.scaleSpeed = 1f);
        GameObject selectPanel = Off(Obj("select_panel", charsMenu));
        Animator selectChar = selectPanel.AddComponent<Animator>();
        teleport.characters = charsMenu;
        GameObject reward = Off(Obj("Reward", canvas));

        // The player: characters (child 0), collider (child 1), a NoScript sprite.
        Player = Obj("P1", null, 0, -2.47f, "P1");
        GameObject chars = Obj("characters", Player);
        Characters = new List<GameObject>();
        // Two characters are made, both hidden: char_0 with three parts and char_1 with one.
        for (int i = 0; i < 2; i++)
        {
            GameObject ch = Off(Obj("char_" + i, chars, 0, 0, "Player"));
            ch.AddComponent<Animator>();
            Add<PrizeMachineToMenu>(ch, p => { p.charS = charSelect; p.selectChar = selectChar; });
            Obj("body", ch).AddComponent<SpriteRenderer>();
            GameObject parts = Obj("parts", ch);
            for (int j = 0; j < (i == 0 ? 3 : 1); j++) Obj("part_" + j, parts).AddComponent<SpriteRenderer>();
            Characters.Add(ch);
        }
        // The player's own box is solid; HitTrigger reacts only when it meets a CircleCollider2D,
        // and Disc gives every obstacle's spinning part one.
        GameObject body = Obj("collider", Player);
        Box(body, 0.5f, 0.5f, false);
        body.AddComponent<HitTrigger>();
        Add<GemCollect>(body, g => { g.char_die = CharDie; g.elevator = Elevator; });
        GameObject shadow = Obj("shadow", Player);
        shadow.AddComponent<NoScript>();
        shadow.AddComponent<SpriteRenderer>();
        Add<PlayerControl>(Player, p => { p.jumpSpeed = 9f; p.InGameScore = inGameScore; p.pause = PauseButton; p.tutorial = tutorial; p.tutorial_text = tutorialText; });
        Disabled(Add<GameOverLava>(Player, g => g.spawnFlame = Flame));

        GameObject spawner = Obj("SpawnCircles");
        // With startHeight 3, step 3 and startCount 8, Init places obstacles at y 0.53, 3.53 and
        // so on up to 21.53.
        Spawner = Add<SpawnCircles>(spawner, s =>
        {
            s.circles = new List<GameObject>();
            s.obstacles = new List<GameObject> { Circle, Big, OneLine, MultipleLine, Vertical, WindUp };
            // Sphere is left out of the random obstacle list and sits only in circlesOnly.
            s.circlesOnly = new List<GameObject> { Sphere };
            s.gem = Gem; s.gemRed = GemRed;
            s.appearPosibility = 40; s.redAppearPosibility = 15;
            s.startHeight = 3f; s.step = 3f; s.startCount = 8;
        });
        // This single list object is given both to SpawnExplosion and to Refs.
        List<GameObject> rocks = new List<GameObject> { Rock, ElectricBox };
        SpawnExplosion explosions = Disabled(Add<SpawnExplosion>(Obj("SpawnExplosion"), s => { s.rocks = rocks; s.explosion = Explosion; s.calculationTime = 3; s.appearPossibility = 35; }));

        // The Refs tag is how AdsManager and HitTrigger find this object.
        RefsObj = Obj("Refs", null, 0, 0, "Refs");
        Refs = Add<Refs>(RefsObj, r =>
        {
            r.Elevator = Elevator; r.elevatorController = elevatorController; r.Reward = reward; r.MainMenu = mainMenu;
            r.MoreMenu = moreMenu; r.GemsMenu = gemsMenu; r.InGameScore = inGameScore; r.InGameMenu = inGameMenu;
            r.TutorialMenu = tutorial; r.PrizeMachine = PrizeMachine; r.CharactersMenu = charsMenu; r.CharSelect = charSelect;
            r.EndMenu = EndMenu; r.Gifts = gifts; r.SpawnCircles = spawner; r.spawnExplosion = explosions; r.rocks = rocks;
            r.gemsUpdate = gemsUpdate;
        });

        GameObject sounds = Obj("Sounds");
        Clips(sounds.AddComponent<Sounds>());
        // 39 sources cover the indexes scripts use, such as 9 in HitTrigger and 36 and 37 in
        // Btn_pause.
        for (int i = 0; i < 39; i++) sounds.AddComponent<AudioSource>();
        GameObject menuSounds = Obj("MenuSounds");
        Clips(menuSounds.AddComponent<MenuSounds>());
        for (int i = 0; i < 10; i++) menuSounds.AddComponent<AudioSource>();

        Localizations = Add<Localizations>(Obj("Localizations"), l =>
        {
            // Each language gets its own copy of the English labels, so editing one list leaves
            // the others unchanged.
            l.languages = new List<string> { "en", "fr", "zh", "pt", "pt_BR", "lt" };
            l.english = new List<string>(English); l.french = new List<string>(English); l.chinese = new List<string>(English);
            l.portuguese = new List<string>(English); l.BrazilianPortuguese = new List<string>(English); l.lithuanian = new List<string>(English);
            l.fontChinese = new Font { name = "chinese" }; l.fontOthers = new Font { name = "others" };
            l.store = store; l.score = scoreLabel; l.freeGems = freeText; l.getGift = giftText; l.winDrillers = winText;
            l.shareScore = shareText; l.nextGift = nextText; l.minutes = minutes; l.tryAgain = tryText; l.bestScore = best;
            l.tapToJumpTutorial = tapTutorial; l.tapToJumpGame = tapGame; l.collectGems = collect; l.dontTouchLava = dontTouch;
            l.bestScore1 = best1;
        });
        Obj("EventSystem").AddComponent<EventSystem>();
        Ads = Obj("AdsManager");
        // EndMenuAgain must sit next to AdsManager, because the ad listener fetches it with
        // GetComponent on the same object.
        Ads.AddComponent<AdsManager>();
        Ads.AddComponent<EndMenuAgain>();

        // Plain colours, so that each part of the shared picture can be told apart.
        CombinePicture = Add<CombinePicture>(Obj("CombinePicture"), c =>
        {
            c.backgrounds = new List<Texture2D> { Tex(1024, 512, (x, y) => new Color(0.1f, 0.2f, 0.5f)) };
            // Two driller textures, red and orange, one for each of the two characters built
            // above.
            c.drillers = new List<Texture2D> { Tex(180, 300, (x, y) => new Color(1f, 0f, 0f)), Tex(180, 300, (x, y) => new Color(1f, 0.5f, 0f)) };
            c.ss_logo = Tex(200, 60, (x, y) => Color.white);
            // Label bands: rows 6-64 Chinese, 65-128 Lithuanian, 129-192 Portuguese, 193-256 the rest.
            c.score = Tex(300, 257, (x, y) => y < 65 ? new Color(1f, 1f, 0f) : y < 129 ? new Color(0f, 1f, 1f) : y < 193 ? new Color(1f, 0f, 1f) : new Color(0f, 1f, 0f));
            // Digit glyphs 57 px wide, 0 to 9, each its own shade.
            c.numbers = Tex(570, 80, (x, y) => new Color(x / 57 / 9f, 1f - x / 57 / 9f, 0.5f));
        });

        // Row: a hidden child of EndMenu carrying an Animator and a RectTransform.
        GameObject Row(string name)
        {
            GameObject row = Off(Obj(name, EndMenu));
            row.AddComponent<Animator>();
            row.AddComponent<RectTransform>();
            return row;
        }
    }

    /// <summary>
    /// Every prefab is parented to the inactive Prefabs holder, so the templates stay out of the
    /// active hierarchy that Host's Frame walks.
    /// </summary>
    static void BuildPrefabs()
    {
        Prefabs = Off(Obj("Prefabs"));

        Circle = Obj("circle", Prefabs);
        // SpawnCircles reads this CircleStart for x in -0.5 to 0.5 and a scale in 0.7 to 0.9, and
        // applies the scale to child 0, the "scale" object.
        Add<CircleStart>(Circle, c => { c.scaleMin = 0.7f; c.scaleMax = 0.9f; c.speedMin = 30; c.speedMax = 50; c.xMin = -0.5f; c.xMax = 0.5f; });
        // Every move-out script starts disabled and is enabled by Host.Press when the end menu is
        // left.
        Disabled(Add<MoveOut>(Circle, m => m.speed = 10));
        Disc(Obj("spin", Obj("scale", Circle)), 1);

        Big = Obj("big", Prefabs, 0, 0, "Big");
        Disabled(Add<MoveOut>(Big, m => m.speed = 10));
        GameObject big = Obj("big_circle", Big);
        big.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        Add<CircleOnBigStart>(big, c => { c.speedMin = 20; c.speedMax = 40; });
        Disc(Obj("spin", big), 1);

        // Only Circle carries CircleStart, so spawnAt gives OneLine, MultipleLine, Big, Vertical
        // and WindUp x = 0.
        OneLine = Obj("one_line", Prefabs, 0, 0, "OneLine");
        OneLine.AddComponent<SetupOneFixed>();
        Disabled(Add<MoveOutLine>(OneLine, m => m.speed = 10));
        LineCircle(OneLine);
        MultipleLine = Obj("multiple_line", Prefabs, 0, 0, "MultipleLine");
        MultipleLine.AddComponent<SetupMultiple>();
        Disabled(Add<MoveOutMultipleLine>(MultipleLine, m => m.speed = 10));
        LineCircle(MultipleLine);

        Vertical = Obj("vertical", Prefabs, 0, 0, "Vertical");
        Add<SetupVertical>(Vertical, s => { s.speedMin = 1; s.speedMax = 3; s.gemAppear = 40; s.gap = 1; });
        Disabled(Add<MoveOut>(Vertical, m => m.speed = 10));
        Obj("sphere_place", Vertical);
        Obj("mirror", Vertical).AddComponent<SpriteRenderer>();
        Disc(Obj("hammer_head", Obj("hammer", Vertical, 1.6f, 0)), 0.3f);
        Sphere = Obj("sphere", Prefabs);
        Add<CircleOnlyVerticalStart>(Sphere, c => { c.scaleMin = 0.7f; c.scaleMax = 0.9f; c.speedMin = 30; c.speedMax = 50; c.xMin = -0.4f; c.xMax = 0.4f; });
        Disc(Obj("spin", Sphere), 1);

        WindUp = Obj("windup", Prefabs, 0, 0, "WindUp");
        Add<SetupWindup>(WindUp, s =>
        {
            s.redSprite = new Sprite { name = "red" }; s.greenSprite = new Sprite { name = "green" }; s.blinkChangeTime = 0.2f;
            s.scaleMin = 0.7f; s.scaleMax = 0.9f; s.speedMin = 30; s.speedMax = 50; s.xMin = -0.4f; s.xMax = 0.4f;
            s.waitingTime = 3; s.maxSpeed = 400; s.slowDownKoef = 0.98f; s.speedUpKoef = 0.95f;
        });
        Disabled(Add<MoveOut>(WindUp, m => m.speed = 10));
        // The two calls add two AudioSources, both with a clip named "windup".
        Sound(WindUp);
        Sound(WindUp);
        Disc(Obj("spin", Obj("scale", WindUp)), 1);
        Obj("mech", WindUp).AddComponent<SpriteRenderer>();

        Gem = GemPrefab("gem");
        GemRed = GemPrefab("gem_red");

        Explosion = Obj("explosion", Prefabs, 0, 0, "Rock");
        Explosion.AddComponent<ExplosionRocks>();
        Sound(Explosion);
        Add<Smoke_movement>(Obj("smoke", Explosion), s => s.speed = 0.3f);
        Rock = Debris("rock");
        ElectricBox = Debris("electric_box");
        ElectricBox.AddComponent<MovementElectricBox>();
        Sound(ElectricBox);

        // The inner object carries the Animator and GameOverSetup that the char_die_inner event
        // reaches through GetComponent.
        CharDie = Obj("char_die", Prefabs);
        GameObject inner = Obj("char_die_inner", CharDie);
        inner.AddComponent<Animator>();
        inner.AddComponent<GameOverSetup>();
        Flame = Obj("flame", Prefabs);
        Flame.AddComponent<SpriteRenderer>();
        ElevatorBackground = Obj("elevator_background", Prefabs);
        ElevatorBackground.AddComponent<SpriteRenderer>();
    }

    /// <summary>
    /// LineCircle: the shared circle part of OneLine and MultipleLine, scaled to 0.8 with a trigger
    /// disc on its spin child.
    /// </summary>
    static void LineCircle(GameObject root)
    {
        GameObject line = Obj("line_circle", root);
        line.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        Add<CircleOnLineStart>(line, c => { c.speedMin = 30; c.speedMax = 50; });
        Disc(Obj("spin", line), 1);
    }

    static GameObject GemPrefab(string name)
    {
        GameObject gem = Obj(name, Prefabs, 0, 0, "Gem");
        GameObject anim = Obj("gem_anim", gem);
        anim.AddComponent<Animator>();
        anim.AddComponent<GemPositionDestroy>();
        Box(Obj("gem_collider", anim), 0.4f, 0.4f, true);
        return gem;
    }

    static GameObject Debris(string name)
    {
        GameObject d = Obj(name, Prefabs, 0, 0, "Rock");
        d.AddComponent<SpriteRenderer>();
        // Both side movements start disabled, with the same ranges on each side.
        Disabled(Add<ExplosionFxMovementLeftSide>(d, f => { f.minRotationSpeed = 90; f.maxRotationSpeed = 270; f.minXSpeed = 1; f.maxXSpeed = 2.5f; f.minYSpeed = 4; f.maxYSpeed = 7; f.daugiklisDown = 1.05f; f.daliklisUp = 1.05f; }));
        Disabled(Add<ExplosionFxMovementRightSide>(d, f => { f.minRotationSpeed = 90; f.maxRotationSpeed = 270; f.minXSpeed = 1; f.maxXSpeed = 2.5f; f.minYSpeed = 4; f.maxYSpeed = 7; f.daugiklisDown = 1.05f; f.daliklisUp = 1.05f; }));
        return d;
    }

    /// <summary>
    /// Obj: parenting with worldPositionStays false and then setting localPosition makes x, y and z
    /// relative to the parent; the tag is set only when one is given.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = null, float z = 0)
    {
        GameObject go = new GameObject(name);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static GameObject Off(GameObject go) { go.SetActive(false); return go; }

    /// <summary>
    /// Add: the setter runs right after AddComponent, so each component is configured in one call.
    /// </summary>
    static T Add<T>(GameObject go, Action<T> set) where T : Component, new()
    {
        T c = go.AddComponent<T>();
        set(c);
        return c;
    }

    static T Disabled<T>(T b) where T : Behaviour { b.enabled = false; return b; }

    static Text Label(string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();

    static GameObject ImageButton(string name, GameObject parent)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Image>();
        go.AddComponent<Button>();
        return go;
    }

    static void Sound(GameObject go) => go.AddComponent<AudioSource>().clip = new AudioClip { name = go.name };

    /// <summary>
    /// Clips: reflection over the public fields sets each AudioClip field to a clip named after
    /// that field.
    /// </summary>
    static void Clips(Component c)
    {
        foreach (FieldInfo f in c.GetType().GetFields())
            if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
    }

    static void Box(GameObject go, float w, float h, bool trigger)
    {
        PolygonCollider2D c = go.AddComponent<PolygonCollider2D>();
        // The corners are centred on the object: w 6 and h 1 give (-3, -0.5) to (3, 0.5).
        c.points = new[] { new Vector2(-w / 2, -h / 2), new Vector2(w / 2, -h / 2), new Vector2(w / 2, h / 2), new Vector2(-w / 2, h / 2) };
        c.isTrigger = trigger;
    }

    /// <summary>
    /// Disc: always a trigger, which HitTrigger needs in order to catch the player.
    /// </summary>
    static void Disc(GameObject go, float radius)
    {
        CircleCollider2D c = go.AddComponent<CircleCollider2D>();
        c.radius = radius;
        c.isTrigger = true;
    }

    static Texture2D Tex(int w, int h, Func<int, int, Color> colour)
    {
        Texture2D t = new Texture2D(w, h, TextureFormat.ARGB32, false);
        for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++) t.SetPixel(x, y, colour(x, y));
        // Apply is called once, after every pixel has been set.
        t.Apply();
        return t;
    }
}
