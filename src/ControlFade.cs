/*
 * Raises or lowers the shared FadeLavaSound.skaitliukas counter, one step per call.
 */
using UnityEngine;

public class ControlFade : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	public void controlAdd(){
		FadeLavaSound.skaitliukas++;
	}
	public void controlRemove(){
		FadeLavaSound.skaitliukas--;
	}
}
