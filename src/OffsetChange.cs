using UnityEngine;

/// <summary>
/// Scrolls the background texture upward at speed.
/// </summary>
public class OffsetChange : MonoBehaviour {

	public float speed;

	void Update () {
		GetComponent<Renderer>().material.mainTextureOffset += new Vector2(0f, speed * Time.deltaTime);
	}
}
