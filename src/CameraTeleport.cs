/*
 * Lifts the main camera upward each frame until it passes y = 0, then snaps it to (0, 0, -10),
 * turns off both OffsetChange and this component, and runs one follow-up chosen by the static
 * playNext string. Enabling this component starts the ascent, so playNext must be set beforehand.
 * The follow-ups reset the player, show a gift or prize machine, open the characters menu or
 * return to the main menu. The "chars" and "main_menu" follow-ups run as coroutines after a 0.7 s
 * wait.
 */
using UnityEngine;
using System.Collections;

public class CameraTeleport : MonoBehaviour {
	
	/// <summary>
	/// Read once, when the ascent ends; a value that matches none of the branches in pNext, or
	/// null, leaves the scene as it is.
	/// </summary>
	public static string playNext;
	public OffsetChange offsetChange;
	public float primarySpeed;
	
	public GameObject gift;
	public GameObject prize_machine;
	public GameObject characters;
	
	/// <summary>
	/// Only switches CameraMovement off; the ascent in Update needs this component to be enabled.
	/// </summary>
	public void teleport(){
		Camera.main.transform.GetComponent<CameraMovement> ().enabled = false;
	}
	void Update () {
		// With primarySpeed 40, a camera starting at y = -20 crosses 0 after about 0.5 s.
		Camera.main.transform.position += new Vector3(0f,primarySpeed*Time.deltaTime,0f);
	
		if (Camera.main.transform.position.y > 0f) {
			Camera.main.transform.position = new Vector3(0f,0f,-10f);
			// OffsetChange takes CameraMovement's speed before it is disabled, so both stay in
			// step if OffsetChange is enabled again.
			offsetChange.speed = Camera.main.transform.GetComponent<CameraMovement>().speed;
			offsetChange.enabled = false;
			// Disabling itself stops Update, so the snap and pNext happen only once per ascent.
			this.GetComponent<CameraTeleport>().enabled = false;
			pNext();
		}
	}
	public void pNext(){
		if (playNext == "restart") {
			GameObject player = GameObject.FindGameObjectWithTag ("P1");
			player.GetComponent<PlayerControl> ().RestartWithout ();
			player.GetComponent<PlayerControl> ().tutorial.SetActive (true);
			player.GetComponent<PlayerControl> ().tutorial_text.SetActive (true);
			GameObject.FindGameObjectWithTag ("Player").GetComponent<Animator> ().Play ("char1_idle", -1, 0f);
			GameObject.FindGameObjectWithTag ("P1").GetComponent<PlayerControl> ().enabled = true;
		} else if (playNext == "gift") {
			// The parent is moved to the camera's height, and the gift's local x is zeroed while
			// its local y is kept, so it appears centred in view.
			gift.transform.parent.transform.position = new Vector3(0f,Camera.main.transform.position.y,0f);
			gift.transform.localPosition = new Vector3(0f,gift.transform.localPosition.y,0f);
			gift.transform.parent.gameObject.SetActive (true);
			gift.GetComponent<Animator> ().Play ("gift_appear", -1, 0f);
		} else if (playNext == "chars") {
			// The component has just disabled itself, but that does not stop a coroutine started
			// on it, so the 0.7 s delay still runs.
			StartCoroutine ("toChars");
		} else if (playNext == "charsFast") {
			GameObject chars = GameObject.FindGameObjectWithTag ("Refs").GetComponent<Refs> ().CharactersMenu;
			chars.SetActive (true);
			// PlayerPrefs.GetInt returns 0 when "selected" was never saved, so the first child is
			// used by default.
			GameObject.FindGameObjectWithTag ("P1").transform.GetChild (0).GetChild (PlayerPrefs.GetInt ("selected")).transform.GetComponent<PrizeMachineToMenu> ().endMenu ();
		} else if (playNext == "prize_machine") {
			GameObject.FindGameObjectWithTag ("P1").transform.GetChild (0).GetChild (PlayerPrefs.GetInt ("selected")).gameObject.SetActive (false);
			prize_machine.transform.parent.transform.position = new Vector3(0f,Camera.main.transform.position.y,0f);
			prize_machine.transform.localPosition = new Vector3(0f,prize_machine.transform.localPosition.y,0f);
			prize_machine.transform.parent.gameObject.SetActive (true);
			prize_machine.SetActive (true);
			prize_machine.GetComponent<Animator> ().Play ("prize_machine_appear", -1, 0f);
		} else if (playNext == "main_menuFast") {
			// Does the same as toMenu without its 0.7 s wait.
			GameObject player = GameObject.FindGameObjectWithTag ("P1");
			player.GetComponent<PlayerControl> ().RestartWithout ();
			GameObject.FindGameObjectWithTag ("P1").GetComponent<PlayerControl> ().tutorial.SetActive (false);
			GameObject main = GameObject.FindGameObjectWithTag ("Refs").GetComponent<Refs> ().MainMenu;
			main.SetActive (true);
			main.GetComponent<Animator> ().ResetTrigger ("dis");
			main.GetComponent<Animator> ().Play ("mainmenu_anim2", -1, 0f);
			GameObject.FindGameObjectWithTag ("Player").GetComponent<Animator> ().Play ("char1_menu2", -1, 0f);
			GameObject.FindGameObjectWithTag ("Player").GetComponent<Animator>().ResetTrigger("startGame");
			GameObject.FindGameObjectWithTag ("P1").GetComponent<PlayerControl> ().enabled = false;
		} else if (playNext == "main_menu") {
			StartCoroutine ("toMenu");
		}
	}
	IEnumerator toMenu(){
		yield return new WaitForSeconds(0.7f);
		GameObject player = GameObject.FindGameObjectWithTag ("P1");
		player.GetComponent<PlayerControl> ().RestartWithout ();
		GameObject.FindGameObjectWithTag ("P1").GetComponent<PlayerControl> ().tutorial.SetActive (false);
		GameObject main = GameObject.FindGameObjectWithTag ("Refs").GetComponent<Refs> ().MainMenu;
		main.SetActive (true);
		main.GetComponent<Animator> ().ResetTrigger ("dis");
		main.GetComponent<Animator> ().Play ("mainmenu_anim2", -1, 0f);
		GameObject.FindGameObjectWithTag ("Player").GetComponent<Animator> ().Play ("char1_menu2", -1, 0f);
		GameObject.FindGameObjectWithTag ("Player").GetComponent<Animator>().ResetTrigger("startGame");
		GameObject.FindGameObjectWithTag ("P1").GetComponent<PlayerControl> ().enabled = false;
	}
	IEnumerator toChars(){
		yield return new WaitForSeconds(0.7f);
		GameObject chars = GameObject.FindGameObjectWithTag ("Refs").GetComponent<Refs> ().CharactersMenu;
		chars.SetActive (true);
		GameObject.FindGameObjectWithTag ("P1").transform.GetChild (0).GetChild (PlayerPrefs.GetInt ("selected")).transform.GetComponent<PrizeMachineToMenu> ().endMenu ();
	}
}
