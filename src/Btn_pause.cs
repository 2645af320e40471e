using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game pause button: stops and resumes the game through Time.timeScale.
/// </summary>
public class Btn_pause : MonoBehaviour {

	/// <summary>
	/// Shown while the game runs.
	/// </summary>
	public Sprite pauseImage;
	public Sprite playImage;

	public void pause(){
		if (Time.timeScale > 0) {
			Time.timeScale = 0f;
			GetComponent<Image>().sprite = playImage;
			Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[36]);
		} else {
			Time.timeScale = 1f;
			GetComponent<Image>().sprite = pauseImage;
			Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[37]);
		}
	}
}
