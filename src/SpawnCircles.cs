using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lays out the obstacles and keeps the list of live ones, oldest first.
/// </summary>
public class SpawnCircles : MonoBehaviour {

	public List<GameObject> circles;
	public List<GameObject> obstacles;
	public List<GameObject> circlesOnly;
	public GameObject gem;
	public GameObject gemRed;
	public int appearPosibility;
	public int redAppearPosibility;
	public float startHeight;
	public float step;
	public int startCount;
	/// <summary>
	/// Spawn counter read in the obstacles' Awake: 0 for the first of a layout, then + 1 after each
	/// Instantiate.
	/// </summary>
	public static int skaitliukas;

	void Start () {
		Init();
	}

	/// <summary>
	/// Lays out the first obstacles upward from a fixed height above the player's start (y -2.47),
	/// not from the camera, which may still be below while a teleport runs.
	/// </summary>
	public void Init(){
		skaitliukas = 0;
		for (int i = 0; i < startCount; i++) {
			spawnAt(-2.47f + startHeight + i * step);
		}
	}

	/// <summary>
	/// Adds one random obstacle a step above the last one.
	/// </summary>
	public void SpawnAdditional(){
		float y = Camera.main.transform.position.y + 5f;
		if (circles.Count > 0) {
			y = circles[circles.Count - 1].transform.position.y + step;
		}
		spawnAt(y);
	}

	/// <summary>
	/// After an elevator ride: a fresh layout upward from the camera, and the player gets its
	/// control back (the catch turned both off).
	/// </summary>
	public void afterElevator(){
		skaitliukas = 0;
		for (int i = 0; i < startCount; i++) {
			spawnAt(Camera.main.transform.position.y + (i + 1) * step);
		}
		// A jump caught by the elevator is over, so the next tap jumps again.
		PlayerControl.trigger = false;
		GameObject p1 = GameObject.FindGameObjectWithTag("P1");
		p1.GetComponent<PlayerControl>().enabled = true;
		p1.GetComponentInChildren<HitTrigger>().enabled = true;
	}

	void spawnAt(float y){
		GameObject prefab = obstacles[Random.Range(0, obstacles.Count)];
		CircleStart circleStart = prefab.GetComponent<CircleStart>();
		// A plain circle gets its x here; the other kinds place themselves in their own Start.
		float x = 0f;
		if (circleStart != null) {
			x = Random.Range(circleStart.xMin, circleStart.xMax);
		}
		GameObject obstacle = Instantiate(prefab, new Vector3(x, y, 0f), Quaternion.identity);
		circles.Add(obstacle);
		skaitliukas++;
		if (circleStart != null) {
			float scale = Mathf.Max(PlayerControl.minCircleSize, Random.Range(circleStart.scaleMin, circleStart.scaleMax));
			obstacle.transform.GetChild(0).localScale = new Vector3(scale, scale, scale);
			// The gem roll needs the final size and place.
			obstacle.GetComponent<CircleStart>().gemsValid();
		}
	}
}
