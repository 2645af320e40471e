/*
 * Fades the lava sound in or out. While the source is enabled and sound is not muted, a positive
 * skaitliukas with speedScale at least 1 starts playback and raises the volume by fadeSpeed per
 * second. Otherwise the volume is lowered. While muted, the volume is left as it is. Start
 * publishes this object as manager for other code.
 */
using UnityEngine;

public class FadeLavaSound : MonoBehaviour {

    public static int skaitliukas;
    public float fadeSpeed;
    private AudioSource audioSource;
    public static GameObject manager;

	void Start () {
        manager = gameObject;
        audioSource = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
        if(audioSource.enabled == true && PlayerPrefs.GetInt("mute") <= 0){
            if(skaitliukas > 0 && Refs.speedScale >= 1f){

                if(!audioSource.isPlaying){
                    audioSource.Play();
                }

                if(audioSource.volume < 1f){
                    audioSource.volume += fadeSpeed * Time.deltaTime;
                }

            }else{     
                if(audioSource.volume > 0f){
                    audioSource.volume -= fadeSpeed * Time.deltaTime;
                }
            }
        }
	}
}
