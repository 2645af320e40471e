/*
 * Handles what the character touches. Yellow gems add 1 gem and red gems add 5, both logged under
 * "Gem collect". Lava starts the death sequence. An elevator catch hands the character to the
 * elevator. Objects are told apart only by their names. The elevator catch appears in both the
 * enter and stay handlers, gated by the shared flags HitTrigger.hit and ElevatorCatch.valid, so it
 * runs at most once per arming.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;

public class GemCollect : MonoBehaviour {

    /// <summary>
    /// char_die is the prefab spawned on lava death; elevator is the object whose movement is
    /// swapped for its catch behaviour.
    /// </summary>
    public GameObject char_die, elevator;
    private GameObject p1;
	// Use this for initialization
	void Start () {
        p1 = GameObject.FindGameObjectWithTag("P1");
	}

    void OnTriggerEnter2D(Collider2D other){
        // Any non-ground collider reaching here must have a parent and a grandparent, because the
        // gem checks read the grandparent's name before the lava and elevator tests.
        if(other.transform.name != "ground"){

            // yellow
            if(other.transform.parent.parent.name == "gem(Clone)"){
                
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("Gem", "Yellow");
                FlurryAnalytics.logEvent("Gem collect", parameters);

                // Making the gem collider non-trigger stops further trigger events from it, so it
                // isn't counted again while its disappear animation plays.
                other.GetComponent<PolygonCollider2D>().isTrigger = false;
                PlayerPrefs.SetInt("gems", PlayerPrefs.GetInt("gems") + 1);
                PlayerPrefs.Save();
                // Sound index 7 is used for the yellow gem and index 4 for the red one.
                Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[7]);
                
                GameObject gemsUpdate = GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().gemsUpdate;
                gemsUpdate.GetComponent<GemsUpdate>().updateGems();
                gemsUpdate.transform.GetComponentInParent<Animator>().Play("gems_menu_addgemsnosound", -1, 0f);
                
                other.transform.parent.GetComponent<Animator>().Play("gem_disappear", -1, 0f);

            }else if(other.transform.parent.parent.name == "gem_red(Clone)"){

                Dictionary<string, string> parameters = new Dictionary<string, string>();
                // The red gem is logged with the value "Blue".
                parameters.Add("Gem", "Blue");
                FlurryAnalytics.logEvent("Gem collect", parameters);

                other.GetComponent<PolygonCollider2D>().isTrigger = false;
                PlayerPrefs.SetInt("gems", PlayerPrefs.GetInt("gems") + 5);
                PlayerPrefs.Save();
                Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[4]);

                GameObject gemsUpdate = GameObject.FindGameObjectWithTag("Refs").GetComponent<Refs>().gemsUpdate;
                gemsUpdate.GetComponent<GemsUpdate>().updateGems();
                gemsUpdate.transform.GetComponentInParent<Animator>().Play("gems_menu_addgemsnosound", -1, 0f);

                other.transform.parent.GetComponent<Animator>().Play("gem_disappear", -1, 0f);

            }else if(other.name == "lava"){
                
                NoScript ns = GameObject.FindGameObjectWithTag("P1").transform.GetComponentInChildren<NoScript>();
                // The NoScript child is optional; its sprite is hidden only when it exists.
                if(ns != null){
                    ns.transform.GetComponent<SpriteRenderer>().enabled = false;
                }

                // A speedScale below 1 also makes FadeLavaSound fade the lava sound out.
                Refs.speedScale = 0.1f;

                FlurryAnalytics.logEvent("Game Over lava");

                // Detaches from any carrier, such as an elevator, before the character is
                // reparented under the death prefab.
                if(p1.transform.parent != null){
                    p1.transform.parent = null;
                }
                // Stops the camera and its offset from following the character during the death
                // animation.
                Camera.main.transform.GetComponent<CameraMovement>().enabled = false;
                Camera.main.transform.GetChild(1).GetComponent<OffsetChange>().enabled = false;
                Sounds.manager.GetComponent<Sounds>().PlayMusic(Sounds.manager.GetComponents<AudioSource>()[13]);
                p1.GetComponent<PlayerControl>().gameOverLava();
                p1.GetComponent<PlayerControl>().enabled = false;
                var die = Instantiate(char_die, p1.transform.position, Quaternion.identity);

                // Placed under the death prefab's first child so the death animation carries the
                // character along.
                p1.transform.parent = die.transform.GetChild(0).transform;
                p1.transform.localPosition = new Vector3(0f, -0.297f, 0f);

                die.GetComponentInChildren<Animator>().Play("char_die_inner", -1, 0f);

                p1.GetComponentInChildren<HitTrigger>().enabled = false;

            }else if(other.name == "elevator_outer" && !HitTrigger.hit && ElevatorCatch.valid == 1){
                // The catch needs hit false and valid equal to 1. Both are flipped at once, so any
                // later enter or stay event skips this block.
                FlurryAnalytics.logEvent("Elevator catch");

                // Counts elevator catches for the run.
                Refs.elevators++;
                HitTrigger.hit = true;
                ElevatorCatch.valid = 0;
                // The elevator stops its own movement and runs its catch behaviour instead.
                elevator.GetComponent<ElevatorMovement>().enabled = false;
                elevator.GetComponent<ElevatorCatch>().enabled = true;
                Camera.main.transform.GetComponent<CameraMovement>().enabled = false;
                Camera.main.transform.GetChild(1).GetComponent<OffsetChange>().enabled = false;
                p1.GetComponent<PlayerControl>().enabled = false;
                p1.GetComponentInChildren<HitTrigger>().enabled = false;
                // Parented to the char_position object and placed at a fixed local offset with no
                // rotation.
                p1.transform.parent = GameObject.FindGameObjectWithTag("char_position").transform;

                GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().Play("char1_idle");
                p1.transform.localRotation = Quaternion.identity;
                p1.transform.localPosition = new Vector3(-0.013f, -0.1f, 0f);

                // sorting layer
                var which = PlayerPrefs.GetInt("selected");
                // which is the selected character's index under p1's first child. Its parts get
                // sorting orders 79 and 80. If a second part exists, a third is read as well, so
                // the part group must then hold at least three children.
                p1.transform.GetChild(0).GetChild(which).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 79;
                p1.transform.GetChild(0).GetChild(which).GetChild(1).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 80;
                if(p1.transform.GetChild(0).GetChild(which).GetChild(1).childCount > 1){
                    p1.transform.GetChild(0).GetChild(which).GetChild(1).GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 78;
                    p1.transform.GetChild(0).GetChild(which).GetChild(1).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 78;
                }

            }
        }
    }

    /// <summary>
    /// Repeats the catch from the enter handler on every step the colliders overlap, so the catch
    /// still happens if the flags allow it only after contact began. Changes to the catch must be
    /// made in both places.
    /// </summary>
    void OnTriggerStay2D(Collider2D other){
        
        if(other.name == "elevator_outer" && !HitTrigger.hit && ElevatorCatch.valid == 1){

            FlurryAnalytics.logEvent("Elevator catch");

            Refs.elevators++;
            HitTrigger.hit = true;
            ElevatorCatch.valid = 0;
            elevator.GetComponent<ElevatorMovement>().enabled = false;
            elevator.GetComponent<ElevatorCatch>().enabled = true;
            Camera.main.transform.GetComponent<CameraMovement>().enabled = false;
            Camera.main.transform.GetChild(1).GetComponent<OffsetChange>().enabled = false;
            p1.GetComponent<PlayerControl>().enabled = false;
            p1.GetComponentInChildren<HitTrigger>().enabled = false;
            p1.transform.parent = GameObject.FindGameObjectWithTag("char_position").transform;

            GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().Play("char1_idle");
            p1.transform.localRotation = Quaternion.identity;
            p1.transform.localPosition = new Vector3(-0.013f, -0.1f, 0f);
            
            // sorting layer
            var which = PlayerPrefs.GetInt("selected");
            p1.transform.GetChild(0).GetChild(which).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 79;
            p1.transform.GetChild(0).GetChild(which).GetChild(1).GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = 80;
            if(p1.transform.GetChild(0).GetChild(which).GetChild(1).childCount > 1){
                p1.transform.GetChild(0).GetChild(which).GetChild(1).GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 78;
                p1.transform.GetChild(0).GetChild(which).GetChild(1).GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 78;
            }
        }
    }
}
