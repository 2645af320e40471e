/*
 * Spins a grandchild around the circle, optionally chooses a gem spot on its rim and spawns a
 * normal or red gem there once the camera is close enough. Far below the camera it triggers a
 * replacement and destroys itself. The gem spawns only if gemsValid has run and accepted a
 * position.
 */
using UnityEngine;

public class CircleStart : MonoBehaviour {

	public bool multipleGemsPick;
	public int number;
	public float scaleMin;
	public float scaleMax;
	public float speedMin;
	public float speedMax;
	public float xMin;
	public float xMax;
	public float randSpeed;
	public bool gemValid1;
	Vector2 gemPos;
	bool gemValid;
	float height;
	Transform child;

	public static float scaleTime = 2f;
	void Awake(){
		// Copies SpawnCircles.skaitliukas once, at creation, so later changes to that counter do
		// not affect this circle.
		number = SpawnCircles.skaitliukas;
	}
	// Use this for initialization
	void Start () {
		randSpeed = Mathf.Sign(Random.Range (-1, 1))*Mathf.Min(PlayerControl.maxCircleSpeed,Random.Range (speedMin, speedMax));
		child = transform.GetChild (0).GetChild (0);

	}
	public void gemsValid(){
		// Every circle whose number is a multiple of 5 gets no gem. For the others, a roll of
		// 0..100 plus appearPosibility must reach 100: with appearPosibility 20, rolls 80..100
		// pass.
		if (number % 5 != 0 && Random.Range(0,101)+GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().appearPosibility >= 100f) {
			gemValid = true;
			// A random direction scaled by the child's x scale times (collider radius + 0.6) puts
			// the gem just outside the circle's edge.
			gemPos = ((Random.insideUnitCircle.normalized) * transform.GetChild(0).localScale.x * (transform.GetChild(0).GetChild(0).GetComponent<CircleCollider2D>().radius+0.6f)) + new Vector2(transform.position.x,transform.position.y);
			// The spot is rejected if it lies left of the screen's left edge or right of the world
			// x at the screen point min(width, height).
			if (gemPos.x < Camera.main.ScreenToWorldPoint (new Vector3(0,0,0)).x || gemPos.x > Camera.main.ScreenToWorldPoint (new Vector3(Mathf.Min(Screen.width,Screen.height),0,0)).x) {
				gemValid = false;
			}
		}
	}

	// Update is called once per frame
	void Update () {
		child.RotateAround (this.transform.localPosition, Vector3.forward, randSpeed*Time.deltaTime*Refs.speedScale);
		if (gemValid) {
			// Fires once the camera's y + 5 passes the circle's top (centre y plus radius times
			// scale); gemValid is cleared first so only one gem spawns.
			if (Camera.main.transform.position.y+5f > transform.position.y+ (transform.GetChild (0).GetChild (0).GetComponent<CircleCollider2D> ().radius * transform.GetChild (0).localScale.x)) {
				gemValid = false;
				// A roll of 0..99 above redAppearPosibility gives a normal gem; otherwise a red
				// one.
				if (Random.Range(0,100) > GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().redAppearPosibility){
					Instantiate(GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().gem,gemPos,Quaternion.identity);
				}
				else{
				Instantiate(GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().gemRed,gemPos,Quaternion.identity);}


			}
		}
		if (this.transform.position.y+7.42f < Camera.main.transform.position.y-5f){
			GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().SpawnAdditional();
			GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().SpawnCircles.GetComponent<SpawnCircles>().circles.RemoveAt(0);
			Destroy (this.gameObject);
		}
	}
}
