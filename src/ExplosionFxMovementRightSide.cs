/*
 * Mirror of the left-side fragment movement: the same rise-then-fall arc and cleanup, but drifting
 * toward negative x. It is used for rocks from explosions whose x scale is not positive.
 */
using UnityEngine;
using System;

public class ExplosionFxMovementRightSide : MonoBehaviour {

    public float minRotationSpeed, maxRotationSpeed, minXSpeed, maxXSpeed, minYSpeed, maxYSpeed, daugiklisDown, daliklisUp;
    private float ySpeed, xSpeed, startYSpeed, pakilimas, rotationSpeed;
    private bool goUp = true;
    public static float scaleTime = 1f;

    // Use this for initialization
    void Start () {
        rotationSpeed = UnityEngine.Random.Range(minRotationSpeed, maxRotationSpeed);
        startYSpeed = ySpeed = UnityEngine.Random.Range(minYSpeed, maxYSpeed);

        xSpeed = UnityEngine.Random.Range(minXSpeed, maxXSpeed);
    }
	
	// Update is called once per frame
	void Update () {
        if(ySpeed > 0.2f && goUp){
            // Subtracting (x, -y) moves the fragment left and up.
            transform.position -= new Vector3(xSpeed, -ySpeed, 0f) * Time.deltaTime * scaleTime;
            ySpeed = ySpeed/daliklisUp;
        }else{
            goUp = false;
            // Subtracting (x, y) moves it left and down.
            transform.position -= new Vector3(xSpeed, ySpeed, 0f) * Time.deltaTime * scaleTime;
            ySpeed = Mathf.Min(startYSpeed, ySpeed * daugiklisDown);
        }

        transform.Rotate(new Vector3 (0f,0f,rotationSpeed) * Time.deltaTime);

        if(transform.position.y < Camera.main.transform.position.y - 6f){
            GetComponent<ExplosionFxMovementRightSide>().enabled = false;
			Destroy(gameObject);
		}
	}
}
