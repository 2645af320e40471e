/*
 * Destroys the gem's parent once this object is more than 7 units below the camera.
 */
using UnityEngine;

public class GemPositionDestroy : MonoBehaviour {

	void Update () {
		if(transform.position.y + 2f < Camera.main.transform.position.y - 5f){
			Destroy(transform.parent.gameObject);
		}
	}
}
