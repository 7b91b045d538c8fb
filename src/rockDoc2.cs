/*
 * Moves a rock vertically at speed * t. Touching an object named rockWall stops it, and 1.5 s
 * later it reverses speed and resumes, so it shuttles between walls with a pause at each.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class rockDoc2 : MonoBehaviour {
    public float speed;
    public float t = 1;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Velocity is set every frame, so during a wall pause, when t is 0, the rock stands still.
        rigidbody2D.velocity = new Vector2(0, speed * t);
	}
    void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.name.Equals("rockWall")) {
            t = 0;
            StartCoroutine(delayMove());
        }
    }
    IEnumerator delayMove() {
        yield return new WaitForSeconds(1.5f);
        speed *= -1;
        t = 1;
        StopCoroutine(delayMove());
    }
}
