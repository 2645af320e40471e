/*
 * Loads ten menu sound clips into the AudioSource components on this object by position during
 * Awake. It also sets the static manager to this object so other scripts can reach those sources.
 */
using UnityEngine;


public class MenuSounds : MonoBehaviour {


  

    public static GameObject manager;

    public AudioClip _1MenuLogo;
    public AudioClip _2ButtonHit;  
    public AudioClip _3ButtonHit;    
    public AudioClip _4ButtonHit;  
    public AudioClip _5ButtonSwoosh;  
    public AudioClip _6ButtonPop;  
    public AudioClip _7ButtonPop;  
    public AudioClip _8ButtonPop;  
    public AudioClip _9ButtonPop;   
    public AudioClip _10ButtonPop;


    void Awake() {
        manager = gameObject;
        // GetComponents returns sources in component order, so the object needs at least ten
        // AudioSources, and their order decides which clip each one plays.
        GetComponents<AudioSource>()[0].clip = _1MenuLogo;
        GetComponents<AudioSource>()[1].clip = _2ButtonHit;
        GetComponents<AudioSource>()[2].clip = _3ButtonHit;
        GetComponents<AudioSource>()[3].clip = _4ButtonHit;
        GetComponents<AudioSource>()[4].clip = _5ButtonSwoosh;
        GetComponents<AudioSource>()[5].clip = _6ButtonPop;
        GetComponents<AudioSource>()[6].clip = _7ButtonPop;
        GetComponents<AudioSource>()[7].clip = _8ButtonPop;
        GetComponents<AudioSource>()[8].clip = _9ButtonPop;
        GetComponents<AudioSource>()[9].clip = _10ButtonPop;
    }
	
}
