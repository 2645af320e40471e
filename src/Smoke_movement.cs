/*
 * Moves the object sideways at constant speed; Start picks the direction at random.
 */
using UnityEngine;

public class Smoke_movement : MonoBehaviour {
    public float speed;

    void Start()
    {
        speed = Mathf.Sign(Random.Range(-1f, 1f)) * speed;
    }

    void Update()
    {
        transform.position += new Vector3(speed*Time.deltaTime, 0,0);
    }
}
