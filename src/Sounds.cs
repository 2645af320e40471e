/*
 * At Awake, assigns clips to a fixed set of AudioSources on this object. Start then plays the
 * background track unless muted, and PlayOnce and PlayMusic play sources under the same mute flag.
 * The static manager field exposes this GameObject to other scripts. Source n receives clip _n, so
 * the object needs at least 39 sources. Sources 1 and 12 keep whatever clip they already had.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if several Sounds components exist, the last one to wake wins.
    /// </summary>
    public static GameObject manager;
    public AudioClip _0ButtonClick;
    public AudioClip _2HeroJumpOffScreen;
    public AudioClip _3HeroJumpToScreen;
    public AudioClip _4GemPickBlue;
    public AudioClip _5LavaAdditionalBubble;
    public AudioClip _6GemAppear;
    public AudioClip _7GemCollect;
    public AudioClip _8AddGems;
    public AudioClip _9HeroSnap;
    public AudioClip _10JumpSound;
    public AudioClip _11HitCircle;
    public AudioClip _13LavaTouchHero;
    public AudioClip _14OutOffScreenDie;
    public AudioClip _15ScreenQuake;
    public AudioClip _16HeroPrizeAppear;
    public AudioClip _17HeroPrizeHitGround;
    public AudioClip _18PrizeMachineHit1;
    public AudioClip _19PrizeMachineHit2;
    public AudioClip _20PrizeMachineIdle;
    public AudioClip _21PrizeMachineHandleDown;
    public AudioClip _22PrizeMachineBallAppear;
    public AudioClip _23PrizeMachineBallHit;
    public AudioClip _24PrizeMachineMove;
    public AudioClip _25PrizeMachineBallUp;
    public AudioClip _26PrizeMachineBallDisappear;
    public AudioClip _27GiftAppearHit1;
    public AudioClip _28GiftAppearHit2;
    public AudioClip _29GiftIdle;
    public AudioClip _30GiftStartSqueze;
    public AudioClip _31GiftStartOpen;
    public AudioClip _32GiftStartMove;
    public AudioClip _33GiftStartCoinAppear;
    public AudioClip _34GiftStartCoinMove;
    public AudioClip _35Background;
    public AudioClip _36Pause;
    public AudioClip _37UnPause;
    public AudioClip _38Elevator;
    void Awake()
    {
        manager = gameObject;
        // Each line calls GetComponents again, building a new array each time. Reordering the
        // sources in the editor changes which clip each one gets.
        GetComponents<AudioSource>()[0].clip = _0ButtonClick;
        GetComponents<AudioSource>()[2].clip = _2HeroJumpOffScreen;
        GetComponents<AudioSource>()[3].clip = _3HeroJumpToScreen;
        GetComponents<AudioSource>()[4].clip = _4GemPickBlue;
        GetComponents<AudioSource>()[5].clip = _5LavaAdditionalBubble;
        GetComponents<AudioSource>()[6].clip = _6GemAppear;
        GetComponents<AudioSource>()[7].clip = _7GemCollect;
        GetComponents<AudioSource>()[8].clip = _8AddGems;
        GetComponents<AudioSource>()[9].clip = _9HeroSnap;
        GetComponents<AudioSource>()[10].clip = _10JumpSound;
        GetComponents<AudioSource>()[11].clip = _11HitCircle;
        GetComponents<AudioSource>()[13].clip = _13LavaTouchHero;
        GetComponents<AudioSource>()[14].clip = _14OutOffScreenDie;
        GetComponents<AudioSource>()[15].clip = _15ScreenQuake;
        GetComponents<AudioSource>()[16].clip = _16HeroPrizeAppear;
        GetComponents<AudioSource>()[17].clip = _17HeroPrizeHitGround;
        GetComponents<AudioSource>()[18].clip = _18PrizeMachineHit1;
        GetComponents<AudioSource>()[19].clip = _19PrizeMachineHit2;
        GetComponents<AudioSource>()[20].clip = _20PrizeMachineIdle;
        GetComponents<AudioSource>()[21].clip = _21PrizeMachineHandleDown;
        GetComponents<AudioSource>()[22].clip = _22PrizeMachineBallAppear;
        GetComponents<AudioSource>()[23].clip = _23PrizeMachineBallHit;
        GetComponents<AudioSource>()[24].clip = _24PrizeMachineMove;
        GetComponents<AudioSource>()[25].clip = _25PrizeMachineBallUp;
        GetComponents<AudioSource>()[26].clip = _26PrizeMachineBallDisappear;
        GetComponents<AudioSource>()[27].clip = _27GiftAppearHit1;
        GetComponents<AudioSource>()[28].clip = _28GiftAppearHit2;
        GetComponents<AudioSource>()[29].clip = _29GiftIdle;
        GetComponents<AudioSource>()[30].clip = _30GiftStartSqueze;
        GetComponents<AudioSource>()[31].clip = _31GiftStartOpen;
        GetComponents<AudioSource>()[32].clip = _32GiftStartMove;
        GetComponents<AudioSource>()[33].clip = _33GiftStartCoinAppear;
        GetComponents<AudioSource>()[34].clip = _34GiftStartCoinMove;
        GetComponents<AudioSource>()[35].clip = _35Background;
        GetComponents<AudioSource>()[36].clip = _36Pause;
        GetComponents<AudioSource>()[37].clip = _37UnPause;
        GetComponents<AudioSource>()[38].clip = _38Elevator;
    }
    void Start()
    {
        // PlayerPrefs.GetInt returns 0 when "mute" is unset, so sound is on until mute is stored
        // as 1 or more.
        if (PlayerPrefs.GetInt("mute") <= 0) // if sound is turned on
        {
            // Source 35 already holds _35Background, because Awake runs before Start.
            GetComponents<AudioSource>()[35].Play();
        }
    }

    public void PlayOnce(AudioSource audio)
    {
        // Also skips inactive or disabled sources. PlayOneShot lets repeated calls overlap instead
        // of restarting.
        if (PlayerPrefs.GetInt("mute") <= 0 && audio.isActiveAndEnabled) // if sound is turned on
        {
            audio.PlayOneShot(audio.clip);
        }
    }
    /// <summary>
    /// Unlike PlayOnce, this does not check isActiveAndEnabled. Play restarts the source's assigned
    /// clip rather than layering a shot.
    /// </summary>
    public void PlayMusic(AudioSource audio)
    {
        if (PlayerPrefs.GetInt("mute") <= 0) // if sound is turned on
        {
            audio.Play();
        }
    }
}
