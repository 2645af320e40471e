/*
 * Sends an object outward from the screen centre along a sine wave while spinning it and dropping
 * flame copies at random intervals. Once it passes the left or right limit by more than one unit,
 * it calls gameOver on its PlayerControl. restart captures the start point and direction and
 * resets the timers; Start calls it once.
 */
using UnityEngine;
using System;
using UnityEngine.SocialPlatforms;

public class GameOverLava : MonoBehaviour {

    public GameObject spawnFlame;
    float spawnTimer, timer1, timer, kryptis;
    Vector3 startPos;
    float step;

    // Use this for initialization
    void Start () {
        restart();
	}

	public void restart(){
        // A positive x moves it right and a negative x moves it left; x of exactly 0 gives 1 from
        // Mathf.Sign, so it moves right.
        kryptis = Mathf.Sign(transform.position.x);
        timer = 0f;
        timer1 = 0f;
        // Flames spawn every 0.05 to 0.1 seconds, and the gap is re-rolled after each spawn.
        spawnTimer = UnityEngine.Random.Range(0.05f, 0.1f);
		step = UnityEngine.Random.Range(0.9f, 1f);
        startPos = transform.position;
	}

	void Update () {
		timer1 += Time.deltaTime;

        if(timer1 >= spawnTimer){
            spawnTimer = UnityEngine.Random.Range(0.05f, 0.1f);
            timer1 = 0f;
            Instantiate(spawnFlame, transform.position, Quaternion.Euler(0f,0f,UnityEngine.Random.Range(0f,360f)));
        }

		timer += step * Time.deltaTime; 
		// x moves 2 units per unit of timer, and y swings up to 1 above and below the start. step
		// of 0.9 to 1 makes each run a little slower or faster.
		transform.position = new Vector3(startPos.x + kryptis * 2f * timer, startPos.y + Mathf.Sin(2f*timer), 0f);
		transform.RotateAround(transform.position - transform.up * 0.3f, Vector3.forward, 280f * Time.deltaTime);

        // The right limit is the world x of screen pixel min(width, height); the left limit is the
        // screen's left edge.
        if(transform.position.x > Camera.main.ScreenToWorldPoint(new Vector3(Mathf.Min(Screen.width, Screen.height), 0, 0)).x + 1f || transform.position.x < Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x - 1f){
            GetComponent<PlayerControl>().gameOver();
        }
	}
}
