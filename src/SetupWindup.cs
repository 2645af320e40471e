/*
 * Runs one rotating obstacle that winds up again and again. Start randomizes the MoveOut side,
 * size, x position and a signed base speed, then rolls for a gem. Update spawns any pending gem
 * and fades both AudioSources with distance from the camera. It then steps a cycle: wait, blinking
 * red and green near the end; speed up until the speed reaches maxSpeed; then slow back to
 * randSpeed. All phase timings stretch when Refs.speedScale drops below 1. Once the obstacle falls
 * far below the camera, it asks SpawnCircles for another, drops the first entry of circles and
 * destroys itself.
 */
using UnityEngine;

public class SetupWindup : MonoBehaviour {
    public Sprite redSprite;
    public Sprite greenSprite;
    public int number;

    bool blinkSoundPlay;
    bool windUpSoundPlay;
    public bool multipleGemsPick;

    AudioSource blinkSound;
    AudioSource windUpSound;
    public static float scaleTime = 2; // scale type time
    Vector2 gemPos;
    bool gemValid; // if gem on pos
    float blinkTimer;
    public float blinkChangeTime = 0.2f;
    public float scaleMin;
    public float scaleMax;
    public float speedMin;
    public float speedMax;
    public float xMin;
    public float xMax;
    /// <summary>
    /// The signed base speed; the cycle always returns to it.
    /// </summary>
    public float randSpeed;
    public bool gemValid1;
    public float waitingTime; // pirm animacijos
    bool slowDown; // luso is animacijos
    bool speedUp; // greita animacijos
    float timer;
    public float maxSpeed; // max greitis is animacijos
    /// <summary>
    /// The signed speed used during speed-up and slow-down; it is reset to randSpeed at the end of
    /// each cycle.
    /// </summary>
    float currentGreitis;
    public float slowDownKoef;
    public float speedUpKoef;
    float height;
    Transform child;
    SpriteRenderer mechSprite;

    void Awake()
    {
        number = SpawnCircles.skaitliukas;
    }


    void Start()
    {
        // Relies on the order of the AudioSources on the object: the first blinks, the second
        // winds up.
        blinkSound = GetComponents<AudioSource>()[0];
        windUpSound = GetComponents<AudioSource>()[1];
        mechSprite = transform.GetChild(1).GetComponentInChildren<SpriteRenderer>();

        // Random.Range(0, 2) yields 0 or 1, so each side is equally likely.
        if (Random.Range(0, 2) > 0)
        {
            GetComponent<MoveOut>().left = false;
        }
        else
        {
            GetComponent<MoveOut>().left = true;
        }
        float scale = Random.Range(scaleMin, scaleMax);

        // Children 0 and 1 get the same uniform scale, at least minCircleSize.
        transform.GetChild(0).localScale = new Vector3(Mathf.Max(PlayerControl.minCircleSize, scale), Mathf.Max(PlayerControl.minCircleSize, scale), Mathf.Max(PlayerControl.minCircleSize, scale));

        transform.GetChild(1).localScale = new Vector3(Mathf.Max(PlayerControl.minCircleSize, scale), Mathf.Max(PlayerControl.minCircleSize, scale), Mathf.Max(PlayerControl.minCircleSize, scale));

        // The sign is −1 or +1 with equal odds, because Mathf.Sign(0) is 1; the magnitude is
        // capped at PlayerControl.maxCircleSpeed.
        randSpeed = Mathf.Sign(Random.Range(-1, 1)) * Mathf.Min(PlayerControl.maxCircleSpeed, Random.Range(speedMin, speedMax));
        currentGreitis = randSpeed;
        transform.position = new Vector3(Random.Range(xMin, xMax), transform.position.y, transform.position.z);
        gemsValid();
    }
    public void gemsValid()
    {
        // Random.Range(0, 101) gives 0–100, so appearPosibility 30 passes on 31 of 101 values.
        if (number % 5 != 0 && Random.Range(0, 101) + GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().appearPosibility >= 100f)
        { // if gem is valid
            gemValid = true;
            // Places the gem in a random direction on a ring of radius (collider radius + 0.6) ×
            // child 0's x scale around the obstacle.
            gemPos = Random.insideUnitCircle.normalized * transform.GetChild(0).localScale.x * (transform.GetChild(0).GetComponentInChildren<CircleCollider2D>().radius + 0.6f) + new Vector2(transform.position.x, transform.position.y);
            // Cancels the gem if its x falls outside the world span from screen x 0 to screen x
            // min(width, height).
            if (gemPos.x < Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x || gemPos.x > Camera.main.ScreenToWorldPoint(new Vector3(Mathf.Min(Screen.width, Screen.height),0,0)).x) // if it's outside the screen
                gemValid = false;
        }
    }

    void Update()
    {
        if (gemValid)
        {
            // Spawns the gem once the camera's y + 5 passes the collider's top, obstacle y +
            // radius × scale.
            if (Camera.main.transform.position.y + 5 > transform.position.y + transform.GetChild(0).GetChild(0).GetComponent<CircleCollider2D>().radius * transform.GetChild(0).localScale.x) // if need to spawn gem
            {
                gemValid = false;
                if (Random.Range(0, 100) > GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().redAppearPosibility)
                    Instantiate(GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().gem, gemPos, Quaternion.identity);
                else
                    Instantiate(GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().gemRed, gemPos, Quaternion.identity);
            }
        }
        foreach (AudioSource audio in GetComponents<AudioSource>())
        {
            // Volume drops 0.07 per world unit from 0.45, so 3 units away gives 0.24.
            audio.volume = 0.45f-(new Vector2(transform.position.x, transform.position.y) - new Vector2(Camera.main.transform.position.x, Camera.main.transform.position.y)).magnitude*0.07f;
        }
        if (!slowDown && !speedUp)
        {
            timer += Time.deltaTime;
            // Min(speedScale, 1) stretches timings only when play is slowed: with waitingTime 2
            // and speedScale 0.5, blinking starts at 4 − 0.6 = 3.4 s and the wind-up at 4 s.
            if (timer >= waitingTime/Mathf.Min(Refs.speedScale,1) - 0.3f / Mathf.Min(Refs.speedScale, 1)) // prieš animaciją
            {
                if (!blinkSoundPlay)
                {
                    // Plays only when mute is 0 or less and the game runs at full speed or faster.
                    if (PlayerPrefs.GetInt("mute") <= 0 && Refs.speedScale >= 1)
                        blinkSound.PlayOneShot(blinkSound.clip);
                    // The flag is set even when muted, so the sound is not tried again this cycle.
                    blinkSoundPlay = true;
                }
                blinkTimer += Time.deltaTime;
                // Shows red for one blinkChangeTime and green for the next, then wraps.
                if (blinkTimer < blinkChangeTime/ Mathf.Min(Refs.speedScale, 1))
                    mechSprite.sprite = redSprite;
                else if (blinkTimer < 2 * blinkChangeTime / Mathf.Min(Refs.speedScale, 1))
                    mechSprite.sprite = greenSprite;
                if (blinkTimer >= 2 * blinkChangeTime / Mathf.Min(Refs.speedScale, 1))
                    blinkTimer = 0;
            }
            if (timer > waitingTime / Mathf.Min(Refs.speedScale, 1)) // animacija startuoja
            {
                // Resets both timers so the next wait starts from zero.
                speedUp = true;
                timer = 0;
                blinkTimer = 0;
            }
        }
        if (speedUp)
        {
            if (!windUpSoundPlay)
            {
                if (PlayerPrefs.GetInt("mute") <= 0 && Refs.speedScale >= 1)
                    windUpSound.PlayOneShot(windUpSound.clip);
                windUpSoundPlay = true;
            }
            mechSprite.sprite = redSprite;
            // Dividing grows the speed only when speedUpKoef is between 0 and 1; 0.9 raises 100 to
            // about 111. The growth is per frame, not per second.
            currentGreitis /= speedUpKoef;
            // RotateAround turns grandchild (0, 0) about this object's position on the z axis, in
            // degrees scaled by frame time and speedScale.
            transform.GetChild(0).GetChild(0).RotateAround(transform.position, Vector3.forward, currentGreitis * Time.deltaTime * Refs.speedScale);
            // Compares magnitudes, so both spin directions work and maxSpeed's sign is ignored.
            if (Mathf.Abs(currentGreitis) >= Mathf.Abs(maxSpeed))
            {
                mechSprite.sprite = redSprite;
                speedUp = false;
                slowDown = true;
            }
        }
        if (slowDown)
        {
            // slowDownKoef must be below 1 for the speed to shrink back toward randSpeed.
            currentGreitis *= slowDownKoef;
            transform.GetChild(0).GetChild(0).RotateAround(transform.position, Vector3.forward, currentGreitis * Time.deltaTime * Refs.speedScale);

            if (Mathf.Abs(currentGreitis) <= Mathf.Abs(randSpeed))
            {
                // Clearing these flags re-arms both sounds for the next cycle.
                blinkSoundPlay = false;
                windUpSoundPlay = false;
                slowDown = false;
                currentGreitis = randSpeed;
            }
        }
        if (!slowDown && !speedUp)
        {
            transform.GetChild(0).GetChild(0).RotateAround(transform.position, Vector3.forward, randSpeed * Time.deltaTime * Refs.speedScale);
        }

        // circles.RemoveAt(0) assumes this obstacle is the list's first entry.
        if (transform.position.y + 7.42f < Camera.main.transform.position.y - 5)
        {
            GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().SpawnAdditional();
            GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().circles.RemoveAt(0);
            Destroy(gameObject);
        }
    }

}
