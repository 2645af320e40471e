/*
 * Places its parent at a random x, picks the MoveOut side and mirrors the parent's second child to
 * match, then asks SetupVertical for gems. Each frame it spins the first child, and once the
 * circle is far below the camera it is replaced and destroyed like the other circle types.
 */
using UnityEngine;

public class CircleOnlyVerticalStart : MonoBehaviour {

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
		randSpeed = Mathf.Sign(Random.Range (-1, 1))*Mathf.Min(PlayerControl.maxCircleSpeed,Random.Range (speedMin, speedMax));
		child = transform.GetChild (0);
		// Only x is randomised, within [xMin, xMax]; the parent's y and z are kept.
		transform.parent.transform.position = new Vector3(Random.Range(xMin,xMax),transform.parent.transform.position.y,transform.parent.transform.position.z);
		// A parent right of 0 gets left = false and a second child flipped to x scale -1; at 0 or
		// to the left it gets left = true and scale 1.
		if (transform.parent.transform.position.x > 0f) {
			transform.parent.transform.GetComponent<MoveOut>().left = false;
			transform.parent.transform.GetChild(1).localScale = new Vector3(-1f,1f,1f);
		} else{
			transform.parent.transform.GetComponent<MoveOut>().left = true;
			transform.parent.transform.GetChild(1).localScale = new Vector3(1f,1f,1f);
		}
		// Runs last, after the parent's position and flip are set.
		transform.parent.transform.GetComponent<SetupVertical>().gemValids();
	}
	
	// Update is called once per frame
	void Update () {
			child.RotateAround(child.position,Vector3.forward, randSpeed*Time.deltaTime*Refs.speedScale);
		if (this.transform.position.y+7.42f < Camera.main.transform.position.y-5f){
			GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().SpawnAdditional();
			GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().circles.RemoveAt(0);
			Destroy (transform.parent.gameObject);
		}
	}
}
