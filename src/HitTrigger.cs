using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the player's collider: lands a jump on an obstacle's circle and scores it.
/// </summary>
public class HitTrigger : MonoBehaviour {

	/// <summary>
	/// True while the player rides an obstacle (or the elevator).
	/// </summary>
	public static bool hit;

	void OnTriggerEnter2D (Collider2D other) {
		// Only an obstacle's circle catches the player, and only while a jump is in flight.
		if (PlayerControl.trigger && other is CircleCollider2D) {
			hit = true;
			PlayerControl.trigger = false;
			GameObject p1 = GameObject.FindGameObjectWithTag("P1");
			// Riding the circle's transform makes the player turn with it.
			p1.transform.parent = other.transform;
			Vector3 away = p1.transform.position - other.transform.position;
			float angle = Mathf.Atan2(away.y, away.x) * Mathf.Rad2Deg;
			p1.transform.rotation = Quaternion.Euler(0f, 0f, angle - 90f);

			Refs.score++;
			GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().InGameScore.transform.GetChild(0).GetComponent<Text>().text = Refs.score + "";
			Refs.lastCircle = other.transform.root.name;
			Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[9]);
		}
	}
}
