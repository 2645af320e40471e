/*
 * Fades this object's sound with its flat distance from the camera, mutes it when Refs.speedScale
 * is below 1, and destroys the object once it is more than 7 units below the camera.
 */
using UnityEngine;


public class MovementElectricBox : MonoBehaviour {


    private AudioSource audioSource;

	void Start () {
        audioSource = GetComponent<AudioSource>();
	}
	
	void Update () {
        if (Refs.speedScale >= 1.0f) {
            // Volume is 0.45 minus 0.07 per unit of distance, so 3 units away gives 0.24.
            audioSource.volume = 0.45f - (new Vector2(transform.position.x, transform.position.y) - new Vector2(Camera.main.transform.position.x, Camera.main.transform.position.y)).magnitude * 0.07f;
        }
        else {
            audioSource.volume = 0;
        }
       
        if (transform.position.y < Camera.main.transform.position.y - 7.0f) {
            Destroy(gameObject);
        }
	}
}
