/*
 * Spins the first child at a random signed speed scaled by Refs.speedScale. Once the circle is far
 * below the camera, it asks SpawnCircles for a replacement, drops the oldest list entry and
 * destroys the parent.
 */
using UnityEngine;

public class CircleOnLineStart : MonoBehaviour {

	public float scaleMin;
	public float scaleMax;
	public float speedMin;
	public float speedMax;
	public float xMin;
	public float xMax;
	public float randSpeed;
	public bool gemValid1;
	Vector2 gemPos;
	float height;
	Transform child;

	public static float scaleTime = 2f;

	// Use this for initialization
	void Start () {
		// The sign is -1 or +1 with equal chance, and the speed never exceeds
		// PlayerControl.maxCircleSpeed.
		randSpeed = Mathf.Sign(Random.Range (-1, 1))*Mathf.Min(PlayerControl.maxCircleSpeed,Random.Range (speedMin, speedMax));
		child = transform.GetChild (0);

	}
	
	// Update is called once per frame
	void Update () {
		child.RotateAround(child.position,Vector3.forward, randSpeed*Time.deltaTime*Refs.speedScale);
		// The same threshold as the other circles: y + 7.42 below camera y - 5.
		if (this.transform.position.y+7.42f < Camera.main.transform.position.y-5f){
			GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().SpawnAdditional();
			GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().circles.RemoveAt(0);
			Destroy (transform.parent.gameObject);
		}
	}
}
