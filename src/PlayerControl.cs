/*
 * Drives the player through a run: Update starts a jump on a tap, moves the player upward each
 * frame while the static trigger flag is set, and calls gameOver when the player leaves the
 * allowed screen band. gameOver records the score and best score, unlocks achievements, may show
 * an interstitial ad, slows every shared scaleTime static to 0.1, shows the end menu and disables
 * this component. The four Restart methods put those statics back to their start values, but each
 * one resets a different amount of scene state. Start caches the menus and camera components that
 * Update and the restarts use.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Heyzap;
using Prime31;

public class PlayerControl : MonoBehaviour {

    /// <summary>
    /// Speed in world units per second along the player's own up axis, since Translate moves in
    /// local space while trigger is set.
    /// </summary>
    public float jumpSpeed;
    private GameObject EndMenu;
    private GameObject InGameMenu;
    public GameObject InGameScore;
    private GameObject container;
    private Quaternion targetRotation;
    private int sign;
    private CameraMovement cameraMovement;
    private OffsetChange offsetChange;
    /// <summary>
    /// Player position captured at each tap, before the jump moves it.
    /// </summary>
    public static Vector3 jumpInitialPos;

    /// <summary>
    /// Stored "selected" character index at the most recent game over.
    /// </summary>
    public static int lastLostWith;
    /// <summary>
    /// Start values for the circle limits; every Restart method writes these same literals back.
    /// </summary>
    public static float minCircleSize = 0.3f;
    public static float maxCircleSpeed = 130f;
    public GameObject pause;
    public GameObject tutorial;
    public GameObject tutorial_text;

    /// <summary>
    /// Shows only the stored "selected" character under the first child; an index at or past that
    /// child count throws.
    /// </summary>
    void Awake()
    {
        transform.GetChild(0).GetChild(PlayerPrefs.GetInt("selected")).gameObject.SetActive(true);
    }

	void Start () {
        EndMenu = GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().EndMenu;
        InGameMenu = GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().InGameMenu;
        cameraMovement = Camera.main.GetComponent<CameraMovement>();
        offsetChange = Camera.main.GetComponentInChildren<OffsetChange>();
	}
	
    /// <summary>
    /// Resets speed statics, score, jump flags, pose and character visuals, but leaves existing
    /// circles, gems and rocks in the scene.
    /// </summary>
    public void RestartWithout()
    {
        minCircleSize = 0.3f;
        maxCircleSpeed = 130f;
        Refs.speedScale = Refs.initialSpeedScale;
        ExplosionFxMovementLeftSide.scaleTime = 1;
        ExplosionFxMovementRightSide.scaleTime = 1;
        SetupMultiple.scaleTime = Refs.speedScale;
        SetupOneFixed.scaleTime = Refs.speedScale;
        CameraMovement.scaleTime = CameraMovement.initialScaleTime;
        CircleOnLineStart.scaleTime = Refs.speedScale;
        CircleStart.scaleTime = Refs.speedScale;
        RockMovement.scaleTime = 1;
        ThrowRocks.scaleTime = 1;
        HitTrigger.hit = false;
        trigger = false;
        Refs.score = 0;
        transform.position = new Vector3(0, -2.47f, 0);
        transform.rotation = Quaternion.identity;

        // Hides every character first, so a changed selection does not leave the previous one
        // visible next to the new one.
        for (int j = 0; j < transform.GetChild(0).transform.childCount; j++)
        {
            transform.GetChild(0).GetChild(j).gameObject.SetActive(false);
        }

        transform.GetChild(0).GetChild(PlayerPrefs.GetInt("selected")).gameObject.SetActive(true);
        transform.GetChild(0).GetChild(PlayerPrefs.GetInt("selected")).GetComponent<Animator>().Play("char1_jump", -1, 0);
        // Sorting orders 24 for the body and 25 for the first part under child 1; the extra parts
        // get 23 when child 1 has more than one child.
        transform.GetChild(0).GetChild(PlayerPrefs.GetInt("selected")).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 24;
        transform.GetChild(0).GetChild(PlayerPrefs.GetInt("selected")).GetChild(1).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 25;
		if (transform.GetChild(0).GetChild(PlayerPrefs.GetInt("selected")).GetChild(1).childCount > 1)
		{
			transform.GetChild(0).GetChild(PlayerPrefs.GetInt("selected")).GetChild(1).GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 23;
			transform.GetChild(0).GetChild(PlayerPrefs.GetInt("selected")).GetChild(1).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 23;
		}

        GetComponentInChildren<HitTrigger>().enabled = true;
        GetComponentInChildren<GemCollect>().enabled = true;
        foreach (PolygonCollider2D c in GetComponentsInChildren<PolygonCollider2D>())
        {
            c.enabled = true;
        }
        
        // Camera follow stays off until the first tap in Update turns it back on.
        Camera.main.GetComponent<CameraMovement>().enabled = false;
        InGameMenu.GetComponent<Animator>().Play("in_game_menu_appear", -1, 0);

        
        gameOverIs = false;
    }

    /// <summary>
    /// Full reset after the end menu: speed statics, score, pose, and all circles, gems and rocks.
    /// It then brings the tutorial back and rebuilds the circles through SpawnCircles.Init.
    /// </summary>
    public void RestartEnd()
    {
        minCircleSize = 0.3f;
        maxCircleSpeed = 130f;
        Refs.speedScale = Refs.initialSpeedScale;
        ExplosionFxMovementLeftSide.scaleTime = 1;
        ExplosionFxMovementRightSide.scaleTime = 1;
        SetupMultiple.scaleTime = Refs.speedScale;
        SetupOneFixed.scaleTime = Refs.speedScale;
        CameraMovement.scaleTime = CameraMovement.initialScaleTime;
        CircleStart.scaleTime = Refs.speedScale;
        CircleOnLineStart.scaleTime = Refs.speedScale;
        RockMovement.scaleTime = 1;
        ThrowRocks.scaleTime = 1;
        HitTrigger.hit = false;
        trigger = false;
        Refs.score = 0;

        transform.position = new Vector3(0, -2.47f, 0);
        transform.rotation = Quaternion.identity;
        transform.GetChild(0).GetChild(PlayerPrefs.GetInt("selected")).GetComponent<Animator>().Play("char1_jump", -1, 0);
        transform.GetChild(0).GetChild(PlayerPrefs.GetInt("selected")).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 24;
        transform.GetChild(0).GetChild(PlayerPrefs.GetInt("selected")).GetChild(1).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 25;
		if (transform.GetChild(0).GetChild(PlayerPrefs.GetInt("selected")).GetChild(1).childCount > 1)
		{
			transform.GetChild(0).GetChild(PlayerPrefs.GetInt("selected")).GetChild(1).GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 23;
			transform.GetChild(0).GetChild(PlayerPrefs.GetInt("selected")).GetChild(1).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 23;
		}
        Camera.main.GetComponent<CameraMovement>().enabled = false;

        // Destroy does not remove entries from the circles list, so the list is cleared separately
        // before Init refills it.
        foreach (GameObject g in GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().circles)
        {
            Destroy(g);
        }
        foreach (GameObject g in GameObject.FindGameObjectsWithTag("Gem"))
        {
            Destroy(g);
        }
        foreach (GameObject g in GameObject.FindGameObjectsWithTag("Rock"))
        {
            Destroy(g);
        }

        GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().circles.Clear();
        // The tutorial stays up until the first tap of the run, when Update hides it because the
        // score is still 0.
        tutorial.SetActive(true);
        tutorial_text.SetActive(true);
        GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().Init();
        gameOverIs = false;
        foreach (PolygonCollider2D c in GetComponentsInChildren<PolygonCollider2D>())
        {
            c.enabled = true;
        }
        GetComponentInChildren<GemCollect>().enabled = true;
        GetComponentInChildren<HitTrigger>().enabled = true;
    }

    /// <summary>
    /// Re-arms collisions and speeds and rebuilds circles, gems and rocks, but keeps score,
    /// position, trigger, HitTrigger.hit and gameOverIs unchanged.
    /// </summary>
    public void RestartGift()
    {
        foreach (PolygonCollider2D c in GetComponentsInChildren<PolygonCollider2D>())
        {
            c.enabled = true;
        }
        GetComponentInChildren<GemCollect>().enabled = true;
        GetComponentInChildren<HitTrigger>().enabled = true;
        minCircleSize = 0.3f;
        maxCircleSpeed = 130f;
        Refs.speedScale = Refs.initialSpeedScale;
        ExplosionFxMovementLeftSide.scaleTime = 1;
        ExplosionFxMovementRightSide.scaleTime = 1;
        SetupMultiple.scaleTime = Refs.speedScale;
        SetupOneFixed.scaleTime = Refs.speedScale;
        CameraMovement.scaleTime = CameraMovement.initialScaleTime;
        CircleStart.scaleTime = Refs.speedScale;
        CircleOnLineStart.scaleTime = Refs.speedScale;
        RockMovement.scaleTime = 1;
        ThrowRocks.scaleTime = 1;
        Camera.main.GetComponent<CameraMovement>().enabled = false;
        foreach (GameObject g in GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().circles)
        {
            Destroy(g);
        }
        foreach (GameObject g in GameObject.FindGameObjectsWithTag("Gem"))
        {
            Destroy(g);
        }
        foreach (GameObject g in GameObject.FindGameObjectsWithTag("Rock"))
        {
            Destroy(g);
        }
        GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().circles.Clear();
        GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().Init();
    }

    /// <summary>
    /// Resets speeds, score and flags, clears spawned objects and re-enables this component. Unlike
    /// the other restarts, it keeps the player's position and returns the camera to the origin
    /// instead.
    /// </summary>
    public void Restart()
    {
        foreach (PolygonCollider2D c in GetComponentsInChildren<PolygonCollider2D>())
        {
            c.enabled = true;
        }
        GetComponentInChildren<HitTrigger>().enabled = true;
        GetComponentInChildren<GemCollect>().enabled = true;
        InGameScore.SetActive(true);
        minCircleSize = 0.3f;
        maxCircleSpeed = 130f;
        Refs.speedScale = Refs.initialSpeedScale;
        ExplosionFxMovementLeftSide.scaleTime = 1;
        ExplosionFxMovementRightSide.scaleTime = 1;
        SetupMultiple.scaleTime = Refs.speedScale;
        SetupOneFixed.scaleTime = Refs.speedScale;
        CameraMovement.scaleTime = CameraMovement.initialScaleTime;
        CircleStart.scaleTime = Refs.speedScale;
        CircleOnLineStart.scaleTime = Refs.speedScale;
        RockMovement.scaleTime = 1;
        ThrowRocks.scaleTime = 1;
        HitTrigger.hit = false;
        trigger = false;
        Refs.score = 0;

        // Only rotation is reset here; position keeps whatever gameOver or earlier code left.
        transform.rotation = Quaternion.identity;

        transform.GetChild(0).GetChild(PlayerPrefs.GetInt("selected")).gameObject.SetActive(true);
        transform.GetChild(0).GetChild(PlayerPrefs.GetInt("selected")).GetComponent<Animator>().Play("char1_jump", -1, 0);
        transform.GetChild(0).GetChild(PlayerPrefs.GetInt("selected")).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 24;
        transform.GetChild(0).GetChild(PlayerPrefs.GetInt("selected")).GetChild(1).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 25;
        if (transform.GetChild(0).GetChild(PlayerPrefs.GetInt("selected")).GetChild(1).childCount > 1)
        {
            transform.GetChild(0).GetChild(PlayerPrefs.GetInt("selected")).GetChild(1).GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 23;
            transform.GetChild(0).GetChild(PlayerPrefs.GetInt("selected")).GetChild(1).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 23;
        }
        Camera.main.GetComponent<CameraMovement>().enabled = false;

        // OffsetChange and CameraMovement both stay disabled until the next first tap.
        Camera.main.GetComponentInChildren<OffsetChange>().enabled = false;
        Camera.main.transform.position = new Vector3(0, 0, -10);

        foreach (GameObject g in GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().circles)
        {
            Destroy(g);
        }
        foreach (GameObject g in GameObject.FindGameObjectsWithTag("Gem"))
        {
            Destroy(g);
        }
        foreach (GameObject g in GameObject.FindGameObjectsWithTag("Rock"))
        {
            Destroy(g);
        }
        
        GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().circles.Clear();
        InGameMenu.GetComponent<Animator>().Play("in_game_menu_appear", -1, 0);
        // Needed because gameOver disables this component, which stops Update.
        GetComponent<PlayerControl>().enabled = true;
        gameOverIs = false;
    }

    void Update()
    {
        // A jump starts only when no jump is in progress, no UI element is selected and the game
        // is not paused (timeScale 0).
        if (Input.GetMouseButtonDown(0) && !trigger && UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject == null && Time.timeScale > 0)
        {
            if (transform.parent != null)
            {
                // Detaching from a parent lets the jump move freely in world space instead of
                // following that parent.
                transform.parent = null;
            }
            jumpInitialPos = transform.position;
            // A score of 0 or less means this is the first jump of a run, so the HUD, pause
            // sprite, elevator and explosion spawner are set up here.
            if (Refs.score <= 0)
            {
                InGameScore.SetActive(true);
                InGameScore.transform.GetChild(0).GetComponent<Text>().text = string.Empty;
                pause.SetActive(true);
                tutorial.SetActive(false);
                tutorial_text.SetActive(false);
                GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().InGameMenu.GetComponentInChildren<Btn_pause>().transform.GetComponent<Image>().sprite = GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().InGameMenu.GetComponentInChildren<Btn_pause>().pauseImage;
                GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().Elevator.GetComponent<ElevatorMovement>().gameOver = false;
                GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().Elevator.SetActive(false);
                GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().elevatorController.enabled = true;
                GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().elevatorController.restart();
                GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().spawnExplosion.enabled = true;
            }
            // The camera only starts following once the run has begun.
            if (!cameraMovement.enabled)
            {
                cameraMovement.enabled = true;
                offsetChange.enabled = true;
            }
            NoScript ns = GameObject.FindGameObjectWithTag("P1").transform.GetComponentInChildren<NoScript>();
            if (ns != null)
            {
                ns.transform.GetComponent<SpriteRenderer>().enabled = false;
            }
            HitTrigger.hit = false;
            trigger = true;
            // Plays the sound on the AudioSource at index 10 of the sound manager.
            Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[10]);
        }
        if (trigger)
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().Play("char1_jump");
            // trigger stays true after the tap, so the player keeps rising every frame until
            // another script or a restart clears it.
            transform.Translate(Vector3.up * jumpSpeed * Time.smoothDeltaTime);
        }
        if (!HitTrigger.hit)
        {
            // With the left screen edge at world x -2.8, free flight ends below x -6.8 (margin
            // 2*2). It also ends more than 6.5 units above the camera. The right edge uses the
            // smaller screen dimension as its pixel x.
            if (transform.position.x < Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x - 2f * 2 || transform.position.x > Camera.main.ScreenToWorldPoint(new Vector3(Mathf.Min(Screen.width, Screen.height), 0, 0)).x + 2f * 2 || transform.position.y > Camera.main.transform.position.y + 5f + 1.5f)
            {
				Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[14]);
                InGameMenu.GetComponent<Animator>().Play("in_game_menu_disappear", -1, 0);
                gameOver();
            }
        }
        // While attached to a parent, the allowed margin past either screen edge shrinks to 2
        // units.
        if (transform.parent != null)
        {
            if (transform.position.x < Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x - 2f || transform.position.x > Camera.main.ScreenToWorldPoint(new Vector3(Mathf.Min(Screen.width, Screen.height), 0, 0)).x + 2f)
            {
                Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[14]);
                InGameMenu.GetComponent<Animator>().Play("in_game_menu_disappear", -1, 0);
                gameOver();
            }
        }
    }

    /// <summary>
    /// Ends the run: it reports and saves results, stops the elevator and explosion spawner, then
    /// slows all shared movement to 0.1. Finally it shows the end menu and disables this component,
    /// its collisions and its child triggers.
    /// </summary>
    public void gameOver()
    {
        // Counts game overs; the ad check below resets it once it reaches 6.
        AdsManager.skaitliukas++;
        lastLostWith = PlayerPrefs.GetInt("selected");

        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("Score", string.Empty + Refs.score);
        parameters.Add("LastCircle", string.Empty + Refs.lastCircle);
        FlurryAnalytics.logEvent("Game Over", parameters, false);

        // The best score is only written and saved when beaten, and a tie leaves it unchanged.
        if (Refs.score > PlayerPrefs.GetInt("best"))
        {
            PlayerPrefs.SetInt("best", Refs.score);
            PlayerPrefs.Save();
        }

        // Thresholds are cumulative: a score of 57 unlocks both the 10 and 50 achievements in one
        // call.
        if (Refs.score >= 10)
        {
            PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_SCORE_10", true);
        }
        if (Refs.score >= 50)
        {
            PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_SCORE_50", true);
        }
        if (Refs.score >= 100)
        {
            PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_SCORE_100", true);
        }
        if (Refs.elevators >= 1)
        {
            PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_ELEVATORS_1", true);
        }
        if (Refs.elevators >= 2)
        {
            PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_ELEVATORS_2", true);
        }
        if (Refs.elevators >= 3)
        {
            PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_ELEVATORS_3", true);
        }
        PlayGameServices.submitScore("YOUR_LEADERBOARD_ID", Refs.score, string.Empty);

        GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().elevatorController.enabled = false;
        GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().Elevator.GetComponent<ElevatorMovement>().gameOver = true;
        GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().spawnExplosion.enabled = false;
        GameObject.FindGameObjectWithTag("P1").transform.parent = null;

        InGameScore.SetActive(false);
        gameOverIs = true;

        // Every sixth loss tries an interstitial when the "ads" pref is 0 or less. If none is
        // available it fetches one instead, and every branch resets the counter to 0.
        if (AdsManager.skaitliukas >= 6)
        {
            if (PlayerPrefs.GetInt("ads") <= 0)
            {
                if (HZInterstitialAd.IsAvailable())
                {
                    AdsManager.skaitliukas = 0;
                    HZInterstitialAd.Show();
                }

                else
                {

                    AdsManager.skaitliukas = 0;
                    HZInterstitialAd.Fetch();
                }
            }
            else
            {
                AdsManager.skaitliukas = 0;
            }
        }

        // The restarts undo these 0.1 values by restoring each static to its initial value.
        Refs.speedScale = 0.1f;
        ExplosionFxMovementLeftSide.scaleTime = 0.1f;
        ExplosionFxMovementRightSide.scaleTime = 0.1f;
        SetupMultiple.scaleTime = 0.1f;
        SetupOneFixed.scaleTime = 0.1f;
        CircleOnLineStart.scaleTime = 0.1f;
        CameraMovement.scaleTime = 0.1f;
        CircleStart.scaleTime = 0.1f;
        RockMovement.scaleTime = 0.1f;
        ThrowRocks.scaleTime = 0.1f;

        EndMenu.SetActive(true);
        EndMenu.GetComponent<Animator>().Play("end_menu_appear", -1, 0);
        GetComponent<PlayerControl>().enabled = false;
        GetComponent<GameOverLava>().enabled = false;
        // Parks the player far off-screen, so the bound checks cannot trigger again before a
        // restart.
        transform.position = new Vector3(-100, -8, 0);
        GetComponentInChildren<HitTrigger>().enabled = false;
        GetComponentInChildren<GemCollect>().enabled = false;

        foreach (PolygonCollider2D c in GetComponentsInChildren<PolygonCollider2D>())
        {
            c.enabled = false;
        }

        // ElevatorCatch.valid is set to 1 here and in gameOverLava.
        ElevatorCatch.valid = 1;
    }

    /// <summary>
    /// Raises the sorting orders of the Player-tagged object to 47 and 48 and turns off its
    /// collisions. It does not call gameOver, save the score or show the end menu.
    /// </summary>
    public void gameOverLava()
    {
        InGameMenu.GetComponent<Animator>().Play("in_game_menu_disappear", -1, 0);
        
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        player.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 47;
        player.transform.GetChild(1).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 48;
		if (player.transform.GetChild(1).childCount > 1)
		{
			player.transform.GetChild(1).GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 47;
			player.transform.GetChild(1).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 47;
		}
        GetComponentInChildren<HitTrigger>().enabled = false;
        GetComponentInChildren<GemCollect>().enabled = false;

        foreach (PolygonCollider2D c in GetComponentsInChildren<PolygonCollider2D>())
        {
            c.enabled = false;
        }

        ElevatorCatch.valid = 1;
    }

    /// <summary>
    /// Shared by static access; the restarts set both back to false.
    /// </summary>
    public static bool trigger;
    public static bool gameOverIs;
}
