/*
 * Sets up and animates one vertically moving obstacle. Awake takes its sequence number from
 * SpawnCircles.skaitliukas. Start picks a speed that grows with the score and attaches a random
 * sphere from circlesOnly, sized to at least PlayerControl.minCircleSize. Update bounces child 2
 * between local y −0.703 and 0.703. gemValids may queue a gem beside child 2, and Update spawns it
 * once the camera's y + 5 passes the gem's y.
 */
using UnityEngine;

public class SetupVertical : MonoBehaviour {
    public int number;
    public bool multipleGemsPick;
    public static float scaleTime = 2; // scale type time
    public float speedMin;
    public float speedMax;
    public float gemAppear;
    float speed;
    float randScale; // random scale width
    public float gap;
    SpawnCircles spawnCircles;
    bool up;
    float scale; // scale type time
    Transform circle;
    Vector3 gemPos;
    bool gemValid; // if gem on pos
    void Awake()
    {
        number = SpawnCircles.skaitliukas;
    }
    void Start()
    {
        // Pulls speedMax toward speedMin while the score is under 50: at score 0 it equals
        // speedMin, at 25 it is halfway, and from 50 on it keeps its inspector value.
        speedMax -= ((speedMax - speedMin) / 50) * (50 - Mathf.Min(50, Refs.score));
        speed = Random.Range(speedMin, speedMax);
        spawnCircles = GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>();
        GameObject circleGame; // spheres, that jump out
        circleGame = Instantiate(spawnCircles.circlesOnly[Random.Range(0, spawnCircles.circlesOnly.Count)], Vector3.zero, Quaternion.identity);
        float scaleSpheres = Random.Range(circleGame.GetComponent<CircleOnlyVerticalStart>().scaleMin, circleGame.GetComponent<CircleOnlyVerticalStart>().scaleMax);
        circleGame.transform.parent = transform;
        circleGame.transform.localPosition = transform.GetChild(0).transform.localPosition;
        // Divides by the parent's x scale so that, under a uniform parent scale, the sphere's
        // world size is the chosen scale, never below minCircleSize.
        circleGame.transform.localScale = new Vector3(Mathf.Max(PlayerControl.minCircleSize, scaleSpheres) / transform.localScale.x, Mathf.Max(PlayerControl.minCircleSize, scaleSpheres) / transform.localScale.x, Mathf.Max(PlayerControl.minCircleSize, scaleSpheres) / transform.localScale.x);
        circle = transform.GetChild(2); // hammer scale
    }

    public void gemValids()
    {
        // Sequence numbers 0, 5, 10 and so on never get a gem.
        if (number % 5 != 0) // not the first
        {
            // Random.Range(0, 100) gives 0–99, so gemAppear 30 passes on rolls 70–99, a 30%
            // chance.
            if (Random.Range(0, 100) + gemAppear >= 100) // if gem is valid
            {
                gemValid = true;
            }
            // Random.Range(-1, 1) returns −1 or 0, and Mathf.Sign(0) is 1, so left and right are
            // equally likely.
            float sign = Mathf.Sign(Random.Range(-1, 1));
            gemPos = new Vector3(transform.position.x + sign * transform.GetChild(2).GetComponentInChildren<CircleCollider2D>().radius * transform.GetChild(2).transform.localScale.x + 0.1f, transform.position.y, 0);
        }
    }

    void Update()
    {
        if (gemValid)
        {
            // gemValid is cleared first, so the gem spawns only once.
            if (Camera.main.transform.position.y + 5 > gemPos.y) // if need to spawn gem
            {
                gemValid = false;
                // The gem is red when the 0–99 roll is at most redAppearPosibility, so a value of
                // 20 gives a 21% chance of red.
                if (Random.Range(0, 100) > GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().redAppearPosibility)
                    Instantiate(GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().gem, gemPos, Quaternion.identity);
                else
                    Instantiate(GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().gemRed, gemPos, Quaternion.identity);
            }
        }

        // Clamping and reversing at each bound makes child 2 ping-pong; up starts false, so it
        // moves down first.
        if (circle.localPosition.y > 0.703f)
        { // stay in bounds
            circle.localPosition = new Vector3(circle.localPosition.x, 0.703f, circle.localPosition.z);
            up = false;
        }
        if (circle.localPosition.y < -0.703f)
        { // stay in bounds
            circle.localPosition = new Vector3(circle.localPosition.x, -0.703f, circle.localPosition.z);
            up = true;
        }

        if (up)
        {
            circle.localPosition += new Vector3(0, speed * Time.deltaTime * Refs.speedScale, 0);
        }
        else
        {
            circle.localPosition -= new Vector3(0, speed * Time.deltaTime * Refs.speedScale, 0);
        }
    }
}
