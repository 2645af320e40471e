/*
 * On start, plays the explosion sound at a pitch within 2% of normal. It then spawns randomly
 * chosen rocks from the shared explosion list, each at a random angle. A positive x scale makes
 * every rock use left-side movement; any other scale uses right-side movement.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ExplosionRocks : MonoBehaviour {

    List<GameObject> rocks;
	// Use this for initialization
	void Start () {
        GetComponent<AudioSource>().pitch = UnityEngine.Random.Range(0.98f, 1.02f);
        Sounds.manager.GetComponent<Sounds>().PlayOnce(GetComponent<AudioSource>());
        rocks = GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().spawnExplosion.rocks;

        // The bound is re-rolled on each test but is always 2 to 4, so the loop spawns between two
        // and four rocks.
        for (int i = 0; i < UnityEngine.Random.Range(2, 5); i++) {
            GameObject er = Instantiate(rocks[UnityEngine.Random.Range(0, rocks.Count)], transform.position, Quaternion.Euler(new Vector3(0, 0, UnityEngine.Random.Range(0f, 360f))));
            if(transform.localScale.x > 0){
                er.GetComponent<ExplosionFxMovementLeftSide>().enabled = true;
            }else{
                er.GetComponent<ExplosionFxMovementRightSide>().enabled = true;
            }
        }
	}
}
