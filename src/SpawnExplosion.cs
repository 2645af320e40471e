using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// While a run is on, now and then puts an explosion at a side of the screen.
/// </summary>
public class SpawnExplosion : MonoBehaviour {

	public List<GameObject> rocks;
	public GameObject explosion;
	public float calculationTime;
	public int appearPossibility;
	/// <summary>
	/// Set to 0 after an elevator ride: the wait for the next explosion starts again.
	/// </summary>
	public static int valid = 1;
	float timer;

	void Update () {
		if (valid == 0) {
			timer = 0f;
			valid = 1;
		}
		timer += Time.deltaTime;
		if (timer > calculationTime) {
			timer = 0f;
			// Same roll as ElevatorController: appearPossibility 20 gives 20%.
			if (Random.Range(0, 100) + appearPossibility >= 100) {
				bool left = Random.Range(0, 2) > 0;
				float x;
				if (left) {
					x = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
				} else {
					x = Camera.main.ScreenToWorldPoint(new Vector3(Mathf.Min(Screen.width, Screen.height), 0, 0)).x;
				}
				float camY = Camera.main.transform.position.y;
				GameObject ex = Instantiate(explosion, new Vector3(x, Random.Range(camY - 4f, camY + 4f), 0f), Quaternion.identity);
				// The x scale's sign tells ExplosionRocks the side: positive throws the debris right.
				Vector3 scale = ex.transform.localScale;
				ex.transform.localScale = new Vector3(left ? Mathf.Abs(scale.x) : -Mathf.Abs(scale.x), scale.y, scale.z);
			}
		}
	}
}
