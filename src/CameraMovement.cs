using UnityEngine;

/// <summary>
/// Scrolls the main camera upward during a run; scaleTime slows it after a loss.
/// </summary>
public class CameraMovement : MonoBehaviour {

	public float speed;
	public static float scaleTime = 1f;
	public static float initialScaleTime;

	void Awake () {
		// Kept so the restarts can put the scale back after gameOver slowed it.
		initialScaleTime = scaleTime;
	}

	void Update () {
		transform.position += Vector3.up * speed * scaleTime * Time.deltaTime;
	}
}
